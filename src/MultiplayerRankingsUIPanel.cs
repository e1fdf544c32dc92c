/*
 * The leagues panel. It names the player's league with its medal and the time left in the league
 * period, lists every league with its bonuses, and shows the player's group standings once
 * LeagueManager delivers them (OwnLeagueGroupDataArrived). Pending league reward gifts open their
 * claim panel. Below the unlock level the panel only says which level opens leagues.
 */
using System.Collections.Generic;
using DoozyUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerRankingsUIPanel : MonoBehaviour
{
    public UIElement PanelElement;
    public TextMeshProUGUI TitleText;
    public TextMeshProUGUI LeagueNameText;
    public Image LeagueMedalImage;
    public TextMeshProUGUI RemainingTimeText;
    public TextMeshProUGUI PromotionInfoText;
    public LeagueGroupListController GroupList;
    public AllLeaguesListController AllLeaguesList;
    public LeagueRewardOpeningPanel RewardOpeningPanel;
    public GameObject LockedPanel;
    public TextMeshProUGUI LockedText;

    /// <summary>
    /// Set only by ToggleVisibility; the countdown ticks in FixedUpdate only while it is true.
    /// </summary>
    private bool isShown;

    private void FixedUpdate()
    {
        if (isShown && GameLoopController.ShouldRunUpdate())
        {
            RefreshRemainingTime();
        }
    }

    public void Refresh()
    {
        LeagueManager leagues = LeagueManager.Instance;
        bool unlocked = leagues.CanPlayerAccessLeagues();

        if (TitleText != null)
        {
            TitleText.text = LocalizationManager.GetText("UI_LEAGUES_TITLE_TEXT");
        }
        if (LockedPanel != null)
        {
            LockedPanel.SetActive(!unlocked);
        }
        // A locked player sees only the title and the required level, and no group data is
        // requested.
        if (!unlocked)
        {
            if (LockedText != null)
            {
                LockedText.text = string.Format(LocalizationManager.GetText("GENERIC_ALERT_LOCKED_REACHLEVEL"), PlayerProfile.GetUserDisplayLevel(leagues.MinLeaguePlayerLevel));
            }
            return;
        }

        if (LeagueNameText != null)
        {
            // With no current league, the name is cleared.
            LeagueNameText.text = leagues.CurrentLeague != null ? leagues.CurrentLeague.Name : string.Empty;
        }
        if (LeagueMedalImage != null)
        {
            LeagueMedalImage.sprite = ResourcesManager.Instance.GetLeagueMedal(leagues.CurrentLeagueIndex);
        }
        if (PromotionInfoText != null)
        {
            PromotionInfoText.text = LocalizationManager.GetText("UI_LEAGUES_PROMOTION_INFO_TEXT");
        }
        RefreshRemainingTime();

        if (AllLeaguesList != null)
        {
            AllLeaguesList.RefreshList(leagues.AllLeagues);
        }
        // Opening the panel clears the new-league alert flag.
        leagues.ShouldShowNewLeagueAlert = false;
        // The standings come later through OwnLeagueGroupDataArrived, which passes them to
        // GroupList.
        leagues.RequestOwnGroupData();

        // The claim panel opens only when it reports pending rewards, and it is refreshed after
        // being made visible.
        if (RewardOpeningPanel != null && RewardOpeningPanel.ShouldShow())
        {
            RewardOpeningPanel.ToggleVisibility(true);
            RewardOpeningPanel.Refresh();
        }
    }

    private void RefreshRemainingTime()
    {
        if (RemainingTimeText == null)
        {
            return;
        }
        double seconds = TimeManager.GetSecondsUntil(LeagueManager.Instance.LeagueEndTime);
        // Seconds past the league end are clamped to 0, so the countdown stops at zero and never
        // goes negative.
        RemainingTimeText.text = LocalizationManager.GetText("UI_LEAGUES_REMAINING_TIME_TEXT") + " " + StringUtil.GetTimeString((float)System.Math.Max(0d, seconds), true);
    }

    public void OwnLeagueGroupDataArrived(List<LeaderboardPlayerContainer> groupPlayers)
    {
        if (GroupList != null)
        {
            GroupList.RefreshData(groupPlayers);
        }
    }

    public void ToggleVisibility(bool flag)
    {
        // Hiding an already hidden panel is skipped, while showing always runs Refresh, even when
        // the panel is already shown.
        if (!flag && !isShown)
        {
            return;
        }
        isShown = flag;
        UIUtil.ShowHideUiElement(PanelElement, flag, false);
        if (flag)
        {
            Refresh();
        }
        else if (RewardOpeningPanel != null)
        {
            // Hiding the leagues panel also closes the reward claim panel.
            RewardOpeningPanel.ToggleVisibility(false);
        }
    }
}
