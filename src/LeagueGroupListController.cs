/*
 * Feeds a league group into a scroller list. RefreshData sorts players by score, ranks them, and
 * inserts null marker rows for the promotion and relegation lines. GetCellView turns each data
 * index into either a player row or a marker cell. The two marker positions are kept in fields so
 * GetCellView can tell markers from players, with -1 meaning no marker.
 */
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;
using UnityEngine;

public class LeagueGroupListController : EnhancedListController
{
    [SerializeField]
    private EnhancedScrollerCellView PromotionCellPrefab;

    [SerializeField]
    private EnhancedScrollerCellView RelegationCellPrefab;

    private int promotionIndex;
    private int relegationIndex;


    public void RefreshData(List<LeaderboardPlayerContainer> leagueGroup)
    {
        // Null or empty input returns early, leaving the previous Data and scroller contents in
        // place.
        if (leagueGroup == null || leagueGroup.IsEmpty())
        {
            return;
        }

        //Sort group members from highest scorers to lowest scorers
        leagueGroup.Sort((l1, l2) => -l1.Score.CompareTo(l2.Score));

        Data = new List<object>();

        for (int i = 0; i < leagueGroup.Count; i++)
        {
            // Rank is the 0-based position after the descending sort, and IsOwnPlayer marks the
            // entry whose PlayerId matches the current player.
            leagueGroup[i].IsOwnPlayer = string.Compare(leagueGroup[i].PlayerId, PlayerProfile.CurrentPlayer.Id) == 0;
            leagueGroup[i].Rank = i;
            Data.Add(leagueGroup[i]);
        }

        //Add special promotion cell
        if (LeagueManager.Instance.CurrentLeague.PromotedPlayers == 0)
        {
            promotionIndex = -1;
        }
        else
        {
            // Inserting null at PromotedPlayers places the marker just after the promoted players;
            // with 10 players and 3 promoted it goes to index 3.
            promotionIndex = LeagueManager.Instance.CurrentLeague.PromotedPlayers;
            promotionIndex = Mathf.Clamp(promotionIndex, 0, Data.Count);
            Data.Insert(promotionIndex, null);
        }

        //Add special relegation cell
        if (LeagueManager.Instance.CurrentLeague.RelegatedPlayers == 0)
        {
            relegationIndex = -1;
        }
        else
        {
            // Promotion is inserted first, so the relegation position adds 1 for the shifted rows.
            // Continuing the example with 2 relegated gives 10 - 2 + 1 = 9, leaving the last two
            // players below the marker. The clamp keeps it after the promotion marker and within
            // the list.
            relegationIndex = leagueGroup.Count - LeagueManager.Instance.CurrentLeague.RelegatedPlayers + (promotionIndex >= 0 ? 1 : 0);
            relegationIndex = Mathf.Clamp(relegationIndex, promotionIndex + 1, Data.Count);
            Data.Insert(relegationIndex, null);
        }

        ScrollView.ReloadData();
    }

    public override EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        EnhancedScrollerCellView cellView;
        // Marker indices are checked before the player cast below, since their Data entries are
        // null.
        if (dataIndex == promotionIndex)
        {
            cellView = ScrollView.GetCellView(PromotionCellPrefab);
            var promotionCell = cellView as RelegationPromotionListItem;
            promotionCell.Refresh(true);
        }
        else if (dataIndex == relegationIndex)
        {
            cellView = ScrollView.GetCellView(RelegationCellPrefab);
            var relegationCell = cellView as RelegationPromotionListItem;
            relegationCell.Refresh(false);
        }
        else
        {
            cellView = ScrollView.GetCellView(CellPrefab);
            var listItem = cellView as LeaguePlayerListItem;
            var leagueContainer = Data[dataIndex] as LeaderboardPlayerContainer;
            listItem.Refresh(leagueContainer, leagueContainer.Rank);
        }

        if (cellView != null)
        {
            cellView.gameObject.SetActive(true);
        }
        return cellView;
    }

    public override void RefreshCellViewData(EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
    {

    }
}
