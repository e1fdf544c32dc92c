/*
 * Wraps the leaderboard list, forwarding arrived data and own-score refreshes only when a list is
 * assigned, and shows or hides its own object.
 */
using UnityEngine;

public class CityEventLeaderboardPanel : MonoBehaviour
{
	[SerializeField]
	private CityEventLeaderboardList LeaderboardList;

	public void LeaderboardDataArrived(GetLeaderboardResponseData data)
	{
		if (LeaderboardList != null)
		{
			LeaderboardList.LeaderboardDataArrived(data);
		}
	}

	public void RefreshLeaderboardScore()
	{
		if (LeaderboardList != null)
		{
			LeaderboardList.RefreshOwnLeaderboardScore();
		}
	}

	public void ToggleVisibility(bool flag)
	{
		gameObject.SetActive(flag);
	}

}
