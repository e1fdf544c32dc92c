/// <summary>
/// Person kinds, numbered from zero: Doctor, Nurse, Handyman and Patient.
/// </summary>
public enum PersonType {
	Doctor = 0,
	Nurse = 1,
	Handyman = 2,
	Patient = 3
}
