/*
 * Static helper that times play sessions and load screens, keeps lifetime counters and passes game
 * events to AppsFlyer, Unity Analytics and SendAlleTroAnalytics. After a save loads, Init or
 * InitLifetimeStats provides the shared LifetimeStats container. The purchase, reset, daily-login
 * and quest methods update that container before they build their events. UpdateStep feeds frame
 * deltas into a smoothed frame time, which tutorial events report as frame rate.
 * CheckPlayTimeEvents compares the clock with TimeAtGameStart and fires the 30- and 60-minute
 * events once each, until InitLoginState clears the flags.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;
using System;
using AlleTro.Analytics;
using Soomla.Traceback;

/// <summary>
/// Doubles as a TrackAnalyticsEvents wrapper (for all analytics types).
/// </summary>
public class AnalyticsManager
{
	/// <summary>
	/// One-shot guard for the 30-minute event; set in CheckPlayTimeEvents and cleared only by
	/// InitLoginState.
	/// </summary>
	private static bool Gameplay30MinEventSent = false;
	/// <summary>
	/// Same one-shot guard for the 60-minute event.
	/// </summary>
	private static bool Gameplay60MinEventSent = false;
	/// <summary>
	/// The default DateTime value means "not started yet", and CheckPlayTimeEvents starts the timer
	/// lazily when it sees it.
	/// </summary>
	public static DateTime TimeAtGameStart = new DateTime();
	/// <summary>
	/// Smoothed seconds per frame, updated by UpdateFps; while it is still 0, GetLastFps returns
	/// positive infinity.
	/// </summary>
	public static float LastFpsTime = 0f;

	// Event names. Check with analytics team before adding new events.
	public const string SentForSpecialPatientEvent = "SendForSpecialPatient";
	public const string SentForVipPatientEvent = "SendForVipPatient";
	public const string PatientGivenCuresEvent = "PatientGivenCures";
	public const string RecipeResearchFinishedEvent = "RecipeResearchFinished";
	public const string GlobalBoosterTimedStartedEvent = "GlobalBoosterTimedStarted";
	public const string GlobalBoosterInstantUsedEvent = "GlobalBoosterInstantUsed";
	public const string VipGivenInstantBoosterEvent = "VipGivenInstantBooster";
	public const string InstantRoomConstructionEvent = "D_InstantRoomConstruction";
	public const string InstantRoomUpgradeEvent = "D_InstantRoomUpgrade";
	public const string InstantPatientTreatmentEvent = "D_InstantPatientTreatment";
	public const string InstantSpecialPatientTreatmentEvent = "D_InstantSpecialPatientTreatment";
	public const string MissingResourcesFinishEvent = "D_MissingResourcesFinish";
	public const string AmbulanceSlotUnlockedEvent = "D_AmbulanceSlotUnlocked";
	public const string InstantWarehouseItemEvent = "D_InstantWarehouseItemFinish";
	public const string InstantCraftingInstantItemEvent = "D_InstantCraftingInstantItemFinish";
	public const string InstantCraftingTimedItemEvent = "D_InstantCraftingTimedItemFinish";
	public const string InstantResearchStepEvent = "D_InstantResearchStepFinish";
	public const string InstantResearchBarRefillEvent = "D_InstantResearchBarRefill";
	public const string WarehouseStorageSlotUnlockedEvent = "D_WarehouseStorageSlotUnlocked";
	public const string WarehouseProductionSlotUnlockedEvent = "D_WarehouseProductionSlotUnlocked";
	public const string CraftingTimedProductionSlotUnlockedEvent = "D_CraftingTimedProductionSlotUnlocked";
	public const string CraftingInstantProductionSlotUnlockedEvent = "D_CraftingInstantProductionSlotUnlocked";
	public const string BoosterGlobalUseSlotUnlockedEvent = "D_BoosterGlobalUseSlotUnlocked";
	public const string CoinsPurchasedEvent = "D_CoinsPurchased";
	public const string InstantStaffRestEvent = "D_InstantStaffRest";
	public const string InstantAmbulanceFetchEvent = "D_InstantAmbulanceFetch";
	public const string InstantHelicopterFetchEvent = "D_InstantHelicopterFetch";
	public const string ManualCureAdviceEvent = "D_ManualCureAdvice";
	public const string PersonalSalePurchasedEvent = "personal_sale_purchase";

	//Events necessary for appsflyer
	public const string AppsFlyerOpenEvent = "af_open";
	public const string AppsFlyerTutorialStartEvent = "af_tutorial_start";
	public const string AppsFlyerTutorialCompletedEvent = "af_tutorial_complete";
	public const string AppsFlyerTutorialHalfEvent = "af_tutorial_half";
	public const string AppsFlyerPostTutorialEvent = "af_post_tutorial";
	public const string AppsFlyerPurchaseEvent = "af_purchase";
	public const string AppsFlyerGameplay30Event = "af_gameplay_30";
	public const string AppsFlyerGameplay60Event = "af_gameplay_60";
	public const string AppsFlyerUninstallEvent = "af_uninstall";
	public const string AppsFlyerRvEvent = "af_rewarded";

	public static HospitalAnalyticsContainer LifetimeStats;

	#region AnalyticsSpecialVariables
	// Special event variables
	public const string GameLoadInitial = "StartGame";
	public const string GameLoadVisit = "OtherHospitalVisit";
	public const string GameLoadReturn = "ReturnToOwnHospital";
	public const string RewardedVideoWatched = "RewardedVideoWatched";
	public const string PlayerGroup = "PlayerGroup";
	public const string IAPurchase = "IAPurchase";

	public const string AlleTroTutorialCategoryName = "Tutorial";

	/// <summary>
	/// The tries count is boxed as an int under a single key.
	/// </summary>
	public static Dictionary<string, object> CreateRecipeResearchDictionary(int tries)
	{
		return new Dictionary<string, object>()
		{ {"recipe_research_success_number_of_tries", tries} };
	}

	public static Dictionary<string, object> CreateGlobalBoosterUsedDictionary(string boosterName)
	{
		return new Dictionary<string, object>()
		{ {"global_booster_name", boosterName} };
	}

	public static string GetTutorialStartedEvent(int tutorialId)
	{
		// Builds the name by concatenation, so tutorialId 3 gives "Tutorial3_Started".
		return AlleTroTutorialCategoryName + tutorialId + "_Started";
	}

	public static string GetTutorialFinishedEvent(int tutorialId)
	{
		return AlleTroTutorialCategoryName + tutorialId + "_Finished";
	}

	/// <summary>
	/// Uses the enum's numeric value, so a gift type whose value is 2 gives "Gift_2_Purchased".
	/// </summary>
	public static string GetGiftBoxPurchasedEvent(GiftBoxType giftType)
	{
		return string.Format("Gift_{0}_Purchased", (int)giftType);
	}

	public static string GetLevelupRatingEvent()
	{
		return "CureRateAtLevel";
	}

	/// <summary>
	/// The level is part of the key, so level 5 with rate 0.8 gives {"cure_rate_at_lvl5": 0.8}.
	/// </summary>
	public static Dictionary<string, object> CreateCureRateReportDictionary(int level, float cureRate)
	{
		return new Dictionary<string, object>()
		{ {"cure_rate_at_lvl" + level, cureRate} };
	}

	/// <summary>
	/// A single instance reused by every SendAlleTroTutorialEvent call, which clears and refills
	/// it, so it only ever holds the latest tutorial's values.
	/// </summary>
	private static Dictionary<string, string> tutorialEventArgs = new Dictionary<string, string>();

	#endregion

	#region AnalyticsDictionaryGenerators
	/// <summary>
	/// Creates a dictionary containing the cost of the item.
	/// </summary>
	public static Dictionary<string, object> DiamondCostDictionary(int cost)
	{
		// The "dcost" key is the one SendOnlineAnalytics looks for; it must stay a boxed int or
		// that method drops the event.
		return new Dictionary<string, object>() { { "dcost", cost } };
	}

	/// <summary>
	/// Creates a dictionary containing the cost of the item and the number of blueprints.
	/// </summary>
	public static Dictionary<string, object> DiamondCostAndBlueprintCountDictionary(int cost, int items, int upgradeType)
	{
		// Carries the same "dcost" int as DiamondCostDictionary, so the same filtering in
		// SendOnlineAnalytics applies.
		return new Dictionary<string, object>() { { "dcost", cost }, { "blueprints_bought", items }, {"upgrade_type", upgradeType} };
	}

	/// <summary>
	/// Creates a dictionary containing the name of the item with the cost of the item.
	/// </summary>
	public static Dictionary<string, object> DiamondCostAndItemNameDictionary(int cost, string item)
	{
		return new Dictionary<string, object>() { { "dcost", cost }, { "item_instant_finished", item } };
	}

	/// <summary>
	/// Creates a dictionary containing the slot index of the production slot in a room and the cost of the unlock.
	/// </summary>
	public static Dictionary<string, object> DiamondCostAndSlotIndexDictionary(int cost, int slotIndex)
	{
		return new Dictionary<string, object>() { { "dcost", cost }, { "unlocked_slot_index", slotIndex } };
	}
	#endregion

	#region DeviceLifecycle
	public static void Clear()
	{
	}

	public static void InitLoginState()
	{
		// Clearing both flags lets the 30- and 60-minute events fire again in the next login
		// session.
		Gameplay30MinEventSent = false;
		Gameplay60MinEventSent = false;
	}

	/// <summary>
	/// Init function called after a save has been successfully loaded.
	/// </summary>
	public static void Init()
	{
		// Only creates an empty container when none exists, so stats already set by
		// InitLifetimeStats are kept.
		if (LifetimeStats == null)
		{
			LifetimeStats = new HospitalAnalyticsContainer();
		}
	}

	/// <summary>
	/// Called when the AnalyticsManager is loaded.
	/// </summary>
	public static void InitStartTime()
	{
		TimeAtGameStart = TimeManager.Now;
	}

	/// <summary>
	/// Called when a save has been loaded.
	/// </summary>
	/// <param name="lifetimeStats"></param>
	public static void InitLifetimeStats(HospitalAnalyticsContainer lifetimeStats)
	{
		// A null argument is ignored and the current LifetimeStats stays in place.
		if (lifetimeStats != null)
		{
			LifetimeStats = lifetimeStats;
		}
	}
	#endregion

	#region AnalyticsSpecificScripts

	/// <summary>
	/// This is the main update function for the Analytics Manager and contains all the logic required to update 
	/// anything other classes would need to know about from the analytics process.
	/// </summary>
	public static void UpdateStep(float timeDelta)
	{
		// FPS smoothing is the only work done per step.
		UpdateFps(timeDelta);
	}

	private static void UpdateFps(float timeDelta)
	{
		// Exponential moving average with weight 0.1: starting at 0 with 0.02 s frames gives
		// 0.002, then 0.0038, and it slowly approaches 0.02 (50 fps).
		LastFpsTime += ((timeDelta - LastFpsTime) * 0.1f);
	}

	public static float GetLastFps()
	{
		// Translate to Frames.
		return 1f / LastFpsTime;
	}

	#endregion

	#region PlaytimeEvents

	/// <summary>
	/// Sends events depending on play time (30min and 1hr).
	/// </summary>
	public static void CheckPlayTimeEvents()
	{
		// If the start time was never set, the timer starts now, so the first call measures about
		// zero minutes.
		if (TimeAtGameStart == new DateTime())
		{
			InitStartTime();
		}

		// Can be called as soon as the AnalyticsManager has been initialized.
		var now = TimeManager.Now;
		var totalGameplay = now.Subtract(TimeAtGameStart);
		// The test is strictly greater than 30 minutes, and the flag keeps it to one send per
		// login session.
		if (totalGameplay.TotalMinutes > 30 && !Gameplay30MinEventSent)
		{
			SendAppsFlyerAnalytics(AnalyticsManager.AppsFlyerGameplay30Event);
			SendFacebookAnalytics(AnalyticsManager.AppsFlyerGameplay30Event);
			Gameplay30MinEventSent = true;
		}

		// Checked on its own, so a first call at 61 minutes sends both the 30- and the 60-minute
		// events.
		if (totalGameplay.TotalMinutes > 60 && !Gameplay60MinEventSent)
		{
			SendAppsFlyerAnalytics(AnalyticsManager.AppsFlyerGameplay60Event);
			SendFacebookAnalytics(AnalyticsManager.AppsFlyerGameplay60Event);
			// Added for telemetry collection.
			SoomlaTraceback.AddTags(new List<string>{"gameplay_1h"});
			Gameplay60MinEventSent = true;
		}
	}

	#endregion

	#region BackendAnalytics

	/// <summary>
	/// TimeAtGameLoad and CurrentLoadType are shared between the start and finish calls, so
	/// HospitalLoadingFinished relies on HospitalLoadingStarted having run for the same load.
	/// </summary>
	private static DateTime TimeAtGameLoad;
	private static string CurrentLoadType;

	public static void HospitalLoadingStarted(string loadingType)
	{
		TimeAtGameLoad = TimeManager.Now;
		CurrentLoadType = loadingType;

		// Start events always report duration 0.
		SendGameLoadingEvent(true, CurrentLoadType, 0);
	}

	public static void HospitalLoadingFinished()
	{
		var timeLoaded = TimeManager.Now;
		TimeSpan loadDelta = timeLoaded.Subtract(TimeAtGameLoad);
		// The duration comes from the span since HospitalLoadingStarted, and the event reuses the
		// load type stored there.
		SendGameLoadingEvent(false, CurrentLoadType, (int)loadDelta.TotalSeconds);
	}

	public static void SendAppsFlyerAnalytics(string eventName, Dictionary<string, string> richEventData = null)
	{
		// A null argument is replaced with an empty dictionary, so trackRichEvent always receives
		// one.
		if(richEventData == null)
		{
			richEventData = new Dictionary<string, string>();
		}

		AppsFlyer.trackRichEvent(eventName, richEventData);
	}

	public static void SendFacebookAnalytics(string eventName, Dictionary<string, object> eventData = null)
	{
	}

	/// <summary>
	/// eventData must not be null, because ContainsKey is called on it before anything else.
	/// </summary>
	public static void SendOnlineAnalytics(string eventName, Dictionary<string, object> eventData)
	{
		// Unity require diamond cost per values to be greater than 0
		if (eventData.ContainsKey("dcost"))
		{
			// All Dictionary<string, object> types must be casted when unboxed in case it's boxed as an object type.
			int dcost = -1;

			try
			{
				// This unboxing needs a boxed int: a long or float throws InvalidCastException,
				// dcost stays -1 and the event is dropped.
				dcost = (int)eventData["dcost"];
			}
			catch(InvalidCastException)
			{
			}

			// Unity Analytics doesn't allow event parameters to be 0.
			// Ensure no events getting sent to online analytics don't have this issue.
			if (dcost < 1)
			{
				return;
			}
		}

		// Outside the editor events go out unless IsDebug is set; inside the editor they go out
		// only when IsTesting is set and IsDebug is not.
		if (!Application.isEditor || HossimSettings.IsTesting)
		{
			if (!HossimSettings.IsDebug)
			{
				Analytics.CustomEvent(eventName, eventData);
			}
		}
	}

	/// <summary>
	/// Sends with no cost filtering and no editor, test or debug checks.
	/// </summary>
	public static void SendUnityAnalytics(string eventName, Dictionary<string, object> eventData)
	{
		Analytics.CustomEvent(eventName, eventData);
	}

	private static void SendGameLoadingEvent(bool start, string loadLabel, int duration)
	{
		// Load events are skipped in the editor and in test runs.
		if (!ShouldSendAlleTroEvent())
			return;

		var action = start ? "start" : "end";

		var eventArgs = new Dictionary<string, string>
		{
			{ "duration", duration.ToString() }
		};

		SendAlleTroAnalytics("LoadScreen", action, loadLabel, eventArgs);
	}

	public static void SendAlleTroTutorialEvent(string action, string label, string tutorialId)
	{
		// Also skipped after any hospital reset, so tutorials played again after a reset are not
		// reported.
		if (!ShouldLogTutorialEvent())
			return;

		var fps = GetLastFps();

		tutorialEventArgs.Clear();
		tutorialEventArgs["tutorial"] = tutorialId;
		// Values are strings; frame rate is the smoothed GetLastFps value.
		tutorialEventArgs["frame_rate"] = fps.ToString();

		SendAlleTroAnalytics(AlleTroTutorialCategoryName, action, label, tutorialEventArgs);
	}

	public static void SendAlleTroBalanceChangeEvent(Dictionary<string, Dictionary<string, string>> eventArgs)
	{
		if (!ShouldSendAlleTroEvent())
			return;

		if (eventArgs == null)
			return;

		// There should only be one value. This is a patch to retain the "original" design.
		foreach (var kvp in eventArgs)
		{
			var subDict = kvp.Value;
			SendAlleTroAnalytics("Balance", "Spent", subDict["subcategory"], subDict);
		}
	}

	public static void SendAlleTroPurchaseEvent(string packageName, string bundleId, string priceValue, string validationResponseCode,
		bool isPackageOnSale)
	{
		if (!ShouldSendAlleTroEvent())
			return;

		// The validation result is derived before the stats check, but it is counted only when
		// LifetimeStats exists.
		var validationResult = EventDefinitions.GetValidationResult(validationResponseCode);
		if (LifetimeStats == null)
		{
			CrashManager.LogException("LifetimeStats", "Lifetime stats not present in Analytics manager!");
			return;
		}

		var source = isPackageOnSale ? "ShopOffer" : "Shop";

		// Incrementing before reading the counters means this purchase is included in the totals
		// being sent.
		LifetimeStats.IncrementPurchaseCount(validationResult);
		var counters = LifetimeStats.GetPurchaseValidationCounts();

		var eventArgs = new Dictionary<string, string>
		{
			{ "item", bundleId },
			{ "price", priceValue },
			{ "status", validationResult.ToString() },
			{ "placement", source}
		};

		// Counters are numbered from one, so an array of three gives counter1, counter2 and
		// counter3.
		for (int i = 0; i < counters.Length; i++)
		{
			var key = "counter" + (i + 1).ToString();
			var value = counters[i].ToString();
			eventArgs[key] = value;
		}

		SendAlleTroAnalytics("Purchase", string.Empty, packageName, eventArgs);
	}

	public static void SendAlleTroPlayerLevelUpEvent(int playerLevel)
	{
		if (!ShouldSendAlleTroEvent())
			return;

		var eventArgs = new Dictionary<string, string> {
			{ "counter1", playerLevel.ToString() }
		};

		SendAlleTroAnalytics("Level", string.Empty, string.Empty, eventArgs);
	}

	/// <summary>
	/// Sends analytics regarding ad completion. Ad providers do not give data for if an ad provider has an error while providing
	/// an ad, thus sending an analytics event about RV request sent isn't important as it does not
	/// provide any important insight.
	/// </summary>
	/// <param name="adPlacement"></param>
	/// <param name="adSubType"></param>
	/// <param name="rewardLabel"></param>
	public static void SendAlleTroRVEvent(string adPlacement, string adSubType, string rewardLabel, string rewardQuantity)
	{
		if (!ShouldSendAlleTroEvent())
			return;

		var eventArgs = new Dictionary<string, string> {
			{ "placement", adPlacement },
			{ "type", adSubType },
			{ "quantity", rewardQuantity },
			{ "item", "Reward video" }
		};

		SendAlleTroAnalytics("Ads", string.Empty, rewardLabel, eventArgs);
	}

	public static bool ShouldSendAlleTroEvent()
	{
		// Both conditions must hold: not a test run and not the editor.
		return !HossimSettings.IsTesting && !Application.isEditor;
	}

	public static void SendAlleTroAnalytics(string placement, string item, string label, Dictionary<string, string> eventArgs)
	{
	}

	public static bool ShouldLogTutorialEvent()
	{
		// A missing LifetimeStats counts as "never reset".
		return ShouldSendAlleTroEvent() &&
			(LifetimeStats == null || LifetimeStats.HospitalResetCount == 0);
	}

	/// <summary>
	/// Called whenever a player reset event occurs. 
	/// </summary>
	public static void HospitalReset()
	{
		if (!ShouldSendAlleTroEvent())
			return;

		if (LifetimeStats != null)
		{
			// The reset is counted before the event is built, so tutorial logging is off from now
			// on; in the editor or in test runs the early return means nothing is counted.
			LifetimeStats.HospitalResetCount++;
		}

		// PlayerProfile.CurrentPlayer must be set, since level, money and premium money are read
		// from it.
		var eventArgs = new Dictionary<string, string> {
			{ "counter1", PlayerProfile.CurrentPlayer.Level.ToString()},
			{ "counter2", PlayerProfile.CurrentPlayer.Money.ToString()},
			{ "counter3", PlayerProfile.CurrentPlayer.PremiumMoney.ToString()}
		};

		SendAlleTroAnalytics("ResetHospital", string.Empty, string.Empty, eventArgs);
	}

	/// <summary>
	/// Sends an analytics event with details about how many days a player has received their daily reward.
	/// </summary>
	/// <param name="streakLength">Streak length.</param>
	public static void DailyRewardClaimed(int streakLength)
	{
		if (!ShouldSendAlleTroEvent())
			return;

		// Ignore all streak events other than first 7 and those which are a multiple of 7.
		if (streakLength >= 7 && streakLength % 7 != 0)
			return;

        int count = 0;

		if (LifetimeStats != null)
		{
			// The matching streak counter is incremented and read back, so the quantity includes
			// this claim; without stats it is sent as 0.
			LifetimeStats.IncrementDailyLoginStreak(streakLength);
			count = LifetimeStats.DailyLoginStreaks[streakLength];
		}

		var eventArgs = new Dictionary<string, string>
		{
			{ "quantity", count.ToString() }
		};

		SendAlleTroAnalytics("DailyLogin", string.Empty, streakLength.ToString(), eventArgs);
	}

	/// <summary>
	/// Counts each quest completed (primary or secondary) in the lifetime stats.
	/// </summary>
	/// <param name="quest"></param>
	/// <param name="isCompleted"></param>
	public static void QuestCompleted(Quest quest, bool isCompleted)
	{
		if (!ShouldSendAlleTroEvent())
			return;

		// A null quest returns before anything is counted.
		if (quest == null)
			return;

		// Lifetime stats.
		if (LifetimeStats != null)
		{
			LifetimeStats.IncrementQuestCompleted();
		}
	}

	#endregion
}
