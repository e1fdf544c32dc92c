using System.Collections.Generic;

public class QuestManager
{
	static List<Quest> activeQuests;
	/*active quests: quests whose requirements have not been met in the current player save
	 * daily quests that have not been completed,
	 * all completed active quests are immediately moved to completedQuests
	 * all NEW quests must be added to active quests at first
	 
	completed quests by chain
	key: chaintype value: list of quests completed in this chain*/
	static Dictionary<QuestChainType, List<Quest>> completedQuests;

	static Dictionary<QuestChainCategoryType, bool> newCategoryQuestAdded; // Tells which button should be highlighted when new quests are added

	public static RewardItem DailyChallengeRewards = new RewardItem(0, 0, 5, 0, GiftBoxType.Super, 1, WarehouseItemType.NONE, 0);
	public static bool DailyChallengeClaimed = false;

	public static int DailyRefreshPlayerLevel; // The player level that was active when the daily quest reward was initialized
	public static TimeObject DailyQuestTimer;

	public QuestManager()
	{ }

	public static void Init()
	{
		activeQuests = new List<Quest>();
		completedQuests = new Dictionary<QuestChainType, List<Quest>>();
		newCategoryQuestAdded = new Dictionary<QuestChainCategoryType, bool>();
		InitDailyQuestTimer(); 
	}

	public static void Clear()
	{
		ActiveQuests.Clear();
		CompletedQuests.Clear();
	}

	public static List<Quest> ActiveQuests
	{ get { return activeQuests; }}

	public static Dictionary<QuestChainType, List<Quest>> CompletedQuests
	{ get { return completedQuests; }}

	public static Dictionary<QuestChainCategoryType, bool> NewCategoryQuestAdded
	{ get { return newCategoryQuestAdded; }}

	public static void QuestCompleted(Quest quest)
	{
		if (quest == null)
		{
			return;
		}

		RemoveActiveQuest(quest);
		ContinueQuestChain(quest);
		MarkQuestCompleted(quest);

		TutorialActionManager.QuestCompleted(quest);
		AnalyticsManager.QuestCompleted(quest, true);

		// If the completed quest is some FTUE part, then there might be other FTUE parts that we can fast forward to!
		QuestTrigger.CheckQuestTriggers();
	}

	private static void ContinueQuestChain(Quest quest)
	{
		if (quest.ChainType == QuestChainType.None || quest == null)
		{
			// This chain type does not need more quests
			return;
		}

		QuestChain questChain = QuestChain.GetQuestChain(quest.ChainType);
		if (questChain != null && !questChain.IsUnordered)
		{
			QuestDefinition def = questChain.GetQuestDefinition(quest.ChainIndex + 1);
			if (def != null) //next quest in chain
			{
				Quest nextQuest = new Quest(def);
				ActiveQuests.Add(nextQuest);
				SetNewQuestFlag(QuestChainCategory.GetQuestChainCategory(nextQuest.ChainType), true);
			}
		}
	}

	/// <summary>
	/// Moves a completed quest from active quests to completed quests, unless it is a repeating quest, which never turns completed.
	/// </summary>
	/// <param name="quest">The completed quest.</param>
	public static void MarkQuestCompleted(Quest quest)
	{
		if (quest.ChainType == QuestChainType.None || quest == null)
		{
			return;
		}
		quest.IsCompleted = true;

		if (completedQuests.ContainsKey(quest.ChainType))
		{
			List<Quest> myCompletedList = CompletedQuests[quest.ChainType];
			if (!myCompletedList.Contains(quest))
			{
				myCompletedList.Add(quest);
			}
		}
		else
		{
			completedQuests[quest.ChainType] = new List<Quest>() { quest };
		}

		bool removed = RemoveActiveQuest(quest);
		if (removed)
		{
			UnityEngine.Debug.Log("removed quest " + quest.ToString() + " from active quests, because it is completed");
		}
	}

	public static void AddActiveQuest(Quest quest, bool initQuest = true)
	{
		if (quest == null || ActiveQuests.Contains(quest))
		{
			return;
		}
		else
		{
			ActiveQuests.Add(quest);
			if (initQuest)
			{
				quest.Init();
			}
			
			SetNewQuestFlag(QuestChainCategory.GetQuestChainCategory(quest.ChainType), true);
		}
	}

	/// <summary>
	/// Removes a quest from active quests, but does not move it to completedQuests
	/// If the quest is not in active quests, then nothing happens.
	/// </summary>
	/// <returns><c>true</c>, if quest was found and removed, <c>false</c> otherwise.</returns>
	/// <param name="quest">Quest.</param>
	private static bool RemoveActiveQuest(Quest quest)
	{
		if(ActiveQuests != null && ActiveQuests.Contains(quest))
		{
			ActiveQuests.Remove(quest);
			return true;
		}
		return false;
	}

