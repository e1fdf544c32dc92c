/// <summary>
/// Kinds of quest goal, numbered implicitly from PlaceRoom 0 to GoogleAchievement 12.
/// </summary>
public enum QuestGoalType {
	PlaceRoom,
	PlaceProp,
	CurePatient,
	PurchaseBlock,
	UpgradeRoom,
	ReplaceDoctor,
	Reputation,
	EquipItem,
	IncreaseCureRate,
	SendItemPackage,
	ResearchItem,
	DiagnosePatient,
	GoogleAchievement
}
