/*
 * The event's rewards page: the player's rank and score, and one row per rank range with its gift.
 * CityEventManager.Rewards is keyed by the first rank of each range counted from zero (key 0 is
 * rank 1); a range runs up to the next key, and the last one is open upwards.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Fills the event rewards page. Refresh sets the title, then the player's rank and score from
/// CityEventManager, then the reward rows. GetRankingRewards turns the Rewards dictionary into
/// sorted rows, and RefreshRewardRows lays them onto the list items already placed under
/// RewardsListParent, hiding any spare items.
/// </summary>
public class CityEventRewardsPanel : MonoBehaviour
{
    public TextMeshProUGUI TitleText;
    public TextMeshProUGUI PlayerRankText;
    public TextMeshProUGUI PlayerScoreText;
    public GameObject RewardsListParent;

    public void Refresh()
    {
        if (TitleText != null)
        {
            TitleText.text = LocalizationManager.GetText("UI_EVENTS_RANK_REWARDS_TEXT");
        }
        RefreshPlayerStanding();
        RefreshRewardRows(GetRankingRewards());
    }

    private void RefreshPlayerStanding()
    {
        if (PlayerRankText != null)
        {
            GetLeaderboardResponseData leaderboard = CityEventManager.CurrentEventLeaderboard;
            // A rank of zero or below counts as unranked, as do a missing leaderboard and not
            // taking part; the localized unranked text then replaces the number.
            bool ranked = CityEventManager.IsParticipatingInEvent && leaderboard != null && leaderboard.PlayerRank > 0;
            string rank = ranked ? leaderboard.PlayerRank.ToString() : LocalizationManager.GetText("UI_EVENTS_UNRANKED_TEXT");
            PlayerRankText.text = LocalizationManager.GetText("UI_EVENTS_YOUR_RANK_TEXT") + " " + rank;
        }
        if (PlayerScoreText != null)
        {
            PlayerScoreText.text = LocalizationManager.GetText("UI_EVENTS_YOUR_SCORE_TEXT") + " " + CityEventManager.CurrentEventScore;
        }
    }

    public static List<CityEventRankingRewardData> GetRankingRewards()
    {
        List<CityEventRankingRewardData> rows = new List<CityEventRankingRewardData>();
        if (CityEventManager.Rewards == null)
        {
            return rows;
        }
        List<int> starts = new List<int>(CityEventManager.Rewards.Keys);
        // Dictionary key order is not guaranteed, so the keys are sorted to make each next key the
        // end of the current range.
        starts.Sort();
        for (int i = 0; i < starts.Count; i++)
        {
            CityEventRankingRewardData row = new CityEventRankingRewardData();
            row.StartRank = starts[i] + 1;
            // The next zero-based key is this range's last one-based rank. For keys 0, 3 and 10
            // the rows are 1-3 and 4-10, then 11 with end 0, which GetRankRangeText shows as 11+.
            row.EndRank = i + 1 < starts.Count ? starts[i + 1] : 0;
            row.Rewards = CityEventManager.Rewards[starts[i]];
            rows.Add(row);
        }
        return rows;
    }

    private void RefreshRewardRows(List<CityEventRankingRewardData> rows)
    {
        if (RewardsListParent == null)
        {
            return;
        }
        // Inactive children are included so that items hidden by an earlier refresh can be reused;
        // rows beyond the number of items are not shown.
        CityEventRankingRewardListItem[] items = RewardsListParent.GetComponentsInChildren<CityEventRankingRewardListItem>(true);
        int i = 0;
        for (; i < items.Length && i < rows.Count; i++)
        {
            items[i].Refresh(rows[i]);
            items[i].gameObject.SetActive(true);
        }
        for (; i < items.Length; i++)
        {
            items[i].gameObject.SetActive(false);
        }
    }

    public void ToggleVisibility(bool flag)
    {
        gameObject.SetActive(flag);
    }
}
