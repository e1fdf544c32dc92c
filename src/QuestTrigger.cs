using System;
using System.Collections.Generic;

/// <summary>
/// If the condition is not met, do not begin the quest chain
/// Otherwise, begin it (add its first quest as an active quest)
/// 
/// NOTE: This only triggers quest chains that should NOT be triggered by another quest! If you need a quest to be triggered by
/// a completed quest, see QuestDefinition PostQuests
/// </summary>
public class QuestTrigger
{
	QuestChainType questChain;
	Func<bool> triggerCondition;
	public static HashSet<QuestChainType> CompletedQuestTriggers = new HashSet<QuestChainType>();

	//Quest triggers are retrieved from here, when completed quest triggers are checked
	public static List<QuestTrigger> DefinedTriggers;

	//One could have also used a map questChainType => questTrigger
	//However triggering does not tolerate enums nor strings well, so list-list was used for now
	public static QuestTrigger applyBoosterTutTrigger;
	public static QuestTrigger ambulanceTutTrigger;
	public static QuestTrigger vipTutTrigger;
	public static QuestTrigger researchTutTrigger;
	public static QuestTrigger researchRecipesTrigger;
	public static QuestTrigger treatmentSideChainTrigger;
	public static QuestTrigger productionSideChainTrigger;
	public static QuestTrigger propsSideChainTrigger;

	public QuestTrigger(QuestChainType questChain, Func<bool> triggerCondition)
	{
		this.questChain = questChain;
		this.triggerCondition = triggerCondition;
	}

	static QuestTrigger()
	{
        applyBoosterTutTrigger = new QuestTrigger(QuestChainType.TutorialApplyBooster,
	        () =>
	        //If the player has completed the GeneralMain quest at index 6
	        { return CheckQuestComplete(QuestChainType.GeneralMain, 6); }
        );
		ambulanceTutTrigger = new QuestTrigger(QuestChainType.TutorialAmbulance,
            () =>
            //When the player reaches the ambulance unlock level, begin this quest
            { return PlayerProfile.CurrentPlayer.Level >= HossimSettings.AmbulanceUnlockLevel; }
        );
		vipTutTrigger = new QuestTrigger(QuestChainType.TutorialVip,
			() =>
			//When the player reaches the helicopter unlock level, begin this quest
			{ return PlayerProfile.CurrentPlayer.Level >= HossimSettings.HelicopterUnlockLevel; }
	    );
		researchTutTrigger = new QuestTrigger(QuestChainType.TutorialResearch,
			() =>
			//When the player reaches level 12, begin this quest
			{ return PlayerProfile.CurrentPlayer.Level >= 12; }
	    );
		researchRecipesTrigger = new QuestTrigger(QuestChainType.GeneralResearchRecipes,
			() =>
			//When the player has completed all the research tutorial quests
			{ return TutorialManager.Instance.IsResearchTutorialCompleted(); }
		);
		treatmentSideChainTrigger = new QuestTrigger(QuestChainType.GeneralTreatPatients,
			() =>
			//When the player has completed the GeneralMain quest at index 6
			{ return CheckQuestComplete(QuestChainType.GeneralMain, 6); }
		);
		productionSideChainTrigger = new QuestTrigger(QuestChainType.GeneralProduceCures,
			() =>
			//When the player has completed the GeneralMain quest at index 6
			{ return CheckQuestComplete(QuestChainType.GeneralMain, 6); }
		);
		propsSideChainTrigger = new QuestTrigger(QuestChainType.GeneralProps,
			() =>
			//When the player has completed the GeneralMain quest at index 8
			{ return CheckQuestComplete(QuestChainType.GeneralMain, 8); }
		);

		//Define triggers that may be checked when completing questchains
		DefinedTriggers = new List<QuestTrigger>();
		DefinedTriggers.Add(applyBoosterTutTrigger);
		DefinedTriggers.Add(ambulanceTutTrigger);
		DefinedTriggers.Add(vipTutTrigger);
		DefinedTriggers.Add(researchTutTrigger);
		DefinedTriggers.Add(researchRecipesTrigger);
		DefinedTriggers.Add(productionSideChainTrigger);
		DefinedTriggers.Add(treatmentSideChainTrigger);
		DefinedTriggers.Add(propsSideChainTrigger);
	}

	/// <summary>
	/// Check if the quest by the specified chain and index is complete
	/// </summary>
	/// <returns><c>true</c>, if quest has been completed, <c>false</c> otherwise.</returns>
	/// <param name="chain">Chain.</param>
	/// <param name="index">Index.</param>
	static bool CheckQuestComplete(QuestChainType chain, int index)
	{
		List<Quest> quests = QuestManager.GetCompletedQuests(chain);
		if(quests != null)
		{
			for (int i = 0; i < quests.Count; i++)
			{
				if (quests[i].ChainIndex == index)
				{
					return true;
				}
			}
		}
		return false;
	}

	public static void CheckQuestTriggers()
	{
		//If the save game is being loaded or hospital is being loaded, do not do any triggers now
		if (GameStateManager.IsLoadingSavingHospital || !SceneController.IsCurrentSceneGame())
		{
			return;
		}

		for (int i = 0; i < DefinedTriggers.Count; i++)
		{
			if (DefinedTriggers[i] != null && DefinedTriggers[i].ShouldStart())
			{
				DefinedTriggers[i].StartTrigger();
			}
		}
	}

	private void StartTrigger()
	{
		CompletedQuestTriggers.Add(questChain);

		QuestChain chain = QuestChain.GetQuestChain(questChain);
		if(chain == null)
		{
			//Quest chain not found
			return;
		}

		QuestDefinition def = chain.GetQuestDefinition(0);
		if(def == null)
		{
			//Quest not found
			return;
		}

		Quest quest = new Quest(def);
		QuestManager.AddActiveQuest(quest);
	}

	public bool ShouldStart()
	{
		//If the trigger has been triggered before, return false
		if (CompletedQuestTriggers.Contains(questChain))
		{
			return false;
		} else
		{
			//If the trigger has not been triggered before, check if the condition is met
			if (triggerCondition != null)
			{
				return triggerCondition.Invoke();
			}
		}
		return false;
	}
}
