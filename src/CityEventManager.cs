/*
 * Holds all city-event state in static fields and routes event data between the server, gameplay
 * and the UI. Init creates dummy events and rewards for local debug play. InitFromServer and the
 * response handlers copy server replies into these fields and then notify the events panel.
 * UpdateStep polls the server only while there is no running event, and cured patients and given
 * items reach the event only when ShouldRespondToPlayerActions holds.
 */
using System.Collections.Generic;
using UnityEngine;

public class CityEventManager
{
	// event data fetched from server
	public static CityEvent CurrentEvent;
	/// <summary>
	/// Ranking rewards keyed by int; the goals panel shows key 0 as the top reward.
	/// </summary>
	public static Dictionary<int, SupportGiftContainer> Rewards;
	public static int CurrentEventScore;
	public static bool IsParticipatingInEvent;
	public static bool CanRegisterForEvent;
	public static int EntryFee;
	public static GetLeaderboardResponseData CurrentEventLeaderboard;
	public static GetEventCalendarResponseData EventCalendar;

	/// <summary>
	/// Countdown until the next server poll, in the units of the deltaTime passed to UpdateStep; it
	/// is reset to 30 after each request.
	/// </summary>
	private static float eventRefreshTimer;

	public static void Init()
	{
		// Outside local debug play, no event state is set here; only the poll timer is set.
		if (GameStateManager.LocalPlay && HossimSettings.IsDebug)
		{
			// create dummy events
			CreateDummyEvents();
			IsParticipatingInEvent = false;
			CanRegisterForEvent = true;
			EntryFee = 1000;
			CurrentEventScore = 0;

			Rewards = CreateDummyRewards();
		}

		eventRefreshTimer = 30f;
	}

	/// <summary>
	/// Resets all event state except the poll timer, with EntryFee going back to 1000.
	/// </summary>
	public static void Clear()
	{
		EventCalendar = null;
		CurrentEventLeaderboard = null;
		CurrentEvent = null;
		Rewards = null;
		CurrentEventScore = 0;
		IsParticipatingInEvent = false;
		CanRegisterForEvent = false;
		EntryFee = 1000;
	}

	public static void InitFromServer(GetCurrentEventResponseData eventData)
	{
		// A null reply changes nothing. Otherwise CurrentEvent is replaced, or cleared when the
		// reply has no active event.
		if (eventData == null)
		{
			return;
		}

		if (eventData.ActiveEvent != null)
		{
			CurrentEvent = eventData.ActiveEvent.CreateEvent();
		}
		else
		{
			CurrentEvent = null;
		}

		IsParticipatingInEvent = eventData.IsParticipatingInEvent;
		CanRegisterForEvent = eventData.CanRegisterForEvent;
		EntryFee = eventData.EntryFee;
		CurrentEventScore = eventData.ActiveEventScore;

        // set goal scores
        if (eventData.GoalScores != null && CurrentEvent != null)
        {
	        // Scores are matched to goals by index. Missing entries become zero and extra entries
	        // are ignored, so four goals with two scores leave the goals at index 2 and 3 at zero.
	        for (int i = 0; i < CurrentEvent.Goals.Count; i++)
	        {
		        int score;
		        if (i < eventData.GoalScores.Length)
		        {
			        score = eventData.GoalScores[i]; 
		        }
		        else
		        {
			        score = 0;
		        }
		        CurrentEvent.Goals[i].TimesScored = score;
            }
        }

        // cache event reward data
        if (eventData.RankingRewards != null)
		{
			// Rewards from an earlier reply are kept when this reply has none.
			Rewards = eventData.RankingRewards;
		}

        // setup goal tiers
        if (eventData.GoalTiers != null && CurrentEvent != null)
        {
	        CurrentEvent.GoalTiers = eventData.GoalTiers;
        }
    }

