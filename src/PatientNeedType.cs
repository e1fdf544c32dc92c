/// <summary>
/// Five patient needs, with explicit values from Drinks 0 to Aesthetics 4.
/// </summary>
public enum PatientNeedType {
	Drinks = 0,
	Toilet = 1,
	Queue = 2,
	Cafe = 3,
	Aesthetics = 4
}