	public static bool IsNewQuestAdded(QuestChainCategoryType category)
	{
		return newCategoryQuestAdded.ContainsKey(category) && newCategoryQuestAdded[category];
	}

	public static void SetNewQuestFlag(QuestChainCategoryType category, bool flag)
	{
		if (!newCategoryQuestAdded.ContainsKey(category))
		{
			newCategoryQuestAdded.Add(category, flag);
		}
		else
		{
			newCategoryQuestAdded[category] = flag;
		}
	}

	/// <summary>
	/// Is the quest completed (i.e. is it in the completed quests of its chain?)
	/// </summary>
	/// <returns><c>true</c>, if quest completed, <c>false</c> otherwise.</returns>
	/// <param name="quest">Quest.</param>
	public static bool IsQuestCompleted(Quest quest)
	{ return quest != null && completedQuests.ContainsKey(quest.ChainType) && completedQuests[quest.ChainType].Contains(quest); }

	public static List<Quest> GetCompletedQuests(QuestChainType chainType)
	{
		if(completedQuests == null)
		{
			return null;
		}

		if (completedQuests.ContainsKey(chainType))
		{
			return completedQuests[chainType];
		}
		return null;
	}

	public static List<Quest> GetActiveQuests(QuestChainType chainType)
	{
		List<Quest> list = new List<Quest>();
		for (int i=0;i < ActiveQuests.Count;i++)
        {
			if (ActiveQuests[i] != null && ActiveQuests[i].ChainType == chainType)
				list.Add(ActiveQuests[i]);
        }
		return list;
	}

	public static void PropPlaced(Prop prop)
	{
		if (ActiveQuests == null || ActiveQuests.IsEmpty())
		{
			return;
		}

		for (int i = 0; i < ActiveQuests.Count; i++)
		{
			Quest quest = ActiveQuests[i];
			if (quest != null)
			{
				quest.PropPlaced(prop);
			}
		}
	}

	/// <summary>
	/// Informs the quest manager that a patient has been cured (e.g. from the hospital or VIP heli) or the cure has been verified (from ambulance)
	/// Note that this is not informed for patients who are moved back to the waiting room
	/// </summary>
	/// <param name="patient">Patient</param>
	public static void PatientCured(Patient patient)
	{
		if (ActiveQuests == null || ActiveQuests.IsEmpty())
		{
			return;
		}

		for (int i = 0; i < ActiveQuests.Count; i++)
		{
			Quest quest = ActiveQuests[i];
			if (quest != null)
			{
				quest.PatientCured(patient);
			}
		}
	}

	/// <summary>
	/// Sends information about the amount of non-free cures given to probably fulfill a quest
	/// </summary>
	public static void PatientGivenCures()
	{
		if (ActiveQuests == null || ActiveQuests.IsEmpty())
		{
			return;
		}

		for (int i = 0; i < ActiveQuests.Count; i++)
		{
			Quest quest = ActiveQuests[i];
			if (quest != null)
			{
				quest.PatientGivenCures();
			}
		}
	}

	/// <summary>
	/// Informs the quest manager that a patient has been diagnosed.
	/// </summary>
	public static void PatientDiagnosed()
	{
		if (ActiveQuests == null || ActiveQuests.IsEmpty())
		{
			return;
		}

		for (int i = 0; i < ActiveQuests.Count; i++)
		{
			Quest quest = ActiveQuests[i];
			if (quest != null)
			{
				quest.PatientDiagnosed();
			}
		}
	}

	public static void ItemEquipped(EquipmentSlotType slotType)
	{
		if (ActiveQuests == null || ActiveQuests.IsEmpty())
		{
			return;
		}

		for (int i = 0; i < ActiveQuests.Count; i++)
		{
			Quest quest = ActiveQuests[i];
			if (quest != null)
			{
				quest.ItemEquipped(slotType);
			}
		}
	}

	#region Init Quests

	public static void InitStartingQuest()
	{
		QuestDefinition startingQuestDef = QuestChain.GetQuestChain(QuestChainType.TutorialStart).GetQuestDefinition(0);
		Quest startingQuest = new Quest(startingQuestDef);
		AddActiveQuest(startingQuest);

		QuestDefinition firstGeneralMainQuestDef = QuestChain.GetQuestChain(QuestChainType.GeneralMain).GetQuestDefinition(0);
		startingQuest = new Quest(firstGeneralMainQuestDef);
		AddActiveQuest(startingQuest);

		// General achievements.
		InitStartingAchievementQuests();

		// Daily.
		RefreshDailyQuests();
	}

	public static void InitStartingAchievementQuests()
	{
		HashSet<QuestChainType> achievements = QuestChainCategory.GetQuestChains(QuestChainCategoryType.Achievements);
		foreach (QuestChainType chainType in achievements)
		{
			QuestChain chain = QuestChain.GetQuestChain(chainType);
			if (chain != null && !chain.QuestsDefs.IsEmpty())
			{
				AddActiveQuest(new Quest(chain.QuestsDefs[0]));
			}
		}
	}

