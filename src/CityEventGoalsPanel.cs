/*
 * Shows the current event's details, then either the registration panel for players who have not
 * joined or the goal rows for participants. Goal rows come from a fixed pool found under
 * EventGoalsListParent in Awake. Goals are matched to rows in order, spare rows are hidden, and
 * goals beyond the pool size are not shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class CityEventGoalsPanel : MonoBehaviour
{
	[SerializeField]
	private GameObject EventGoalsListParent;
	/// <summary>
	/// Filled once in Awake. Only rows active at that moment are collected, because
	/// GetComponentsInChildren skips inactive objects by default.
	/// </summary>
	private List<CityEventGoalListItem> eventGoalsList;

	[SerializeField]
	private CityEventCalendarItem EventDetailsDisplay;
	[SerializeField]
	private CityEventRegistrationPanel EventRegistrationPanel;
	[SerializeField]
	private GameObject LeaderboardButton;

	[SerializeField]
	private CityEventRankingRewardListItem TopRewardDisplay;


	private void Awake()
	{
		eventGoalsList = new List<CityEventGoalListItem>();
		eventGoalsList.AddRange(EventGoalsListParent.GetComponentsInChildren<CityEventGoalListItem>());
	}

	public void Refresh(CityEvent currentEvent)
	{
		if (EventDetailsDisplay != null)
		{
			EventDetailsDisplay.Refresh(currentEvent, true);
		}

		if (CityEventManager.IsParticipatingInEvent)
		{
			RefreshParticipant(currentEvent);
		}
		else
		{
			RefreshNotParticipant(currentEvent);
		}
	}

	private void RefreshNotParticipant(CityEvent anEvent)
	{
		// refresh registration panel
		EventRegistrationPanel.Refresh(anEvent);

		// hide leaderboard button
		LeaderboardButton.SetActive(false);

		// show registration panel
		EventRegistrationPanel.ToggleVisibility(true);

		// hide goals
		EventGoalsListParent.SetActive(false);

		// refresh the top reward display
		if (CityEventManager.Rewards != null && CityEventManager.Rewards.ContainsKey(0))
		{
			TopRewardDisplay.RefreshRewardsDisplay(CityEventManager.Rewards[0]);
		}
	}

	private void RefreshParticipant(CityEvent anEvent)
	{
		// show leaderboard button
		LeaderboardButton.SetActive(true);

		// hide registration panel
		EventRegistrationPanel.ToggleVisibility(false);

		// show event goals data
		RefreshEventGoals(anEvent);
		EventGoalsListParent.SetActive(true);
	}

	private void RefreshEventGoals(CityEvent currentEvent)
	{
		int listIndex = 0;
		for (int i = 0; i < currentEvent.Goals.Count; i++)
		{
			CityEventGoal goal = currentEvent.Goals[i];

			// Once every row is in use, the remaining goals are dropped. Returning here also skips
			// the hiding loop, which would have nothing to hide at that point.
			if (listIndex >= eventGoalsList.Count)
			{
				return;
			}

			CityEventGoalListItem goalItemDisplay = eventGoalsList[listIndex];
			// A null slot still uses up one goal, so that goal is not shown.
			if (goalItemDisplay != null)
			{
				goalItemDisplay.Refresh(goal);
				goalItemDisplay.ToggleVisibility(true);
			}
			
			listIndex++;
		}

		// hide unused displays
		for (int j = listIndex; j < eventGoalsList.Count; j++)
		{
			CityEventGoalListItem goalItem = eventGoalsList[j];
			goalItem.ToggleVisibility(false);
		}
	}

	public void ToggleVisibility(bool flag)
	{
		gameObject.SetActive(flag);
	}
}
