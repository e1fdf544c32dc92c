/// <summary>
/// Detailed tutorial topics numbered 0 to 9, with None at 0.
/// </summary>
public enum DetailedTutorialType {
	None = 0,
	PatientBasics,
	PatientAdvanced,
	PatientNeeds,
	StaffBasics,
	StaffAdvanced,
	PropEffects,
	MedicalSupplies,
	Gear,
	Research
}