	#endregion

	public static void UpdateStep()
	{
		if (!GameLoopController.ShouldRunUpdate())
		{
			return;
		}

		if (ShouldGenerateNewDailyQuest())
		{
			RefreshDailyQuests();
		}
	}

	#region Daily quests

	public static bool ShouldGenerateNewDailyQuest()
	{
		return DailyQuestTimer != null && DailyQuestTimer.HasFinished;
	}
	
	private static void InitDailyQuestTimer()
	{
		System.DateTime today = TimeManager.Today; // Today at 0:00
		int refreshHour = 8; // 8:00

		// Today @ 08:00
		System.DateTime todayRefresh = today.AddHours(refreshHour);
		System.DateTime nextQuestEndTime = todayRefresh;

		// If the refresh time has passed (i.e. current time is over 8:00), then the next day refresh should be at the same hour, but the next day
		if (!(TimeManager.Now < todayRefresh))
		{
			nextQuestEndTime = nextQuestEndTime.AddHours(24);
		}

		DailyQuestTimer = new TimeObject(TimeManager.Now, nextQuestEndTime);
	}

	public static void RefreshDailyQuests()
	{
		ClearActiveDailyQuests();
		CreateNewDailyQuests();
		InitDailyQuestRewards(PlayerProfile.CurrentPlayer.Level);
		InitDailyQuestTimer();

		if (!HossimSettings.IsTesting && SceneController.IsCurrentSceneGame())
		{
			UIController.Instance.QuestUIController.NewDailyQuest();
		}

		DailyRefreshPlayerLevel = PlayerProfile.CurrentPlayer.Level;

		// Allow claiming the challenge reward again
		DailyChallengeClaimed = false;
	}

	public static void InitDailyQuestRewards(int level)
	{
		// The player id's last value is used as a part of the random number seed, in order to tie the daily quests to the player so that they are different for each player
		int idSeedExt = PlayerProfile.CurrentPlayer.Id[PlayerProfile.CurrentPlayer.Id.Length - 1];

		HashSet<QuestChainType> dailies = QuestChainCategory.GetQuestChains(QuestChainCategoryType.Daily);
		for (int i = 0; i < ActiveQuests.Count; i++)
		{
			int dailyIdSeedExt = idSeedExt + i; // Add active quest index to make daily quest rewards differ from each other
			if (dailies.Contains(ActiveQuests[i].ChainType))
			{
				
				ActiveQuests[i].GenerateRandomRewards(level, dailyIdSeedExt);
			}
		}

		foreach (QuestChainType chainType in dailies)
		{
			if (completedQuests.ContainsKey(chainType))
			{
				List<Quest> completedDailies = CompletedQuests[chainType];
				for (int i = 0; i < completedDailies.Count; i++)
				{
					int dailyIdSeedExt = idSeedExt + i; // Add completed quest index to make daily quest rewards differ from each other
					completedDailies[i].GenerateRandomRewards(level, dailyIdSeedExt);
				}
			}
		}
	}

	private static void ClearActiveDailyQuests()
	{
		HashSet<QuestChainType> dailies = QuestChainCategory.GetQuestChains(QuestChainCategoryType.Daily);
		for (int i = activeQuests.Count-1; i >= 0; i--)
		{
			Quest quest = ActiveQuests[i];
			if (quest != null && dailies.Contains(quest.ChainType))
			{
				ActiveQuests.RemoveAt(i);
			}
		}

		foreach (QuestChainType chainType in dailies)
		{
			if (completedQuests.ContainsKey(chainType))
			{
				completedQuests[chainType].Clear();
			}
		}
	}

	private static void CreateNewDailyQuests()
	{
		HashSet<QuestChainType> dailies = QuestChainCategory.GetQuestChains(QuestChainCategoryType.Daily);

		foreach (QuestChainType chainType in dailies)
		{
			QuestChain chain = QuestChain.GetQuestChain(chainType);
			for (int i = 0; i < chain.QuestsDefs.Count; i++)
			{
				QuestDefinition questDef = chain.QuestsDefs[i];
				Quest dailyQuest = new Quest(questDef);
				dailyQuest.InitForDaily();
				AddActiveQuest(dailyQuest);
			}
		}
	}

	public static bool AreAllDailyQuestsCompleted()
	{
		HashSet<QuestChainType> dailies = QuestChainCategory.GetQuestChains(QuestChainCategoryType.Daily);
		foreach (QuestChainType chainType in dailies)
		{
			QuestChain chain = QuestChain.GetQuestChain(chainType);
			if (!CompletedQuests.ContainsKey(chainType))
			{
				return false;
			}

			List<Quest> completedQuests = CompletedQuests[chainType];
			if (completedQuests.Count < chain.QuestsDefs.Count)
			{
				return false;
			}
		}

		return true;
	}
	#endregion
}
