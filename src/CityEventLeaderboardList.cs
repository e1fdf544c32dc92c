/*
 * Feeds event leaderboard entries to an EnhancedScroller list. Server data is sorted by rank, and
 * the entry matching the player's rank is flagged as their own. RefreshOwnLeaderboardScore later
 * copies the local event score into that entry, sorts again by score and renumbers the ranks. With
 * no data in local play, twenty dummy entries are shown instead.
 */
using System.Collections.Generic;
using UnityEngine;
using DoozyUI;
using EnhancedUI.EnhancedScroller;

public class CityEventLeaderboardList : EnhancedListController
{
	public void LeaderboardDataArrived(GetLeaderboardResponseData responseData)
	{
		FormDataList(responseData);
		ToggleVisibility(true);
	}

	private void FormDataList(GetLeaderboardResponseData leaderboardData)
	{
		// Without data, online play leaves the current list as it is, while local play fills it
		// with dummy entries.
		if (leaderboardData == null || leaderboardData.LeaderboardPlayers == null)
		{
			if (GameStateManager.LocalPlay)
			{
				ShowDummyData();
			}
			return;
		}

		// order by rank
		leaderboardData.LeaderboardPlayers.Sort((l1, l2) => l1.Rank.CompareTo(l2.Rank));

		Data = new List<object>();
		for (int i = 0; i < leaderboardData.LeaderboardPlayers.Count; i++)
		{
			LeaderboardPlayerContainer player = leaderboardData.LeaderboardPlayers[i];

			// mark the entry whose rank matches the player's own rank
			player.IsOwnPlayer = (player.Rank == leaderboardData.PlayerRank);

			Data.Add(player);
		}

		ScrollView.ReloadData();
	}

	public void RefreshOwnLeaderboardScore()
	{
		// Only the flagged entry receives the new score, taken from
		// CityEventManager.CurrentEventScore.
		for (int i = 0; i < Data.Count; i++)
		{
			LeaderboardPlayerContainer leaderboardContainer = Data[i] as LeaderboardPlayerContainer;
			if (leaderboardContainer.IsOwnPlayer)
			{
				leaderboardContainer.Score = CityEventManager.CurrentEventScore;
			}
		}

		// resort list by score
		Data.Sort((d1, d2) =>
		{
			LeaderboardPlayerContainer c1 = d1 as LeaderboardPlayerContainer;
			LeaderboardPlayerContainer c2 = d2 as LeaderboardPlayerContainer;

			// Highest score comes first. Equal scores may end up in either order, because
			// List.Sort is not stable.
			return c2.Score.CompareTo(c1.Score);
		});

		// readjust rankings
		for (int i = 0; i < Data.Count; i++)
		{
			LeaderboardPlayerContainer leaderboardContainer = Data[i] as LeaderboardPlayerContainer;
			// Ranks become zero-based list positions, so scores 80, 70 and 50 get ranks 0, 1 and
			// 2.
			leaderboardContainer.Rank = i;
		}

		ScrollView.ReloadData();
	}

	public void ToggleVisibility(bool flag)
	{
		UIElement uiElement = GetComponent<UIElement>();
		UIUtil.ShowHideUiElement(uiElement, flag);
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

		const int dummyCount = 20;
		for (int i = 0; i < dummyCount; i++)
		{
			LeaderboardPlayerContainer player = new LeaderboardPlayerContainer();
			player.Level = 15;
			player.Name = "Event player " + i;
			player.Rank = i;
			player.Score = i * 10;
			player.Beauty = i * 5;

			// Entry 10 of the 20 is flagged as the player's own, which places the highlight
			// mid-list.
			if (i == dummyCount/2)
			{
				player.IsOwnPlayer = true;
			}

			Data.Add(player);
		}

		ScrollView.ReloadData();
	}

	public override void RefreshCellViewData(EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
	{
		PlayerLeaderboardListItem listItem = cellView as PlayerLeaderboardListItem;
		// Every data item is expected to be a LeaderboardPlayerContainer and every cell a
		// PlayerLeaderboardListItem.
		LeaderboardPlayerContainer leaderboardContainer = Data[dataIndex] as LeaderboardPlayerContainer;

		listItem.RefreshListItem(leaderboardContainer.Rank, leaderboardContainer.PlayerId, leaderboardContainer.Name, leaderboardContainer.Score, leaderboardContainer.Level, leaderboardContainer.Beauty, leaderboardContainer.IsOwnPlayer);
	}
}
