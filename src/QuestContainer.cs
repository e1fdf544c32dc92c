/*
 * Saves a quest as a two-element [chain type, chain index] pair and, if asked, as one goal
 * container per goal. It later rebuilds the quest by looking up that definition in its QuestChain.
 * It then replays the saved goal state over the fresh quest. Subclasses can override InitQuest to
 * change how a rebuilt quest is set up.
 */
using Newtonsoft.Json;

public class QuestContainer : DataContainer
{
	/// <summary>
	/// Typed as object[], so after JSON loading the elements may be strings or numbers, and
	/// CreateQuestFromContainer reads them through ToString.
	/// </summary>
	[JsonProperty("q_def")]
	public object[] ChainDef;

	/// <summary>
	/// Left out of the JSON when null, which is the case whenever the quest was saved without
	/// saveExtra.
	/// </summary>
	[JsonProperty("goals", NullValueHandling = NullValueHandling.Ignore)]
	public System.Collections.Generic.List<NewQuestGoalContainer> NewGoalContainers;

	[JsonConstructor]
	public QuestContainer()
	{
	}

	public QuestContainer(QuestChainType chain, int index)
	{
		ChainDef = new object[2]
		{
			chain,
			index
		};
	}

	/// <summary>
	/// A null quest leaves ChainDef null, so loading that container later returns null.
	/// </summary>
	public QuestContainer(Quest quest, bool saveExtra)
	{
		if (quest != null)
		{
			ChainDef = new object[2]
			{
				quest.ChainType,
				quest.ChainIndex
			};
			if (saveExtra)
			{
				NewGoalContainers = new System.Collections.Generic.List<NewQuestGoalContainer>();
				for (int i = 0; i < quest.QuestGoals.Count; i++)
				{
					NewGoalContainers.Add(new NewQuestGoalContainer(quest.QuestGoals[i]));
				}
			}
		}
	}

	public Quest CreateQuestFromContainer()
	{
		if (ChainDef != null && ChainDef.Length >= 2)
		{
			Quest quest = null;
			try
			{
				string s = ChainDef[0].ToString();
				QuestChainType chainType = EnumUtil.ParseEnum<QuestChainType>(s);
				// The return value is ignored; if parsing fails, result stays 0 and the chain's
				// first definition is requested.
				int.TryParse(ChainDef[1].ToString(), out int result);
				QuestChain questChain = QuestChain.GetQuestChain(chainType);
				if (questChain != null)
				{
					QuestDefinition questDefinition = questChain.GetQuestDefinition(result);
					quest = new Quest(questDefinition);
					if (quest != null)
					{
						InitQuest(quest);
					}
				}
			}
			catch (System.Exception ex)
			{
				CrashManager.LogException("HospitalLoading", ex.Message);
				quest = null;
			}
			return quest;
		}
		return null;
	}

	/// <summary>
	/// Order matters: Init and the daily setup run first, and then the saved goal values overwrite
	/// whatever they set.
	/// </summary>
	protected virtual void InitQuest(Quest quest)
	{
		if (quest == null)
		{
			return;
		}
		quest.Init();
		if (QuestChainCategory.GetQuestChainCategory(quest.ChainType) == QuestChainCategoryType.Daily)
		{
			quest.InitForDaily();
		}
		if (NewGoalContainers != null)
		{
			// Bounded by both counts, so only the shared prefix is restored, e.g. 3 saved
			// containers and 2 goals restore 2.
			for (int i = 0; i < NewGoalContainers.Count && i < quest.QuestGoals.Count; i++)
			{
				NewQuestGoalContainer newQuestGoalContainer = NewGoalContainers[i];
				QuestGoal goal = quest.QuestGoals[i];
				newQuestGoalContainer.InitQuestGoal(goal);
			}
		}
	}
}
