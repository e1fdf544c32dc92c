/*
 * Shows a leaderboard of the city neighbours plus the current player in a fixed set of pre-placed
 * rows. Refresh gathers and ranks the players, and RefreshList fills the rows in order and hides
 * any rows left over. ToggleVisibility shows or hides the panel through its UIElement.
 */
using DoozyUI;
using UnityEngine;
using System.Collections.Generic;

public class LocalLeaderboardPanel : MonoBehaviour 
{
	public void Refresh()
	{
		List<PlayerContainer> neighbours = new List<PlayerContainer>();
		neighbours.AddRange(NeighbourRequestManager.Instance.CityNeighbours);
		neighbours.Add(PlayerContainer.PlayerToContainer (false));
		// Negating CompareTo sorts by reputation from highest to lowest, so reputations 5 and 9
		// come out as 9, 5. List.Sort is not stable, so players with equal reputation can appear
		// in any order.
		neighbours.Sort((PlayerContainer l1, PlayerContainer l2) => {
			int result = l1.Reputation.CompareTo(l2.Reputation);
			return -result;
		});
		RefreshList (neighbours);
	}

	[SerializeField]
	List<PlayerLeaderboardListItem> leaderboardItems;

	void RefreshList(List<PlayerContainer> playerList) 
	{
		int i = 0;
		// The loop stops at whichever count is smaller. With 3 players and 5 rows, rows 0 to 2 are
		// filled and rows 3 and 4 are hidden by the second loop. With 7 players and 5 rows, the
		// two lowest-ranked players are not shown.
		for (; i < leaderboardItems.Count && i < playerList.Count; i++) 
		{
			PlayerLeaderboardListItem item = leaderboardItems [i];
			PlayerContainer player = playerList [i];
			// The current player is matched by FriendlyId rather than by reference, because the
			// entry added by Refresh is a new container.
			bool isCurrentUser = string.Compare (player.FriendlyId, PlayerProfile.CurrentPlayer.FriendlyId) == 0;

            item.RefreshListItem(i, player.PlayerId, player.PlayerName, player.Reputation, player.Level, -1, isCurrentUser);
			item.SetBgHighlight(0, isCurrentUser);
            item.gameObject.SetActive (true);
		}
		for (; i < leaderboardItems.Count; i++) {
			leaderboardItems [i].gameObject.SetActive (false);
		}
	}

	public void ToggleVisibility(bool flag)
	{
		UIElement uiElement = GetComponent<UIElement> ();
		UIUtil.ShowHideUiElement (uiElement, flag, false);
	}

	public void OnShow()
	{
	}

	public void OnHide()
	{
	}
}
