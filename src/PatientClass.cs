/// <summary>
/// Patient classes, numbered from None at 0 up to Vip at 5.
/// </summary>
public enum PatientClass {
	None = 0,
	Regular,
	UpperMiddleClass,
	Rich,
	Special,
	Vip
}
