/*
 * Groups the quest chain types into four categories (general tasks, daily, tutorial and
 * achievements) in a fixed static map. The map can be read in both directions: from a category to
 * its set of chain types, and from a chain type back to its category.
 */
using System.Collections.Generic;

public class QuestChainCategory
{

    public QuestChainCategory() { }

    /// <summary>
    /// Each chain type appears in exactly one set. Together the sets cover the same 26 types that
    /// QuestChain.DefinedChains defines: 5 general, 3 daily, 5 tutorial and 13 achievements.
    /// </summary>
    static Dictionary<QuestChainCategoryType, HashSet<QuestChainType>> questChainCategories = new Dictionary<QuestChainCategoryType, HashSet<QuestChainType>> {
        {
            QuestChainCategoryType.GeneralTasks,
            new HashSet<QuestChainType> {
				QuestChainType.GeneralMain,
                QuestChainType.GeneralProps,
				QuestChainType.GeneralProduceCures,
                QuestChainType.GeneralTreatPatients,
				QuestChainType.GeneralResearchRecipes
            }
        },
        {
            QuestChainCategoryType.Daily,
            new HashSet<QuestChainType> {
                QuestChainType.DailyCurePatients,
                QuestChainType.DailyIncreaseRep,
                QuestChainType.DailyGiveItems
            }
        },

         { 
            QuestChainCategoryType.Tutorial,
            new HashSet<QuestChainType> {
                QuestChainType.TutorialStart,
                QuestChainType.TutorialApplyBooster, 
                QuestChainType.TutorialAmbulance, 
                QuestChainType.TutorialVip,
                QuestChainType.TutorialResearch
            }
         },


		 { 
            QuestChainCategoryType.Achievements,
            new HashSet<QuestChainType> {
				QuestChainType.AchievementCurePatients,
				QuestChainType.AchievementCureSpecialRequestPatients,
				QuestChainType.AchievementCureVipPatients,
				QuestChainType.AchievementDiagnosePatients,
				QuestChainType.AchievementBuildGPs,
				QuestChainType.AchievementBuildLabs,
				QuestChainType.AchievementPlaceBenches,
				QuestChainType.AchievementVendingMachineCoins,
				QuestChainType.AchievementExpandHospital,
				QuestChainType.AchievementOpenBox,
				QuestChainType.AchievementHireStaff,
				QuestChainType.AchievementEquipRooms,
				QuestChainType.AchievementEquipStaff

            }
         },

    };



    /// <summary>
    /// Returns the stored set itself, so a change made by a caller alters the category for
    /// everyone. A category with no entry, such as None, gives null.
    /// </summary>
    public static HashSet<QuestChainType> GetQuestChains(QuestChainCategoryType category)
    {
        if ( questChainCategories.ContainsKey( category ) )
            return questChainCategories[category];
        return null;
    }


	/// <summary>
	/// Scans every category in turn and returns the first whose set holds the type. No type is in
	/// two sets, so the dictionary's enumeration order cannot change the result. A type found in no
	/// set yields QuestChainCategoryType.None.
	/// </summary>
	public static QuestChainCategoryType GetQuestChainCategory( QuestChainType chainType ) {
		foreach ( KeyValuePair<QuestChainCategoryType, HashSet<QuestChainType>> pair in questChainCategories ) {
			var category = pair.Key;
			var chainTypes = pair.Value;

			if ( chainTypes.Contains( chainType ) ) {
				return category;
			}

		}


		return QuestChainCategoryType.None;
	}




}
