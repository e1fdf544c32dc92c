/*
 * Describes one quest: its name and description keys, its rewards, its goal definitions and its
 * place in a chain. The constructor turns a null goal list into an empty one and marks the chain
 * place as unset with QuestIndex -1 and ChainType None.
 */
using System.Collections.Generic;

public class QuestDefinition
{
	public string NameKey;

	public string DescKey;

	public int QuestIndex;

	public QuestChainType ChainType;

	public RewardItem QuestRewards;

	public List<QuestGoalDefinition> QuestGoals;

	public QuestDefinition(List<QuestGoalDefinition> goals, string nameKey = "", string descKey = "")
	{
		QuestGoals = goals;
		if (QuestGoals == null)
		{
			QuestGoals = new List<QuestGoalDefinition>();
		}
		NameKey = nameKey;
		DescKey = descKey;
		QuestIndex = -1;
		ChainType = QuestChainType.None;
	}
}
