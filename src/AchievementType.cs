/*
 * Lists the kinds of progress an achievement can track, with None first.
 */
using UnityEngine;

public enum AchievementType {
	None,
	CurePatients,
	CureSpecialRequestPatients,
	CureVipPatients,
	DiagnosePatients,
	BuildGPs,
	BuildLabs,
	PlaceBenches,
	VendingMachineCoins,
	ExpandHospital,
	OpenBox,
	HireStaff,
	EquipRooms,
	EquipStaff
}
