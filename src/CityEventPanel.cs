/*
 * Top window for city events, switching between the goals, rewards and leaderboard views. Opening
 * it with no active event shows an advisor dialog instead and keeps the window hidden; otherwise
 * it requests the leaderboard before showing. Refresh opens the rewards-opening panel when that
 * panel asks for it, then redraws the goals for CityEventManager.CurrentEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using DoozyUI;

public class CityEventPanel : MonoBehaviour
{
	[SerializeField]
	private CityEventGoalsPanel EventGoalsPanel;
	[SerializeField]
	private CityEventRewardsPanel EventRewardsPanel;
	public CityEventLeaderboardPanel EventLeaderboardPanel;
	[SerializeField]
	private CityEventRewardsOpeningPanel RewardsOpeningPanel;

	public void Refresh()
	{
		if (RewardsOpeningPanel != null && RewardsOpeningPanel.ShouldShow())
		{
			RewardsOpeningPanel.ToggleVisibility(true);
		}

		// refresh content
		CityEvent currentEvent = CityEventManager.CurrentEvent;
		EventGoalsPanel.Refresh(currentEvent);
	}

	private void ResetViewport(bool enableScroll)
	{
		// toggle scrolling and reset the horizontal scroll position
		ScrollRect scroll = GetComponentInChildren<ScrollRect>();
		if (scroll != null)
		{
			scroll.enabled = enableScroll;
			scroll.horizontalNormalizedPosition = 0;
		}
	}

	private void RefreshNoEventDisplay()
	{
		// show no event dialog for player
		GenericAdvisorDialog.Instance.ShowDialog(LocalizationManager.GetText("UI_EVENTS_COMING_SOON_TEXT"), LocalizationManager.GetText("CONFIRMATION_OK"), null, 6, null, true);

		// Hides the window through the false branch, which skips the active-event check and so
		// does not loop back here.
		ToggleVisibility(false);
	}

	public void LeaderboardDataArrived(GetLeaderboardResponseData data)
	{
		EventLeaderboardPanel.LeaderboardDataArrived(data);
	}

	public void PlayerRegisteredAsParticipant()
	{
		Refresh();
	}

	public void LeaderboardButtonClicked()
	{
		EventGoalsPanel.ToggleVisibility(false);
		EventLeaderboardPanel.ToggleVisibility(true);
	}

	public void RewardsButtonClicked()
	{
		EventGoalsPanel.ToggleVisibility(false);
		EventRewardsPanel.ToggleVisibility(true);
		EventRewardsPanel.Refresh();
	}

	public void ToggleDefaultDisplay()
	{
		// Redraws first, then returns to the goals view with the rewards and leaderboard views
		// hidden.
		Refresh();
		EventGoalsPanel.ToggleVisibility(true);
		EventRewardsPanel.ToggleVisibility(false);
		EventLeaderboardPanel.ToggleVisibility(false);
	}

	public void ToggleVisibility(bool flag)
	{
		if (flag)
		{
			CityEvent currentEvent = CityEventManager.CurrentEvent;
			if (currentEvent == null || !currentEvent.IsActive)
			{
				RefreshNoEventDisplay();
				return;
			}

			// always update leaderboard when showing
			CityEventManager.RequestLeaderboard();
		}

		// show/hide
		UIElement element = GetComponent<UIElement>();
		UIUtil.ShowHideUiElement(element, flag);
	}

	public void OnShow()
	{
	}

	public void OnHide()
	{
		// Closing the window also hides the rewards and leaderboard views.
		EventRewardsPanel.ToggleVisibility(false);
		EventLeaderboardPanel.ToggleVisibility(false);
	}

	public void RefreshEventDataArrived()
	{
		CityEvent currentEvent = CityEventManager.CurrentEvent;
		// With no active event, an empty calendar is stored so that ShouldRequestCalendar returns
		// false and no calendar is fetched.
		if (currentEvent == null || !currentEvent.IsActive)
		{
			// reset calendar data when current event is finished or can't be retrieved
			CityEventManager.EventCalendar = new GetEventCalendarResponseData();
		}
	}

	public void EventCalendarArrived()
	{

	}
}