	public static void CreateDummyEvents()
	{
		// create current event
		System.DayOfWeek day = TimeManager.Today.DayOfWeek;
		// Day offset from Monday. Sunday gives -1, so weekStart falls on the following day, while
		// Wednesday gives 2 and lands on that week's Monday.
		int days = day - System.DayOfWeek.Monday;
		System.DateTime weekStart = TimeManager.Today.AddDays(-days);
		// The goal event runs five days from weekStart, and the weekend event runs from then until
		// twelve hours into the sixth day.
		System.DateTime weekEnd = weekStart.AddDays(5);
		System.DateTime weekendEnd = weekStart.AddDays(6).AddHours(12);

		CityEvent unlockemAllEvent = new CityEvent();
		unlockemAllEvent.Title = "UNLOCK'EMS";
		unlockemAllEvent.Description = "";
		unlockemAllEvent.EventArtType = CityEventArtType.Accident;
		CityEventGoal goal1 = new CityEventGoal(2, IllnessType.CommonCold);
		// Random.Range with int arguments excludes the upper bound, so each dummy goal starts with
		// 5 to 9 scores.
		goal1.TimesScored = Random.Range(5, 10);
		unlockemAllEvent.Goals.Add(goal1);
		CityEventGoal goal2 = new CityEventGoal(5, IllnessType.None, WarehouseItemType.Booster_Antidepressants);
		goal2.TimesScored = Random.Range(5, 10);
		unlockemAllEvent.Goals.Add(goal2);
        CityEventGoal goal3 = new CityEventGoal(10, IllnessType.Thrombus);
        goal3.TimesScored = Random.Range(5, 10);
        unlockemAllEvent.Goals.Add(goal3);
        CityEventGoal goal4 = new CityEventGoal(10, IllnessType.Paranoia);
        goal4.TimesScored = Random.Range(5, 10);
        unlockemAllEvent.Goals.Add(goal4);
        unlockemAllEvent.EventTimer = new TimeObject(weekStart, weekEnd);
        unlockemAllEvent.GoalTiers = new List<CityEventGoalTierContainer>()
        {
	        new CityEventGoalTierContainer(15, 5),
	        new CityEventGoalTierContainer(25, 10),
	        new CityEventGoalTierContainer(50, 20),
            new CityEventGoalTierContainer(120, 30),
        };

        CityEvent weekendEvent = new CityEvent();
		weekendEvent.Title = "Weekend event";
		weekendEvent.Description = "Weekend event running from saturday to sunday";
		weekendEvent.EventTimer = new TimeObject(weekEnd, weekendEnd);
		weekendEvent.EventArtType = CityEventArtType.Epidemic;

		if (day == System.DayOfWeek.Saturday || day == System.DayOfWeek.Sunday)
		{
			CurrentEvent = weekendEvent;
			// On Saturday and Sunday, the goal event's timer is moved one week later.
			unlockemAllEvent.EventTimer.InitTimer(weekStart.AddDays(7), weekEnd.AddDays(7));
		}
		else
		{
			CurrentEvent = unlockemAllEvent;
		}

		CurrentEvent = unlockemAllEvent;

		// create future calendar data
		EventCalendar = new GetEventCalendarResponseData();
		EventCalendar.Events = new List<CityEventContainer>();

		// event #1
		CityEventContainer event1 = new CityEventContainer();
		event1.Name = "Upcoming event #1";
		event1.Description = "Upcoming event #1 description goes here";
		event1.StartDate = TimeManager.Now.AddDays(7);
		event1.EndDate = TimeManager.Now.AddDays(14);
		EventCalendar.Events.Add(event1);
		event1.Id = UnityEngine.Random.Range(1, 50);
		// The upper bound 4 is excluded, so the art type is cast from 1, 2 or 3.
		event1.EventDetails.EventArtType = (CityEventArtType)Random.Range(1, 4);

		// event #2
		CityEventContainer event2 = new CityEventContainer();
		event2.Name = "Upcoming event #1";
		event2.Description = "Upcoming event #1 description goes here";
		event2.StartDate = TimeManager.Now.AddDays(14);
		event2.EndDate = TimeManager.Now.AddDays(21);
		EventCalendar.Events.Add(event2);
		event2.Id = UnityEngine.Random.Range(1, 50);
		event2.EventDetails.EventArtType = (CityEventArtType)Random.Range(1, 4);
    }

	private static Dictionary<int, SupportGiftContainer> CreateDummyRewards()
	{
		SupportGiftContainer rank1Reward = new SupportGiftContainer();
		rank1Reward.Exp = 1500;
		rank1Reward.PremiumMoney = 100;
		rank1Reward.Reputation = 50;
		rank1Reward.GiftBoxes = new GiftBoxType[] { GiftBoxType.Epic };

		SupportGiftContainer top3Rank1 = new SupportGiftContainer();
		top3Rank1.Exp = 500;
		top3Rank1.Money = 1000;
		top3Rank1.Reputation = 15;
		top3Rank1.GiftBoxes = new GiftBoxType[] { GiftBoxType.Basic, GiftBoxType.Super };

		SupportGiftContainer top10Reward = new SupportGiftContainer();
		top10Reward.Money = 500;
		top10Reward.Reputation = 20;
		top10Reward.GiftBoxes = new GiftBoxType[2];

		SupportGiftContainer topXReward = new SupportGiftContainer();
		topXReward.Money = 150;
		topXReward.Reputation = 5;

		Dictionary<int, SupportGiftContainer> eventRankingRewards = new Dictionary<int, SupportGiftContainer>()
		{
			{ 0, rank1Reward },
			{ 5, top3Rank1 },
			{ 15, top10Reward },
			{ 25, topXReward },
		};

		return eventRankingRewards;
	}

