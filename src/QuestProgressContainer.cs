/*
 * Copies the quest state held in QuestManager's static fields into a JSON-serializable container
 * and rebuilds that state from it. SavePlayerQuests captures the active quests, the completed
 * quests of every chain, the fired trigger set, the daily timer end, the refresh level and the
 * challenge-claimed flag. InitPlayerQuests first runs UpdateLoadedContainer, which for saves below
 * version 130 fills in tutorial, general and achievement entries. It then clears QuestManager,
 * re-adds active quests, marks completed ones, merges triggers, restores the daily timer and
 * regenerates daily rewards.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

[System.Serializable]
public class QuestProgressContainer : DataContainer
{
	[JsonProperty("tutorial_quest_index")]
	public int TutorialQuestIndex;
	[JsonProperty("daily_refresh_player_level")]
	public int DailyRefreshPlayerLevel = -1;	// The player level that was active when the daily quest reward was initialized

	[JsonProperty("daily_quest_timer")]
	public long DailyQuestTimer;
	[JsonProperty("active_quests")]
	public List<QuestContainer> ActiveQuests;
	[JsonProperty("completed_quests")]
	public List<QuestContainer> CompletedQuests;
	[JsonProperty("completed_triggers")]
	public HashSet<QuestChainType> CompletedQuestTriggers;

	[JsonProperty("daily_challenge_rewards_claimed")]
	public bool DailyChallengeRewardsClaimed;

    [JsonConstructor]
    public QuestProgressContainer()
	{ }

	public static QuestProgressContainer SavePlayerQuests()
	{
		QuestProgressContainer container = new QuestProgressContainer();
		
		if (QuestManager.ActiveQuests != null)
		{
			container.ActiveQuests = new List<QuestContainer>(QuestManager.ActiveQuests.Count);

			HashSet<QuestChainType> dailies = QuestChainCategory.GetQuestChains(QuestChainCategoryType.Daily);
			for (int i = 0; i < QuestManager.ActiveQuests.Count; i++)
			{
				Quest quest = QuestManager.ActiveQuests[i];
				// Daily-chain quests are saved as delta quests even when their own flag is false;
				// completed quests are always saved with false.
				bool isDelta = quest.IsDeltaQuest || dailies.Contains(quest.ChainType);
				container.ActiveQuests.Add(new QuestContainer(quest, isDelta));
			}
		}

		if (QuestManager.CompletedQuests != null)
		{
			// The capacity is the number of chains, not quests; the list grows as quests are
			// added.
			container.CompletedQuests = new List<QuestContainer>(QuestManager.CompletedQuests.Count);
			foreach (QuestChainType chain in QuestManager.CompletedQuests.Keys)
			{
				if (chain != QuestChainType.None)
				{
					List<Quest> quests = QuestManager.CompletedQuests[chain];
					for (int i = 0; i < quests.Count; i++)
					{
						container.CompletedQuests.Add(new QuestContainer(quests[i], false));
					}
				}
			}
		}

		if (QuestTrigger.CompletedQuestTriggers != null)
		{
			container.CompletedQuestTriggers = new HashSet<QuestChainType>();
			foreach (QuestChainType chainType in QuestTrigger.CompletedQuestTriggers)
			{
				container.CompletedQuestTriggers.Add(chainType);
			}
		}

		if (QuestManager.DailyQuestTimer != null)
		{
			container.DailyQuestTimer = TimeManager.DateTimeToUnixTimeStamp(QuestManager.DailyQuestTimer.EndTime);
		}

		container.DailyRefreshPlayerLevel = QuestManager.DailyRefreshPlayerLevel;
		container.DailyChallengeRewardsClaimed = QuestManager.DailyChallengeClaimed;

		return container;
	}

	public void InitPlayerQuests()
	{
		// Update container first in case we are loading an old save game
		UpdateLoadedContainer();

		if (ActiveQuests != null)
		{
			// Clear empties both the active list and the completed dictionary, but only when saved
			// active quests exist.
			QuestManager.Clear();
			for (int i = 0; i < ActiveQuests.Count; i++)
			{
				Quest quest = ActiveQuests[i].CreateQuestFromContainer();
				if (quest != null)
				{
					// Passing false skips quest.Init(), so each quest keeps the state the
					// container rebuilt; the new-quest highlight flag is still set for its
					// category.
					QuestManager.AddActiveQuest(quest, false);
				}
			}
		}

		if (CompletedQuests != null)
		{
			for (int i = 0; i < CompletedQuests.Count; i++)
			{
				Quest quest = CompletedQuests[i].CreateQuestFromContainer();
				if (quest != null)
				{
					// Sets IsCompleted, files the quest under its chain unless the list already
					// contains it, and removes it from the active list if present; chain None is
					// ignored.
					QuestManager.MarkQuestCompleted(quest);
				}
			}
		}

		if (CompletedQuestTriggers != null && QuestTrigger.CompletedQuestTriggers != null)
		{
			foreach (QuestChainType chainType in CompletedQuestTriggers)
			{
				// Saved triggers are added to the existing static set rather than replacing it.
				QuestTrigger.CompletedQuestTriggers.Add(chainType);
			}
		}

		QuestManager.DailyQuestTimer = new TimeObject(TimeManager.Now, TimeManager.UnixTimeStampToDateTime(DailyQuestTimer));

		QuestManager.DailyChallengeClaimed = DailyChallengeRewardsClaimed;
		if (DailyRefreshPlayerLevel >= 0)
		{
			// Reuses the level saved at the last refresh, so rewards regenerate from the same
			// level and player-id seed as before the save.
			QuestManager.InitDailyQuestRewards(DailyRefreshPlayerLevel);
		}
	}

	public override void UpdateLoadedContainer()
	{
		base.UpdateLoadedContainer();

		// The version is read from HospitalContainer, not from this container.
		int containerVersion = HospitalContainer.CurrentSaveVersion;

		if (containerVersion < 130)
		{
			UpdatetoVersion130();
		}
	}

	void UpdatetoVersion130()
	{
		CrashManager.LogCrashlytics("Updating quest container to version 130");
		// Null lists are replaced so that the Add calls in the three Init methods below cannot
		// fail.
		if (ActiveQuests == null)
		{
			ActiveQuests = new List<QuestContainer>();
		}

		if (CompletedQuests == null)
		{
			CompletedQuests = new List<QuestContainer>();
		}

		if (CompletedQuestTriggers == null)
		{
			CompletedQuestTriggers = new HashSet<QuestChainType>();
		}

		InitNewTutorialQuests();
		InitNewGeneralQuests();
		InitAchievementQuests();
	}

	void InitNewTutorialQuests()
	{
		int tutorialLength = QuestChain.GetQuestChain(QuestChainType.TutorialStart).GetLength();

		// An index of -1 or one past the chain counts the whole tutorial as done; for example, a
		// length of 5 with index 7 completes indices 0 to 4.
		if(TutorialQuestIndex == -1 || TutorialQuestIndex >= tutorialLength)
		{
			for (int i = 0; i < tutorialLength; i++)
			{
				AddQuestAsCompleted(QuestChainType.TutorialStart, i);
			}
		}

		if(TutorialQuestIndex >= 0 && TutorialQuestIndex < 3)
		{
			ActiveQuests.Add(new QuestContainer(QuestChainType.TutorialStart, TutorialQuestIndex));
		}

		// Helicopter FTUE hasn't been handled, but client has reached helicopter level
		if (PlayerProfile.CurrentPlayer.Level >= HossimSettings.HelicopterUnlockLevel)
		{
			// Completing these level-gated tutorials also adds their chains to
			// CompletedQuestTriggers, so CheckQuestTriggers will not start them again.
			AddQuestAsCompleted(QuestChainType.TutorialVip, 0);
		}

		// Ambulance FTUE hasn't been handled, but client has reached ambulance level
		if (PlayerProfile.CurrentPlayer.Level >= HossimSettings.AmbulanceUnlockLevel)
		{
			AddQuestAsCompleted(QuestChainType.TutorialAmbulance, 0);
		}

		// -First-time Research FTUE hasn't been handled, but client has reached research level
		if (PlayerProfile.CurrentPlayer.Level >= 12)
		{
			AddQuestAsCompleted(QuestChainType.TutorialResearch, 0);
		}
	}

	void InitNewGeneralQuests()
	{
		QuestChain questChain = QuestChain.GetQuestChain(QuestChainType.GeneralMain);
		for (int i = 0; i < questChain.GetLength(); i++)
		{
			// Only the first goal is checked; a quest whose first goal is not a room placement is
			// left neither active nor completed.
			QuestGoalDefinition goalDef = questChain.GetQuestDefinition(i).QuestGoals[0];
			PlaceRoomGoalDefinition def = goalDef as PlaceRoomGoalDefinition;
			if (def != null)
			{
				// With rooms for quests 0 and 1 placed but not for 2, quests 0 and 1 are
				// completed, quest 2 becomes active and the loop stops.
				if (RoomManager.GetPlacedRoomsCount(def.RoomType, false) <= 0)
				{
					//The room hasn't been yet built -> this is the main quest!
					ActiveQuests.Add(new QuestContainer(QuestChainType.GeneralMain, i));
					break;
				}
				else
				{
					AddQuestAsCompleted(QuestChainType.GeneralMain, i);
				}
			}
		}

		// Just add all other general goals
		ActiveQuests.Add(new QuestContainer(QuestChainType.GeneralTreatPatients, 0));
		ActiveQuests.Add(new QuestContainer(QuestChainType.GeneralProps, 0));
		ActiveQuests.Add(new QuestContainer(QuestChainType.GeneralProduceCures, 0));
		// Recording these side chains as fired keeps their triggers from adding a second copy of
		// the first quest.
		CompletedQuestTriggers.Add(QuestChainType.GeneralTreatPatients);
		CompletedQuestTriggers.Add(QuestChainType.GeneralProps);
		CompletedQuestTriggers.Add(QuestChainType.GeneralProduceCures);
	}

	void InitAchievementQuests()
	{
		HashSet<QuestChainType> achievements = QuestChainCategory.GetQuestChains(QuestChainCategoryType.Achievements);
		foreach (QuestChainType chainType in achievements)
		{
			QuestChain chain = QuestChain.GetQuestChain(chainType);
			//Add first quests as active
			ActiveQuests.Add(new QuestContainer(chainType, 0));
		}
	}

	void AddQuestAsCompleted(QuestChainType chain, int index)
	{
		if (CompletedQuests != null)
		{
			// An entry is only added to a collection that exists; nothing is checked for
			// duplicates.
			CompletedQuests.Add(new QuestContainer(chain, index));
		}
		if (CompletedQuestTriggers != null)
		{
			CompletedQuestTriggers.Add(chain);
		}
	}
}
