/*
 * Builds a fresh, ordered list of side quests on every call, each with a single goal: curing
 * patients or diagnosing them. Every QuestDefinition gets a one-element goal list and two empty
 * strings from its constructor. Its QuestRewards is then set by an object initializer, so the
 * reward is assigned after construction. The entries are positional, so inserting, removing or
 * reordering one shifts the index of every later entry for any code that reads the list by index.
 * No state is shared; the method only allocates and returns.
 */
using System.Collections.Generic;

/// <summary>
/// Declares no fields, so the static method below is all the class offers and needs no instance.
/// </summary>
public class QuestChainsDefSidePatients
{
	/// <summary>
	/// Returns 35 QuestDefinition entries. A new list and new definitions are built on each call,
	/// so a caller that changes a returned entry does not alter what the next call returns.
	/// </summary>
	public static List<QuestDefinition> GetTreatPatientsQuestChain()
	{
		// The collection initializer adds entries through List.Add in source order, so the order
		// written here is the order callers see.
		return new List<QuestDefinition>
		{
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(100, false, IllnessType.None, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				// The fourth cure-goal argument is false in every entry of this list. The second
				// argument is false only in the three entries whose IllnessType and PatientClass
				// are both None (first argument 100, 150 and 250) and true wherever an illness or
				// patient class is named. Every RewardItem here starts with 0 and ends with
				// WarehouseItemType.NONE, 0.
				QuestRewards = new RewardItem(0, 250, 0, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(5, true, IllnessType.Flu, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				// This is the first entry that names an IllnessType; the same goal shape with a
				// different illness is how most later entries are written.
				QuestRewards = new RewardItem(0, 200, 0, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(5, true, IllnessType.None, false, PatientClass.Special)
			}, string.Empty, string.Empty)
			{
				// In all three lists GiftBoxType.Basic is always followed by 1 and
				// GiftBoxType.NONE by 0, so keep that pairing when adding or removing a box. This
				// reward and the one at the 250-count goal are the only ones here with 0 as their
				// second argument.
				QuestRewards = new RewardItem(0, 0, 0, 3, GiftBoxType.Basic, 1, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(3, true, IllnessType.Anemia, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 200, 0, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(150, false, IllnessType.None, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 300, 0, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new DiagnosePatientGoalDefinition(3)
			}, string.Empty, string.Empty)
			{
				// This is the first of four DiagnosePatientGoalDefinition entries; their single
				// arguments run 3, 5, 10 and 20 down the list.
				QuestRewards = new RewardItem(0, 300, 0, 3, GiftBoxType.Basic, 1, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(3, true, IllnessType.HighBloodSugar, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				// The fourth RewardItem argument stays between 2 and 5 in this list, for example 2
				// here and 5 for the 250-count goal.
				QuestRewards = new RewardItem(0, 250, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(4, true, IllnessType.Intoxication, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 250, 0, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(3, true, IllnessType.Laryngitis, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 300, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(5, true, IllnessType.FracturedNose, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 350, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(3, true, IllnessType.None, false, PatientClass.Vip)
			}, string.Empty, string.Empty)
			{
				// The third RewardItem argument is only ever 0 or 1 across all three lists; this
				// is the first 1 in this one.
				QuestRewards = new RewardItem(0, 350, 1, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(250, false, IllnessType.None, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				// The plain-count goals climb 100, 150, 250, and this one pairs a Basic box with 5
				// in the fourth position instead of a second-argument amount.
				QuestRewards = new RewardItem(0, 0, 0, 5, GiftBoxType.Basic, 1, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(5, true, IllnessType.Pneumonia, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 350, 0, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(3, true, IllnessType.Anxiety, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 400, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(10, true, IllnessType.None, false, PatientClass.Special)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 500, 1, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(5, true, IllnessType.None, false, PatientClass.Vip)
			}, string.Empty, string.Empty)
			{
				// The goal (5, true, None, false, Vip) appears three times in this list, with
				// rewards 500/0, 500/1 and 600/0. Each copy is a separate entry, so editing one
				// leaves the others unchanged.
				QuestRewards = new RewardItem(0, 500, 0, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(7, true, IllnessType.Arrhythmia, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 500, 0, 2, GiftBoxType.Basic, 1, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(5, true, IllnessType.EnlargedHeart, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 500, 1, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(3, true, IllnessType.HeartValveProblem, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 500, 0, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new DiagnosePatientGoalDefinition(5)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 550, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(5, true, IllnessType.None, false, PatientClass.Vip)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 500, 1, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(5, true, IllnessType.Appendicitis, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 600, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(7, true, IllnessType.Gallstones, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 600, 0, 2, GiftBoxType.Basic, 1, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(10, true, IllnessType.Prinzmetal, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				// With 1000, 1 and 5, this reward has the largest fourth argument together with a
				// 1 in the third slot, the highest combination among the cure goals so far.
				QuestRewards = new RewardItem(0, 1000, 1, 5, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(5, true, IllnessType.Glaucoma, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 750, 0, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(3, true, IllnessType.SkinInfection, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 800, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(5, true, IllnessType.None, false, PatientClass.Vip)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 600, 0, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(3, true, IllnessType.KidneyDisease, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 750, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new DiagnosePatientGoalDefinition(10)
			}, string.Empty, string.Empty)
			{
				// Diagnosing 10 gives 1000 with 5 in the fourth slot, the same values as the next
				// cure entry.
				QuestRewards = new RewardItem(0, 1000, 0, 5, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(5, true, IllnessType.Cataract, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 1000, 0, 5, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(7, true, IllnessType.CoronaryArtery, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 1200, 0, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(10, true, IllnessType.None, false, PatientClass.Vip)
			}, string.Empty, string.Empty)
			{
				// This is the only reward in this list with both 1 in the third slot and a Basic
				// box.
				QuestRewards = new RewardItem(0, 500, 1, 3, GiftBoxType.Basic, 1, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(10, true, IllnessType.Thrombus, false, PatientClass.None)
			}, string.Empty, string.Empty)
			{
				// At 2000, this is the largest second RewardItem argument in this list.
				QuestRewards = new RewardItem(0, 2000, 0, 5, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new CurePatientGoalDefinition(20, true, IllnessType.None, false, PatientClass.Special)
			}, string.Empty, string.Empty)
			{
				QuestRewards = new RewardItem(0, 1000, 1, 3, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			},
			new QuestDefinition(new List<QuestGoalDefinition>
			{
				new DiagnosePatientGoalDefinition(20)
			}, string.Empty, string.Empty)
			{
				// This is the last entry, so anything appended goes after the 20-diagnosis goal
				// and takes index 35.
				QuestRewards = new RewardItem(0, 1000, 1, 5, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
			}
		};
	}
}
