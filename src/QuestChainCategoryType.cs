/// <summary>
/// Quest chain categories; None is 0 and the four others follow as 1 to 4.
/// </summary>
public enum QuestChainCategoryType {
	None = 0,
	GeneralTasks,
	Daily,
	Tutorial,
	Achievements
}
