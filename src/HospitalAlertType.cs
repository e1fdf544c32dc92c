/// <summary>
/// Hospital alert kinds: basic alerts at 1 to 7, unlock alerts at 101 and 102.
/// </summary>
public enum HospitalAlertType {
	None = 0,
	AmbulanceAvailable = 1,
	PatientDied = 2,
	StaffUnhappy = 3,
	WarehouseOverflow = 4,
	LowHospitalBeauty = 5,
	RenameHospital = 6,
	VisitPaintShop = 7,
	ResearchUnlocked = 101,
	VIPUnlocked = 102,
}
