/*
 * Builds the fixed quest lists for the tutorial chains: one five-quest start chain and four
 * single-quest chains for boosters, ambulance, VIP and research. Each method returns a new list on
 * every call, so callers can change it without affecting later calls. Each quest wraps exactly one
 * goal definition plus a RewardItem whose arguments are given by position. The QuestIndex and
 * ChainType of these definitions stay at the constructor defaults of -1 and None, because no
 * method here assigns them.
 */
using System.Collections.Generic;

public class QuestChainsDefTutorial
{
	/// <summary>
	/// Quests are added in play order, and this order is the only order the start chain gets from
	/// this method.
	/// </summary>
	public static List<QuestDefinition> GetTutorialStartChainQuests()
	{
		List<QuestDefinition> list = new List<QuestDefinition>();
		list.Add(new QuestDefinition(new List<QuestGoalDefinition>
		{
			new ReplaceDoctorGoalDefinition(RoomType.Pharmacy)
		})
		{
			QuestRewards = new RewardItem(350, 750, 2, 0, GiftBoxType.NONE, 0, WarehouseItemType.NONE)
		});
		list.Add(new QuestDefinition(new List<QuestGoalDefinition>
		{
			new CurePatientGoalDefinition(1, isDelta: false, IllnessType.None, dialogPatients: false, PatientClass.None)
		})
		{
			QuestRewards = new RewardItem(350, 1200, 1, 0, GiftBoxType.NONE, 0, WarehouseItemType.NONE)
		});
		list.Add(new QuestDefinition(new List<QuestGoalDefinition>
		{
			new PlaceRoomGoalDefinition(RoomType.HandymanCloset, 1)
		})
		{
			QuestRewards = new RewardItem(380, 400, 2, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE)
		});
		list.Add(new QuestDefinition(new List<QuestGoalDefinition>
		{
			new PlacePropGoalDefinition(2, isDelta: false, PropType.WaitingBench)
		})
		{
			QuestRewards = new RewardItem(275, 650, 1, 0, GiftBoxType.NONE, 0, WarehouseItemType.NONE)
		});
		list.Add(new QuestDefinition(new List<QuestGoalDefinition>
		{
			new PlacePropGoalDefinition(3, isDelta: false, PropType.Plant, 0)
		})
		{
			QuestRewards = new RewardItem(290, 700, 1, 0, GiftBoxType.NONE, 0, WarehouseItemType.NONE)
		});
		return list;
	}

	/// <summary>
	/// A one-quest chain, so it ends after its only quest.
	/// </summary>
	public static List<QuestDefinition> GetTutorialApplyBoosterChainQuests()
	{
		List<QuestDefinition> list = new List<QuestDefinition>();
		list.Add(new QuestDefinition(new List<QuestGoalDefinition>
		{
			new EquipItemQuestGoalDefinition(3, EquipmentSlotType.PatientBooster)
		})
		{
			QuestRewards = new RewardItem(250, 300, 0, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE)
		});
		return list;
	}

	public static List<QuestDefinition> GetTutorialAmbulanceChainQuests()
	{
		List<QuestDefinition> list = new List<QuestDefinition>();
		list.Add(new QuestDefinition(new List<QuestGoalDefinition>
		{
			new CurePatientGoalDefinition(1, isDelta: false, IllnessType.None, dialogPatients: false, PatientClass.Special)
		})
		{
			QuestRewards = new RewardItem(750, 1250, 0, 6, GiftBoxType.NONE, 0, WarehouseItemType.NONE)
		});
		return list;
	}

	public static List<QuestDefinition> GetVIPTutorialChainQuests()
	{
		List<QuestDefinition> list = new List<QuestDefinition>();
		list.Add(new QuestDefinition(new List<QuestGoalDefinition>
		{
			new CurePatientGoalDefinition(1, isDelta: false, IllnessType.None, dialogPatients: false, PatientClass.Vip)
		})
		{
			QuestRewards = new RewardItem(1250, 2500, 0, 12, GiftBoxType.NONE, 0, WarehouseItemType.NONE)
		});
		return list;
	}

	public static List<QuestDefinition> GetTutorialResearchChainQuests()
	{
		List<QuestDefinition> list = new List<QuestDefinition>();
		list.Add(new QuestDefinition(new List<QuestGoalDefinition>
		{
			new ResearchItemGoalDefinition(0, ResearchCraftType.Research_BoosterTea)
		})
		{
			QuestRewards = new RewardItem(675, 900, 0, 4, GiftBoxType.NONE, 0, WarehouseItemType.NONE)
		});
		return list;
	}
}
