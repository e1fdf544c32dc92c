/*
 * Returns a new, ordered list of 23 side quests, each with a single PlacePropGoalDefinition, two
 * empty strings and a RewardItem assigned by object initializer after construction. A prop goal
 * takes a number, a boolean, a PropType and -1, and the last argument is -1 in every entry. The
 * same PropType appears many times with different numbers and flags; for example WaitingBench
 * appears with 15, 5, 30 and 50 under false and with 8 and 10 under true. Each is a distinct entry
 * whose position is its index.
 */
using System.Collections.Generic;

public class QuestChainsDefSideProps
{
	/// <summary>
	/// Nothing is cached, so every call allocates fresh definitions that callers may change without
	/// affecting later calls.
	/// </summary>
	public static List<QuestDefinition> GetPlacePropsQuestChain()
	{
		return new List<QuestDefinition>
		{
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(7, false, PropType.Plant, -1)
			}, string.Empty, string.Empty)
			{
				// Every reward in this list starts with 0 and ends with WarehouseItemType.NONE, 0.
				// This is one of four rewards here with 1 in the third slot.
				QuestRewards = new RewardItem(0, 200, 1, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(1, false, PropType.Statue, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 200, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(15, false, PropType.WaitingBench, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 250, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(4, false, PropType.Bin, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 250, 1, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(5, false, PropType.WaitingBench, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 250, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(5, false, PropType.Plant, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 250, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(2, true, PropType.VendingMachine, -1)
			}, string.Empty, string.Empty)
			{
				// This is the first goal with true as its second argument. True appears in nine
				// entries, all using a small first argument between 2 and 10.
				QuestRewards = new RewardItem(0, 250, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(3, true, PropType.Bin, -1)
			}, string.Empty, string.Empty)
			{
				// This reward, and the two entries after it, have 0 as the second argument; the
				// last of the three adds a Basic box, following the Basic-with-1 pairing.
				QuestRewards = new RewardItem(0, 0, 1, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(30, false, PropType.WaitingBench, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 0, 0, 2, GiftBoxType.Basic, 1, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(20, false, PropType.Plant, -1)
			}, string.Empty, string.Empty)
			{
				// With 5 in the fourth slot, this is the highest fourth argument in this list.
				QuestRewards = new RewardItem(0, 0, 1, 5, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(9, false, PropType.Bin, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 300, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(8, true, PropType.WaitingBench, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 400, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(2, true, PropType.Statue, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 500, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(3, true, PropType.VendingMachine, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 350, 0, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(50, false, PropType.WaitingBench, -1)
			}, string.Empty, string.Empty)
			{
				// The largest first argument in the list, 50 waiting benches, carries a reward of
				// 500 with 3 in the fourth slot.
				QuestRewards = new RewardItem(0, 500, 0, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(3, true, PropType.Statue, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 550, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(15, false, PropType.Bin, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 500, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(30, false, PropType.Plant, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 550, 0, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(10, false, PropType.VendingMachine, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 600, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(10, false, PropType.Statue, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 750, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(10, true, PropType.WaitingBench, -1)
			}, string.Empty, string.Empty)
			{
				// From here to the end the second RewardItem argument rises to 1000 and then 2000.
				// All three closing goals use true.
				QuestRewards = new RewardItem(0, 1000, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(10, true, PropType.Plant, -1)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 2000, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new PlacePropGoalDefinition(5, true, PropType.Statue, -1)
			}, string.Empty, string.Empty)
			{
				// This is the final entry; it has the same reward as the entry above it, and
				// anything appended after it takes index 23.
				QuestRewards = new RewardItem(0, 2000, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			}
		};
	}
}
