/*
 * Defines every quest chain in the game as a static table keyed by QuestChainType, built once when
 * the class is first used. Each entry pairs a chain type with a freshly built list of
 * QuestDefinition objects: tutorial and main chains come from the other definition classes, while
 * daily and achievement lists are built by the static helpers below. The constructor stamps every
 * definition with its position and chain type, so after construction a single definition records
 * where it sits. Callers look chains up by type through GetQuestChain, then read individual quests
 * by index or ask for the chain length.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestChain
{

	/// <summary>
	/// Daily chains pass true for isUnordered; the achievement chains leave out the third argument
	/// and get the default false. The key and the first constructor argument must name the same
	/// type, because the constructor writes that type into every quest of the chain.
	/// </summary>
	public static Dictionary<QuestChainType, QuestChain> DefinedChains = new Dictionary<QuestChainType, QuestChain> {

		{	QuestChainType.TutorialStart, 
			new QuestChain(QuestChainType.TutorialStart, QuestChainsDefTutorial.GetTutorialStartChainQuests(), false)
		},

		{	QuestChainType.TutorialApplyBooster, 
			new QuestChain(QuestChainType.TutorialApplyBooster, QuestChainsDefTutorial.GetTutorialApplyBoosterChainQuests(), false)
		},

		{	QuestChainType.TutorialAmbulance, 
			new QuestChain(QuestChainType.TutorialAmbulance, QuestChainsDefTutorial.GetTutorialAmbulanceChainQuests(), false)
		},


		{	QuestChainType.TutorialVip, 
			new QuestChain(QuestChainType.TutorialVip, QuestChainsDefTutorial.GetVIPTutorialChainQuests(), false)
		},

		{	QuestChainType.TutorialResearch, 
			new QuestChain(QuestChainType.TutorialResearch, QuestChainsDefTutorial.GetTutorialResearchChainQuests(), false)
		},


		/////////////////////////////////////////////////////////////////
		///////////	//main
		/////////////////////////////////////////////////////////////////


		{	QuestChainType.GeneralMain, 
			new QuestChain(QuestChainType.GeneralMain, 

				QuestChainsDefMain.GetMainGeneralTasksChain(), false)
		},


		{	QuestChainType.GeneralTreatPatients, 
			new QuestChain(QuestChainType.GeneralTreatPatients, QuestChainsDefSidePatients.GetTreatPatientsQuestChain(), false)
		},

		{	QuestChainType.GeneralProps, 
			new QuestChain(QuestChainType.GeneralProps, QuestChainsDefSideProps.GetPlacePropsQuestChain(), false)
		},

		{	QuestChainType.GeneralProduceCures, 
			new QuestChain(QuestChainType.GeneralProduceCures, QuestChainsDefSideProduction.GetProduceCuresQuestChain(), false)
		},

		{	QuestChainType.GeneralResearchRecipes, 
			new QuestChain(QuestChainType.GeneralResearchRecipes, QuestChainsDefResearch.GetResearchQuests(), false)
		},



		/////////////////////
		///////// dailies
		/////////////////////

		{	QuestChainType.DailyCurePatients, 
			new QuestChain(QuestChainType.DailyCurePatients, GetDailyCurePatientsQuests(), true)
		},

		{	QuestChainType.DailyIncreaseRep, 
			new QuestChain(QuestChainType.DailyIncreaseRep, GetDailyIncreaseRepQuests(), true)
		},

		{	QuestChainType.DailyGiveItems, 
			new QuestChain(QuestChainType.DailyGiveItems, GetDailyGiveItemsQuests(), true)
		},



		/////////////////////
		///////// Google play achievements
		/////////////////////

		{	QuestChainType.AchievementCurePatients, 
			new QuestChain(QuestChainType.AchievementCurePatients, GetGoogleAchievementQuests(AchievementType.CurePatients))
		},

		{	QuestChainType.AchievementCureSpecialRequestPatients, 
			new QuestChain(QuestChainType.AchievementCureSpecialRequestPatients, GetGoogleAchievementQuests(AchievementType.CureSpecialRequestPatients))
		},

		{	QuestChainType.AchievementCureVipPatients, 
			new QuestChain(QuestChainType.AchievementCureVipPatients, GetGoogleAchievementQuests(AchievementType.CureVipPatients))
		},

		{	QuestChainType.AchievementDiagnosePatients, 
			new QuestChain(QuestChainType.AchievementDiagnosePatients, GetGoogleAchievementQuests(AchievementType.DiagnosePatients))
		},

		{	QuestChainType.AchievementBuildGPs, 
			new QuestChain(QuestChainType.AchievementBuildGPs, GetGoogleAchievementQuests(AchievementType.BuildGPs))
		},

		{	QuestChainType.AchievementBuildLabs, 
			new QuestChain(QuestChainType.AchievementBuildLabs, GetGoogleAchievementQuests(AchievementType.BuildLabs))
		},

		{	QuestChainType.AchievementPlaceBenches, 
			new QuestChain(QuestChainType.AchievementPlaceBenches, GetGoogleAchievementQuests(AchievementType.PlaceBenches))
		},

		{	QuestChainType.AchievementVendingMachineCoins, 
			new QuestChain(QuestChainType.AchievementVendingMachineCoins, GetGoogleAchievementQuests(AchievementType.VendingMachineCoins))
		},

		{	QuestChainType.AchievementExpandHospital, 
			new QuestChain(QuestChainType.AchievementExpandHospital, GetGoogleAchievementQuests(AchievementType.ExpandHospital))
		},

		{	QuestChainType.AchievementOpenBox, 
			new QuestChain(QuestChainType.AchievementOpenBox, GetGoogleAchievementQuests(AchievementType.OpenBox))
		},

		{	QuestChainType.AchievementHireStaff, 
			new QuestChain(QuestChainType.AchievementHireStaff, GetGoogleAchievementQuests(AchievementType.HireStaff))
		},

		{	QuestChainType.AchievementEquipRooms, 
			new QuestChain(QuestChainType.AchievementEquipRooms, GetGoogleAchievementQuests(AchievementType.EquipRooms))
		},

		{	QuestChainType.AchievementEquipStaff, 
			new QuestChain(QuestChainType.AchievementEquipStaff, GetGoogleAchievementQuests(AchievementType.EquipStaff))
		},

	};





	/// <summary>
	/// A quest's position in this list is its QuestIndex, written by the constructor. The field is
	/// public and can be reassigned after construction, which is why GetLength still checks it for
	/// null.
	/// </summary>
	public List<QuestDefinition> QuestsDefs;
	public QuestChainType ChainType;

	/// <summary>
	/// A null list becomes an empty chain rather than failing. The loop changes the definitions it
	/// is given, so a definition placed in two chains keeps the index and type of whichever chain
	/// was constructed last.
	/// </summary>
	public QuestChain( QuestChainType type, List<QuestDefinition> quests, bool isUnordered = false ) {
		ChainType = type;
		QuestsDefs = quests;
		IsUnordered = isUnordered;

		if ( QuestsDefs == null )
			QuestsDefs = new List<QuestDefinition> ();

		// For example, the three daily cure quests get QuestIndex 0, 1 and 2, and all three get
		// ChainType DailyCurePatients.
		for ( int i = 0; i < QuestsDefs.Count; i++ ) {
			QuestsDefs[ i ].QuestIndex = i;
			QuestsDefs[ i ].ChainType = ChainType;
		}
	}


	/// <summary>
	/// Set only in the constructor. In DefinedChains it is true for the three daily chains and
	/// false for all others.
	/// </summary>
	public bool IsUnordered { get; private set; }

	/// <summary>
	/// An out-of-range index returns null rather than throwing. For example, index 3 on a
	/// three-quest daily chain returns null, as does any index on an empty achievement chain.
	/// </summary>
	public QuestDefinition GetQuestDefinition( int index ) {
		if ( index < 0 || index >= QuestsDefs.Count ) return null;

		return QuestsDefs[ index ];
	}

	public int GetLength() {
		if ( QuestsDefs == null )
			return 0;

		return QuestsDefs.Count;
	}




	/// <summary>
	/// Returns null for a type with no entry in DefinedChains. Otherwise it returns the one shared
	/// instance, so every caller sees the same definitions and any change to them.
	/// </summary>
	public static QuestChain GetQuestChain( QuestChainType type) {

		if ( ! DefinedChains.ContainsKey( type ) )
			return null;

		return DefinedChains[ type ];
	}




	/// <summary>
	/// Builds three tiers of patient cures with targets of 10, 30 and 60. All three use the same
	/// description key for both text arguments and the same reward arguments.
	/// </summary>
	static List<QuestDefinition> GetDailyCurePatientsQuests() {
		List<QuestDefinition> GeneralTasksQuest = new List<QuestDefinition>() {
			new QuestDefinition( new List<QuestGoalDefinition>() {
					new CurePatientGoalDefinition(10, true, IllnessType.None, false, PatientClass.None) // just 10 just patients, no filtering
				},
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC",
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC"
			) {

				QuestRewards = new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new CurePatientGoalDefinition(30, true, IllnessType.None, false, PatientClass.None)
				},
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC",
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC"
			) { 

				QuestRewards = new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new CurePatientGoalDefinition(60, true, IllnessType.None, false, PatientClass.None)
				},
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC",
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC"
			) {

				QuestRewards = new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

		};


		return GeneralTasksQuest;

	}


	/// <summary>
	/// Builds three tiers of reputation goals, 30, 60 and 90, each passing true as the second
	/// argument, whereas the main chain's reputation quest passes false.
	/// </summary>
	static List<QuestDefinition> GetDailyIncreaseRepQuests() {
		List<QuestDefinition> GeneralTasksQuest = new List<QuestDefinition>() {
			new QuestDefinition( new List<QuestGoalDefinition>() {
					new ReputationGoalDefinition(30, true)
				},
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC",
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC"
			) {

				QuestRewards = new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new ReputationGoalDefinition(60, true)
				},
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC",
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC"
			) {

				QuestRewards = new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new ReputationGoalDefinition(90, true)
				},
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC",
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC"
			) {

				QuestRewards = new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},


		};


		return GeneralTasksQuest;

	}




	/// <summary>
	/// Builds three tiers of package sends, 3, 6 and 9, all with WarehouseItemType.NONE as the item
	/// filter.
	/// </summary>
	static List<QuestDefinition> GetDailyGiveItemsQuests() {
		List<QuestDefinition> GeneralTasksQuest = new List<QuestDefinition>() {
			new QuestDefinition( new List<QuestGoalDefinition>() {
					new SendItemPackageGoalDefinition(WarehouseItemType.NONE, 3)
				},
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC",
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC"
			) 
			{ 
				QuestRewards = new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new SendItemPackageGoalDefinition(WarehouseItemType.NONE, 6)
				},
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC",
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC"
			) 
			{
				QuestRewards = new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},

			new QuestDefinition( new List<QuestGoalDefinition>() {
					new SendItemPackageGoalDefinition(WarehouseItemType.NONE,9)
				},
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC",
				"QUEST_DEF_APPLYBOOSTER_TUTQUEST_DESC"
			) 
			{
				QuestRewards = new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			},


		};


		return GeneralTasksQuest;

	}





	/// <summary>
	/// Returns one quest per level of the named achievement. If AchievementDefinition has no entry
	/// for the type, the list is empty, so that chain has length 0.
	/// </summary>
	static List<QuestDefinition> GetGoogleAchievementQuests( AchievementType achievementType ) {
		List<QuestDefinition> achievementQuests = new List<QuestDefinition>();


		AchievementDefinition theAchievement = AchievementDefinition.GetDefinition( achievementType );
		if ( theAchievement == null )
			return achievementQuests;

		// create one quest for each level of the achievement
		for ( int i = 0; i < theAchievement.AchievementLevels.Length; i++ ) {

			// The goal is built from the achievement type alone, and nothing from i goes into it.
			// The quests of this chain therefore differ only in their position and in their
			// reward.
			QuestDefinition q = new QuestDefinition (

				new List<QuestGoalDefinition> {
					new GoogleAchievementGoalDefinition( achievementType )
				},
				 "UI_PLAYERREP_NEEDS_NONE_TEXT",
				 "UI_PLAYERREP_NEEDS_NONE_TEXT"

			) {
				// The third reward argument grows as the square of the level number. Levels 0, 1
				// and 2 give 1, 4 and 9. Mathf.Pow returns a float, and the cast truncates it to
				// an int, which is exact for small whole numbers like these.
				QuestRewards = new RewardItem(0,0,(int) Mathf.Pow(i+1,2),0,GiftBoxType.NONE,0,WarehouseItemType.NONE,0)
			};

			achievementQuests.Add( q );
		}
		return achievementQuests;
	}


}
