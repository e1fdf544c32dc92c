/*
 * The quests window: category tabs (general, daily, tutorial, achievements) over one quest list.
 * Opening a tab clears its "new quest" flag and refills the list. The daily tab also shows the
 * time left until the daily quests change and the daily challenge bonus, claimable once every
 * daily quest is done. An info popup shows a quest's description, and a small popup tells the
 * player a quest is complete and waits to be claimed.
 */
using DoozyUI;
using TMPro;
using UnityEngine;

public class QuestUIController : MonoBehaviour
{
    public UIElement QuestPanel;
    public UIElement BlackMask;
    public TextMeshProUGUI TitleText;
    public QuestListController QuestList;
    public TextMeshProUGUI EmptyListText;
    public GameObject CategoryButtonsParent;

    // Daily tab
    public GameObject DailyChallengePanel;
    public TextMeshProUGUI DailyTimerText;
    public RewardsPanel DailyChallengeRewards;
    public GameObject ClaimDailyChallengeButton;

    // Popups
    public UIElement QuestInfoPopup;
    public TextMeshProUGUI QuestInfoNameText;
    public TextMeshProUGUI QuestInfoDescText;
    public UIElement QuestCompletePopup;
    public TextMeshProUGUI QuestCompleteText;

    private QuestChainCategoryType currentCategory = QuestChainCategoryType.GeneralTasks;
    private bool isShown;

    private void FixedUpdate()
    {
        if (isShown && currentCategory == QuestChainCategoryType.Daily && GameLoopController.ShouldRunUpdate())
        {
            RefreshDailyTimer();
        }
    }

    public void Refresh()
    {
        if (TitleText != null)
        {
            TitleText.text = LocalizationManager.GetText("UI_QUESTS_MAINTITLE_TEXT");
        }
        QuestManager.SetNewQuestFlag(currentCategory, false);

        if (QuestList != null)
        {
            QuestList.Refresh(currentCategory);
        }
        if (EmptyListText != null)
        {
            bool empty = QuestList == null || QuestList.GetDataCount() == 0;
            EmptyListText.text = LocalizationManager.GetText(currentCategory == QuestChainCategoryType.Daily ? "UI_QUESTS_NOACTIVEDAILY_DESC" : "UI_QUESTS_NO_QUESTS_TEXT");
            EmptyListText.gameObject.SetActive(empty);
        }
        RefreshDailyChallenge();
        RefreshCategoryButtons();
    }

    private void RefreshDailyChallenge()
    {
        bool dailyTab = currentCategory == QuestChainCategoryType.Daily;
        if (DailyChallengePanel != null)
        {
            DailyChallengePanel.SetActive(dailyTab);
        }
        if (!dailyTab)
        {
            return;
        }
        if (DailyChallengeRewards != null)
        {
            DailyChallengeRewards.RefreshRewardDisplay(QuestManager.DailyChallengeRewards);
        }
        if (ClaimDailyChallengeButton != null)
        {
            ClaimDailyChallengeButton.SetActive(CanClaimDailyChallenge());
        }
        RefreshDailyTimer();
    }

    private void RefreshDailyTimer()
    {
        if (DailyTimerText == null)
        {
            return;
        }
        float remaining = QuestManager.DailyQuestTimer != null ? QuestManager.DailyQuestTimer.TimeRemaining : 0f;
        DailyTimerText.text = string.Format(LocalizationManager.GetText("UI_QUESTS_REMAININGTIME_TEXT"), StringUtil.GetTimeString(Mathf.Max(0f, remaining), true));
    }

    private void RefreshCategoryButtons()
    {
        if (CategoryButtonsParent == null)
        {
            return;
        }
        QuestCategoryButton[] buttons = CategoryButtonsParent.GetComponentsInChildren<QuestCategoryButton>();
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].Refresh();
        }
    }

    private static bool CanClaimDailyChallenge()
    {
        return !QuestManager.DailyChallengeClaimed && QuestManager.AreAllDailyQuestsCompleted();
    }

    public void ClaimDailyChallengeButtonClicked()
    {
        if (!CanClaimDailyChallenge())
        {
            return;
        }
        QuestManager.DailyChallengeClaimed = true;
        QuestManager.DailyChallengeRewards.GrantRewards();
        QuestManager.DailyChallengeRewards.CreateRewardParticles();
        Refresh();
    }

    public void OnCategoryButtonClick(QuestChainCategoryType category)
    {
        currentCategory = category;
        Refresh();
    }

    public void OnQuestInfoButtonClick(Quest quest)
    {
        if (quest == null)
        {
            return;
        }
        if (QuestInfoNameText != null)
        {
            QuestInfoNameText.text = quest.Name;
        }
        if (QuestInfoDescText != null)
        {
            QuestInfoDescText.text = quest.Description;
        }
        UIUtil.ShowHideUiElement(QuestInfoPopup, true, false);
    }

    public void CloseQuestInfoButtonClicked()
    {
        UIUtil.ShowHideUiElement(QuestInfoPopup, false, false);
    }

    /// <summary>
    /// Called by a list row after its quest was completed and its rewards granted.
    /// </summary>
    public void QuestCompleted()
    {
        UIUtil.ShowHideUiElement(QuestCompletePopup, false, false);
        Refresh();
    }

    public void ShowQuestCompletePopup()
    {
        if (QuestCompleteText != null)
        {
            QuestCompleteText.text = LocalizationManager.GetText("UI_QUESTS_COMPLETED_TEXT");
        }
        UIUtil.ShowHideUiElement(QuestCompletePopup, true, false);
    }

    /// <summary>
    /// A tutorial quest was added: the window opens on the tutorial tab next time.
    /// </summary>
    public void NewTutorialQuest()
    {
        currentCategory = QuestChainCategoryType.Tutorial;
        QuestManager.SetNewQuestFlag(QuestChainCategoryType.Tutorial, true);
        RefreshCategoryButtons();
    }

    /// <summary>
    /// The daily quests were renewed; an open window shows the new ones.
    /// </summary>
    public void NewDailyQuest()
    {
        if (isShown)
        {
            Refresh();
        }
        else
        {
            RefreshCategoryButtons();
        }
    }

    public void ToggleVisibility(bool flag)
    {
        if (flag && TutorialManager.Instance.IsGuidedTutorialActive)
        {
            currentCategory = QuestChainCategoryType.Tutorial;
        }
        isShown = flag;
        UIUtil.ShowHideUiElement(QuestPanel, flag, false);
        UIUtil.ShowHideUiElement(BlackMask, flag, false);
        if (flag)
        {
            Refresh();
            UIController.Instance.ToggleMainLeftRightButtons(false);
        }
        else
        {
            UIUtil.ShowHideUiElement(QuestInfoPopup, false, false);
            UIUtil.ShowHideUiElement(QuestCompletePopup, false, false);
        }
    }

    public void OnHide()
    {
        UIController.Instance.ToggleMainLeftRightButtons(true);
    }
}
