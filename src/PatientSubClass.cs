/// <summary>
/// Patient subclasses, numbered from None at 0 to VipMale at 10.
/// </summary>
public enum PatientSubClass {
	None = 0,
	RegularMale,
	RegularFemale,
	OldMale,
	OldFemale,
	UpperMiddleMale,
	UpperMiddleFemale,
	RichFemale,
	RichMale,
	VipFemale,
	VipMale
}
