/*
 * The reputation details dialog opened from the reputation bar. It shows the current reputation
 * level, a bar from the current level's requirement to the next one, and what patients will
 * expect once the next level is reached (the same need cards the rank-up popup uses). At the last
 * level the bar is full and the expectations list is hidden.
 */
using System.Collections.Generic;
using DoozyUI;
using TMPro;
using UnityEngine;

public class ReputationLevelDialog : UISingleton<ReputationLevelDialog>
{
    public UIElement DialogElement;
    public UIElement BlackMask;
    public TextMeshProUGUI TitleText;
    public TextMeshProUGUI CurrentLevelText;
    public TextMeshProUGUI NextLevelText;
    public LoaderBar ReputationBar;
    public GameObject NextLevelExpectationsPanel;

    /// <summary>
    /// Need cards under the expectations panel, filled in list order by
    /// RefreshNextLevelExpectations, with any cards left over hidden.
    /// </summary>
    private List<PatientNeedCard> expectationCards;

    protected override void Init()
    {
        base.Init();
        expectationCards = new List<PatientNeedCard>();
        if (NextLevelExpectationsPanel != null)
        {
            // The list is built once here, and GetComponentsInChildren without arguments skips
            // inactive objects, so only cards active at Init are collected.
            expectationCards.AddRange(NextLevelExpectationsPanel.GetComponentsInChildren<PatientNeedCard>());
        }
    }

    public void Refresh()
    {
        long reputation = PlayerProfile.CurrentPlayer.Reputation;
        PlayerReputationLevel current = PlayerReputationManager.GetPlayerReputationLevel(reputation);
        PlayerReputationLevel next = PlayerReputationManager.GetPlayerNextReputationLevel(reputation);
        // Equal current and next levels are treated as the last level: the next name is blanked,
        // the bar is filled and the expectations are hidden.
        bool isMaxLevel = current == next;

        if (TitleText != null)
        {
            TitleText.text = LocalizationManager.GetText("UI_PLAYERREP_REPUTATION_HEADLINE");
        }
        if (CurrentLevelText != null)
        {
            CurrentLevelText.text = current.Name;
        }
        if (NextLevelText != null)
        {
            NextLevelText.text = isMaxLevel ? string.Empty : next.Name;
        }

        RefreshReputationBar();
        RefreshNextLevelExpectations(current, next, isMaxLevel);
    }

    /// <summary>
    /// Looks up reputation and levels itself instead of taking them from Refresh, so it can run on
    /// its own.
    /// </summary>
    public void RefreshReputationBar()
    {
        if (ReputationBar == null)
        {
            return;
        }
        long reputation = PlayerProfile.CurrentPlayer.Reputation;
        PlayerReputationLevel current = PlayerReputationManager.GetPlayerReputationLevel(reputation);
        PlayerReputationLevel next = PlayerReputationManager.GetPlayerNextReputationLevel(reputation);

        if (current == next)
        {
            // At the last level there is no next requirement, so the bar is shown full with the
            // plain reputation as its text.
            ReputationBar.ChangeBarFill(1f);
            ReputationBar.ChangeText(reputation.ToString());
            return;
        }
        float span = next.RequiredReputation - current.RequiredReputation;
        // Fill is progress within the current level: with requirements 100 and 300 and reputation
        // 250, span is 200 and fill is (250 - 100) / 200 = 0.75. A span of zero or less gives a
        // full bar rather than a division by zero or a flipped sign.
        float fill = span > 0 ? (reputation - current.RequiredReputation) / span : 1f;
        // Clamping keeps the fill between 0 and 1 when reputation lies outside the span.
        ReputationBar.ChangeBarFill(Mathf.Clamp01(fill));
        ReputationBar.ChangeText(string.Format("{0} / {1}", reputation, next.RequiredReputation));
    }

    private void RefreshNextLevelExpectations(PlayerReputationLevel current, PlayerReputationLevel next, bool isMaxLevel)
    {
        if (NextLevelExpectationsPanel != null)
        {
            NextLevelExpectationsPanel.SetActive(!isMaxLevel);
        }
        if (isMaxLevel || expectationCards == null)
        {
            return;
        }

        Dictionary<PatientNeedType, int> expectations = PlayerReputationManager.GetNewPatientExpectations(current, next);
        int index = 0;
        if (expectations != null)
        {
            foreach (KeyValuePair<PatientNeedType, int> expectation in expectations)
            {
                // Expectations beyond the number of cards are dropped.
                if (index >= expectationCards.Count)
                {
                    break;
                }
                expectationCards[index].Init(expectation.Key, expectation.Value);
                expectationCards[index].gameObject.SetActive(true);
                index++;
            }
        }
        // Cards left over after the expectations are hidden, so cards filled by an earlier refresh
        // do not linger.
        for (; index < expectationCards.Count; index++)
        {
            expectationCards[index].gameObject.SetActive(false);
        }
    }

    public void ToggleVisibility(bool flag)
    {
        // While the guided tutorial runs, requests to show are ignored; hiding still goes through.
        if (flag && TutorialManager.Instance.IsGuidedTutorialActive)
        {
            return;
        }
        UIUtil.ShowHideUiElement(DialogElement, flag, false);
        UIUtil.ShowHideUiElement(BlackMask, flag, false);

        if (flag)
        {
            OnShow();
        }
    }

    public void OnShow()
    {
        // Hides the main left and right buttons while the dialog is up; OnHide shows them again.
        UIController.Instance.ToggleMainLeftRightButtons(false);
        Refresh();
    }

    public void OnHide()
    {
        UIController.Instance.ToggleMainLeftRightButtons(true);
    }
}
