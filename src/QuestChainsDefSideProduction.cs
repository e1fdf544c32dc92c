/*
 * Returns a new list of three quests, each needing one SendItemPackageGoalDefinition for a given
 * WarehouseItemType and count. Rewards differ only in their second argument: 300, 250 and 350.
 */
using System.Collections.Generic;

public class QuestChainsDefSideProduction
{
	public static List<QuestDefinition> GetProduceCuresQuestChain()
	{
		return new List<QuestDefinition>
		{
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new SendItemPackageGoalDefinition(WarehouseItemType.Booster_HerbalTea, 10)
			}, string.Empty, string.Empty)
			{
				// All three rewards have 1 in the fourth slot, lower than any reward in the other
				// two lists.
				QuestRewards = new RewardItem(0, 300, 0, 1, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new SendItemPackageGoalDefinition(WarehouseItemType.Booster_Vitamins, 5)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 250, 0, 1, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new SendItemPackageGoalDefinition(WarehouseItemType.Booster_Bandages, 7)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 350, 0, 1, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			}
		};
	}
}
