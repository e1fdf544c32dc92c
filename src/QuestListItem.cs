/*
 * One row of the quest list. Refresh stores the quest and updates the rewards, the first goal's
 * title and progress, the info button, and which of the complete button, progress text or
 * completed label is visible. The stored quest is also what the info and complete buttons act on,
 * so it has to be set by Refresh before either button is used.
 */
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class QuestListItem : EnhancedScrollerCellView
{
	[SerializeField]
	public RewardsPanel rewards;

	[SerializeField]
	private Button completeQuestButton;

	[SerializeField]
	private TextMeshProUGUI questCompletedLabel;

	[SerializeField]
	private TextMeshProUGUI questGoalTitle;

	[SerializeField]
	private TextMeshProUGUI questGoalProgress;

	[SerializeField]
	private Button InfoButton;

	private Quest quest;

	public QuestListItem()
	{
	}

	private void Awake()
	{
		if (InfoButton)
		{
			// The listener reads the quest field when clicked, so it always uses the quest from
			// the latest Refresh.
			InfoButton.onClick.AddListener(delegate
			{
				UIController.Instance.QuestUIController.OnQuestInfoButtonClick(quest);
			});
		}
	}

	public void Refresh(Quest quest)
	{
		this.quest = quest;
		RefreshRewards(this.quest);
		RefreshGoalTitle(this.quest);
		RefreshInfoButton(this.quest);
		// Completion is read from QuestManager, while CanComplete is asked of the quest itself;
		// both feed the display toggle.
		bool questComplete = QuestManager.IsQuestCompleted(this.quest);
		ToggleQuestCompletedDisplay(questComplete, quest.CanComplete());
		if (!questComplete)
		{
			UpdateQuestProgress(this.quest);
		}
	}

	private void RefreshRewards(Quest quest)
	{
		if (quest != null && rewards)
		{
			rewards.RefreshRewardDisplay(quest.Rewards);
		}
	}

	private void RefreshGoalTitle(Quest quest)
	{
		// Only the first goal is shown, and the quest must have at least one goal or this indexing
		// throws.
		QuestGoal questGoal = quest.QuestGoals[0];
		if (questGoal != null)
		{
			string goalTitle = questGoal.GetGoalTitle();
			if (questGoalTitle)
			{
				questGoalTitle.text = goalTitle;
			}
		}
	}

	/// <summary>
	/// Completed shows only the label. Not completed but completable shows the button. Otherwise
	/// only the progress text is shown.
	/// </summary>
	private void ToggleQuestCompletedDisplay(bool questComplete, bool canComplete)
	{
		if (completeQuestButton)
		{
			completeQuestButton.gameObject.SetActive(!questComplete && canComplete);
		}
		if (questGoalProgress)
		{
			questGoalProgress.gameObject.SetActive(!questComplete && !canComplete);
		}
		if (questCompletedLabel)
		{
			questCompletedLabel.gameObject.SetActive(questComplete);
		}
	}

	private void UpdateQuestProgress(Quest quest)
	{
		if (quest != null)
		{
			QuestGoal questGoal = quest.QuestGoals[0];
			if (questGoal != null)
			{
				string goalProgressString = questGoal.GetGoalProgressString();
				if (questGoalProgress)
				{
					questGoalProgress.text = goalProgressString;
				}
			}
		}
	}

	private void RefreshInfoButton(Quest quest)
	{
		if (quest != null)
		{
			HashSet<QuestChainType> dailyQuestChains = QuestChainCategory.GetQuestChains(QuestChainCategoryType.Daily);
			HashSet<QuestChainType> achievementQuestChains = QuestChainCategory.GetQuestChains(QuestChainCategoryType.Achievements);
			bool isDaily = dailyQuestChains.Contains(quest.ChainType);
			bool isAchievement = achievementQuestChains.Contains(quest.ChainType);
			if (InfoButton)
			{
				// Shown only for quests that are neither daily nor achievements and that have a
				// non-empty description.
				InfoButton.gameObject.SetActive(!isDaily && !isAchievement && quest.Description != null && quest.Description.Length > 0);
			}
		}
	}

	public void CompleteQuestButtonClicked()
	{
		// CanComplete is checked again because goal state may have changed since the row was last
		// refreshed.
		if (quest != null && quest.CanComplete())
		{
			quest.CompleteQuest();
			UIController.Instance.QuestUIController.QuestCompleted();
		}
	}
}