	public static void UpdateStep(float deltaTime)
	{
		if (GameStateManager.LocalPlay)
		{
			// Local play never polls the server.
			return;
		}

		// periodically fetch current event data from server
		if (CurrentEvent == null || CurrentEvent.EventTimer.HasFinished)
		{
			// The timer only counts down while there is no event or it has finished. With steps of
			// 0.02, for example, a request goes out every 1500 steps.
			eventRefreshTimer -= deltaTime;
			if (eventRefreshTimer <= 0)
			{
				// refresh event data from server
				ServerCommunicator.Instance.RequestCurrentEventData();

				// reset timer
				eventRefreshTimer = 30f;
			}
		}
	}

	public static bool ShouldRespondToPlayerActions()
	{
		// All three conditions must hold: the player has joined, an event exists, and that event
		// is active.
		return IsParticipatingInEvent && CurrentEvent != null && CurrentEvent.IsActive;
	}

	public static void PatientCured(Patient patient)
	{
		if (patient == null || !ShouldRespondToPlayerActions())
		{
			return;
		}

		// report in the event what kind of patient player cured
		CurrentEvent.PlayerCuredIllness(patient.Illness.IllnessType);
	}

	public static void ItemGiven(WarehouseItemType itemType)
	{
		if (CurrentEvent == null || !ShouldRespondToPlayerActions())
		{
			return;
		}

		// report in the event what type of item player gave
		CurrentEvent.PlayerGaveItem(itemType);
	}

	public static void RequestLeaderboard()
	{
		// if we already have leaderboard for this event, don't request it from server, just show it
		if (CurrentEventLeaderboard != null)
		{
			LeaderboardDataArrived(CurrentEventLeaderboard);
		}
		else if (GameStateManager.LocalPlay)
		{
			// In local play null is passed, which makes the leaderboard list show dummy entries.
			LeaderboardDataArrived(null);
		}
		else
		{
			ServerCommunicator.Instance.RequestGetEventLeaderboard();
		}
	}

	public static void LeaderboardDataArrived(GetLeaderboardResponseData data)
	{
		// Null is cached as well, so after a null reply the next request asks again instead of
		// reusing data.
		CurrentEventLeaderboard = data;

		// send info to UI
		if (UIController.Instance.CityEventsPanel != null)
		{
			UIController.Instance.CityEventsPanel.LeaderboardDataArrived(data);
		}
	}

	public static void RequestRegisterAsParticipant()
	{
		if (GameStateManager.LocalPlay)
		{
			// Local registration succeeds only on the first call. The earlier participation flag
			// becomes IsAlreadyRegistered and success is its opposite, and the flag is set to true
			// before the handler runs.
			RegisterEventParticipantResponseData responseData = new RegisterEventParticipantResponseData();
			responseData.IsAlreadyRegistered = IsParticipatingInEvent;

			IsParticipatingInEvent = true;

			// force registration result in development mode
			EventRegistrationResponseArrived(!responseData.IsAlreadyRegistered, responseData);
		}
		else
		{
			ServerCommunicator.Instance.RequestRegisterEventParticipant();
		}
	}

	public static void EventRegistrationResponseArrived(bool success, RegisterEventParticipantResponseData responseData)
	{
		if (success)
		{
			IsParticipatingInEvent = success;
			LeaderboardDataArrived(responseData.Leaderboard);

			// charge player for event entry
			int cost = EntryFee;
			// The entry fee is charged only on success, and the money change is shown as a
			// negative amount only when Pay reports that it took the money.
			if (PlayerProfile.CurrentPlayer.Pay(cost, Currency.Regular))
			{
				UIController.Instance.PlayerReceivedMoney(-cost);
			}
		}
		else if (responseData != null && responseData.IsAlreadyRegistered)
		{
			// okay he is already registered, do nothing

		}

		// call player registered button to update UI
		UIController.Instance.CityEventsPanel.PlayerRegisteredAsParticipant();
	}

	public static void CurrentEventDataRefreshed(GetCurrentEventResponseData data)
	{
		InitFromServer(data);

		// Clearing the calendar makes ShouldRequestCalendar true again. The events panel may then
		// replace it with an empty calendar when no event is active, so this order has to stay.
		EventCalendar = null;

		// send info to UI
		UIController.Instance.CityEventsPanel.RefreshEventDataArrived();
	}

	public static void EventCalendarDataArrived(GetEventCalendarResponseData data)
	{
		EventCalendar = data;

		// send info to UI
		UIController.Instance.CityEventsPanel.EventCalendarArrived();
	}

	public static bool ShouldRequestCalendar()
	{
		// True until some calendar has been stored, whether from the server, dummy data or the
		// panel's empty placeholder.
		return EventCalendar == null;
	}
}
