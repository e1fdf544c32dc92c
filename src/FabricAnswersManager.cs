/*
 * Static wrappers turn game events into Answers calls for purchases, sign-ups, logins and tutorial
 * start and finish. Every wrapper except LogCustomEvent first calls ShouldSendEvent and returns
 * quietly when it is false. Purchase events also read the name and friendly id from
 * PlayerProfile.CurrentPlayer.
 */
using System.Collections.Generic;
using UnityEngine;
using Fabric.Answers;

public class FabricAnswersManager
{
    const string TutorialStartedEventName = "Tutorial_started";
    const string TutorialFinishedEventName = "Tutorial_finished";
    public const string RVWatchedEventName = "Video watched";

    public static bool ShouldSendEvent()
    {
        // Both flags must be false to send; for example, IsDebug false with IsTesting true gives
        // false.
        return (!HossimSettings.IsDebug && !HossimSettings.IsTesting);
    }

    public static void LogPurchaseEvent(float price, string name, string currencyCode, bool success)
    {
        if (!ShouldSendEvent())
            return;

        // Answers.LogPurchase receives the price as a decimal; for example, 0.99f becomes 0.99m.
        decimal priceDecimal = (decimal)price;

        Dictionary<string, object> attributes = new Dictionary<string, object>
        {
            { "player_name", PlayerProfile.CurrentPlayer.Name },
            { "player_id", PlayerProfile.CurrentPlayer.FriendlyId }
        };

        // Item type and item id go as null, so only price, currency, success, item name and player
        // attributes are reported.
        Answers.LogPurchase(priceDecimal, currencyCode, success, name, null, null, attributes);
    }

    public static void LogRegistrationEvent()
    {
        if (!ShouldSendEvent())
            return;

        string deviceId = ServerSettings.GetDeviceId();
        Dictionary<string, object> attributes = new Dictionary<string, object>();
        attributes.Add("id", deviceId);
        Answers.LogSignUp(null, true, attributes);
    }

    public static void LogLoginEvent()
    {
        if (!ShouldSendEvent())
            return;

        Answers.LogLogin(null, true, null);
    }

    /// <summary>
    /// This method has no ShouldSendEvent guard, so the call reaches Answers in every build;
    /// attributes is null when omitted.
    /// </summary>
    public static void LogCustomEvent(string eventName, Dictionary<string, object> attributes = null)
    {
        Answers.LogCustom(eventName, attributes);
    }

    public static void LogTutorialFinishedEvent(int tutorialId)
    {
        if (!ShouldSendEvent())
            return;

        // Started and finished events both carry the tutorial number under the same "id" key.
        Dictionary<string, object> attributes = new Dictionary<string, object>()
        {
            { "id", tutorialId }
        };

        Answers.LogCustom(TutorialFinishedEventName, attributes);
    }

    public static void LogTutorialStartedEvent(int tutorialId)
    {
        if (!ShouldSendEvent())
            return;

        Dictionary<string, object> attributes = new Dictionary<string, object>()
        {
            { "id", tutorialId }
        };

        Answers.LogCustom(TutorialStartedEventName, attributes);
    }
}
