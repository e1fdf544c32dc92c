/*
 * Static wrapper around the Crashlytics SDK. It sets the user identifier, falling back to a device
 * id until a real player id arrives, and attaches player stats as key-value pairs before each
 * recorded custom exception. The constants give the exception names and context key names that
 * callers use. Most SDK calls are skipped when the settings report a testing build.
 */
using Fabric.Crashlytics;
using Newtonsoft.Json;
using UnityEngine;

public class CrashManager {
    public const string InvalidPurchaseExc = "InvalidPurchase";
    public const string BadAnimationStateExc = "BadAnimationState";
    public const string StaffRestExc = "StaffRest";
    public const string FirstTutorialExc = "FirstTutorial";
    public const string SecondTutorialExc = "SecondTutorial";
    public const string HandymanTutorialExc = "HandymanTutorial";
    public const string GiveCuresTutorialExc = "GiveCuresTutorialExc";
    public const string ManualCureTutorialExc = "ManualCuretutorial";
    public const string VipTutorialExc = "VipTutorial";
    public const string PublishFbScoreExc = "PublishFbScore";
    public const string BlockedPropExc = "BlockedProp";
    public const string AnalyticsLifetimeStatsExc = "LifetimeStats";
    public const string HospitalLoadingExc = "HospitalLoading";
    public const string HospitalSavingExc = "HospitalSaving";
    public const string AppExc = "Application";
    public const string NetworkExc = "Network";

    public const string SocketOpenedKey = "server_socket_open";
    public const string HospitalRetrievedKey = "hospital_retrieved";
    public const string GameSceneLoadingKey = "game_scene_loading";
    public const string LoginSceneTime = "login_scene_time_spent";
    public const string CurrentCommMethod = "server_comm_method";
    public const string IsReturningUser = "is_returning";
    /// <summary>
    /// Once SetPlayerId has run, later device-id calls are ignored, so a real player id is not
    /// overwritten by the fallback.
    /// </summary>
    private static bool playerIdSet;

    public static void SetDefaultDeviceId(string deviceId) {
        if (playerIdSet) {
            return;
        }
        SetCrashlyticsPlayerId(deviceId);
    }

    /// <summary>
    /// The flag is set even in testing builds, so the device-id fallback is blocked there as well.
    /// </summary>
    public static void SetPlayerId(string playerId) {
        playerIdSet = true;
        if (!HossimSettings.IsTesting) {
            SetCrashlyticsPlayerId(playerId);
        }
    }

    /// <summary>
    /// Every user-identifier write passes through here and is skipped in testing builds.
    /// </summary>
    private static void SetCrashlyticsPlayerId(string playerId) {
        if (HossimSettings.IsTesting) {
            return;
        }       
        Crashlytics.SetUserIdentifier(playerId);    
    }

    /// <summary>
    /// Keys are set first so the report carries the player's current state, and the stack trace is
    /// captured at this call site.
    /// </summary>
    public static void LogException(string excName, string reason) {
        SetCrashlyticKeys();

        string stackTrace = StackTraceUtility.ExtractStackTrace();
        Crashlytics.RecordCustomException(excName, reason, stackTrace);
    }

    private static void SetCrashlyticKeys() {
        // Player stats are attached only when a current player exists; the loading-success key is
        // always set.
        if (PlayerProfile.CurrentPlayer != null) {
            Crashlytics.SetKeyValue("user_level", PlayerProfile.CurrentPlayer.Level.ToString());
            Crashlytics.SetKeyValue("experience", PlayerProfile.CurrentPlayer.Experience.ToString());
            Crashlytics.SetKeyValue("reputation", PlayerProfile.CurrentPlayer.Reputation.ToString());
            Crashlytics.SetKeyValue("money", PlayerProfile.CurrentPlayer.Money.ToString());
            Crashlytics.SetKeyValue("premium_money", PlayerProfile.CurrentPlayer.PremiumMoney.ToString());
        }
        Crashlytics.SetKeyValue("lca_initialized", PlayerPrefsManager.IsLCALoadingSuccessful().ToString());
    }

    /// <summary>
    /// Writing null for each key clears the loading and connection context keys.
    /// </summary>
    public static void ClearCrashlyticsKeys() {
        Crashlytics.SetKeyValue(GameSceneLoadingKey, null);
        Crashlytics.SetKeyValue(HospitalRetrievedKey, null);
        Crashlytics.SetKeyValue(SocketOpenedKey, null);
        Crashlytics.SetKeyValue(LoginSceneTime, null);
        Crashlytics.SetKeyValue(CurrentCommMethod, null);
    }

    public static void SetCrashlyticsKey(string key, string value) {
        Crashlytics.SetKeyValue(key, value);
    }

    /// <summary>
    /// Log lines are dropped in testing builds.
    /// </summary>
    public static void LogCrashlytics(string message) {
        if (!HossimSettings.IsTesting) {
            Crashlytics.Log(message);
        }
    }

}
