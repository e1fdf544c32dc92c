/*
 * Scrolling leaderboard list. Online, it asks NeighbourRequestManager for data, and
 * LeaderboardDataArrived fills the rows sorted by rank and shows the list. In local play it skips
 * the request and shows 20 generated test rows.
 */
using System.Collections.Generic;
using DoozyUI;
using EnhancedUI.EnhancedScroller;

public class GlobalLeaderboardList : EnhancedListController
{
	public void ShowLeaderboard()
	{
		if (!GameStateManager.LocalPlay)
		{
			NeighbourRequestManager.Instance.RequestLeaderboard();
		}
		else
		{
			LeaderboardDataArrived(null);
		}
	}

	public void LeaderboardDataArrived(GetLeaderboardResponseData responseData)
	{
		RefreshList(responseData);
		ToggleVisibility(true);
	}

	private void RefreshList(GetLeaderboardResponseData leaderboardData)
	{
		// Missing data shows test rows only in local play. Online, Data and the scroller are left
		// as they were, and the list is still shown.
		if (leaderboardData == null || leaderboardData.LeaderboardPlayers == null)
		{
			if (GameStateManager.LocalPlay)
			{
				ShowDummyData();
			}
			return;
		}
		leaderboardData.LeaderboardPlayers.Sort((LeaderboardPlayerContainer l1, LeaderboardPlayerContainer l2) => l1.Rank.CompareTo(l2.Rank));
		Data = new List<object>();
		for (int i = 0; i < leaderboardData.LeaderboardPlayers.Count; i++)
		{
			LeaderboardPlayerContainer leaderboardPlayerContainer = leaderboardData.LeaderboardPlayers[i];
			// A row is marked as the player's own when its rank equals the response's PlayerRank.
			leaderboardPlayerContainer.IsOwnPlayer = leaderboardPlayerContainer.Rank == leaderboardData.PlayerRank;
			Data.Add(leaderboardPlayerContainer);
		}
		ScrollView.ReloadData();
	}
	public void ToggleVisibility(bool flag)
	{
		UIElement component = GetComponent<UIElement>();
		UIUtil.ShowHideUiElement(component, flag);
	}
	public void OnShow()
	{
	}

	public void OnHide()
	{
	}

	private void ShowDummyData()
	{
		Data.Clear();
		// Twenty rows with rank i, score i*10 and beauty i*5, all at level 15. For example, row 3
		// has rank 3, score 30 and beauty 15.
		int num = 20;
		for(int i = 0; i < num; i++)
        {
			LeaderboardPlayerContainer container = new LeaderboardPlayerContainer();
			container.Level = 15;
			container.Name = "Test " + i;
			container.Rank = i;
			container.Score = i * 10;
			container.Beauty = i * 5;
			Data.Add(container);
		}
		ScrollView.ReloadData();
	}

	public override void RefreshCellViewData(EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
	{
		// Each cell is cast to PlayerLeaderboardListItem and its data entry to
		// LeaderboardPlayerContainer, whose fields are passed straight through.
		PlayerLeaderboardListItem playerLeaderboardListItem = cellView as PlayerLeaderboardListItem;
		LeaderboardPlayerContainer leaderboardPlayerContainer = Data[dataIndex] as LeaderboardPlayerContainer;
		playerLeaderboardListItem.RefreshListItem(leaderboardPlayerContainer.Rank, leaderboardPlayerContainer.PlayerId, leaderboardPlayerContainer.Name, leaderboardPlayerContainer.Score, leaderboardPlayerContainer.Level, leaderboardPlayerContainer.Beauty, leaderboardPlayerContainer.IsOwnPlayer);
	}
}
