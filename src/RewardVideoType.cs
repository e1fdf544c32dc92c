/// <summary>
/// Kinds of reward video; UNKNOWN is 0 and the others count up to MORE_BOOSTERS at 10.
/// </summary>
public enum RewardVideoType {
	UNKNOWN = 0,
	BlueprintReward,
	DiamondReward,
	MedicalProductionTime,
	RoomConstructionTime,
	RoomUpgrade,
	StaffStatsBoost,
	ClaimAll,
	MedicineOffer,
	Cheater,
	MORE_BOOSTERS
}
