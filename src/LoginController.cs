/*
 * Runs the login phase. InitLoginState resets the timeout state, starts services, loads the saved
 * language and then runs the optional Google sign-in, which ends by setting
 * FinishedInitLoginState. While the login UI is trying to connect, UpdateStep must be called
 * repeatedly. Each time the timeout window runs out, it moves to the next server communication
 * method, and once every method has been tried it switches to local play.
 * LoadHospitalFromLoginResponse then chooses between the device save and the server data, and
 * initialises the player, hospital, clock and offline simulation from the chosen source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoginController
{
    /// <summary>
    /// This flag and HospitalRetrieved are reset by InitLoginSceneFlags and written into the crash
    /// report keys on every timeout.
    /// </summary>
    public static bool ServerSocketOpenedAtLeastOnce = false;
    public static bool HospitalRetrieved = false;

    public static bool IsGameLoadInProgress = false;
    public static bool ShouldHandleLoginTimeout = true;

    /// <summary>
    /// This is the length of the timeout window. It is 12 after InitLoginSceneFlags and is raised
    /// to 24 from the third timeout on.
    /// </summary>
    static float connectionTimeoutInterval;
    
    /// <summary>
    /// Holds the real time at which the current timeout window started. InitTimeoutTimer restarts
    /// it after each timeout.
    /// </summary>
    public static float TimeoutTimer { get; private set; }
    /// <summary>
    /// Every branch of the Google sign-in flow sets this flag eventually. The confirm and
    /// auto-login branches set it only inside the sign-in callback, so it may become true some time
    /// after InitLoginState has returned.
    /// </summary>
    public static bool FinishedInitLoginState;
    public static int ConnectionTimeoutCount = 0;

    public static bool ShouldTryToGoToServer() 
	{
		return true; // server login is always needed now due to changing event time
	}

    public static void UpdateStep()
    {
        // Real time since startup is used, so the timeout keeps running even if the game's time
        // scale is paused.
        if (ShouldHandleLoginTimeout && LoginUIController.Instance.AttemptingToConnect)
        {
            float currentTime = Time.realtimeSinceStartup;
            float timeSpent = currentTime - TimeoutTimer;
            // For example, with TimeoutTimer at 100, the time now at 113 and an interval of 12, 13
            // > 12, so ConnectionTimeout(13) runs and the timer restarts.
            if (timeSpent > connectionTimeoutInterval)
            {
                ConnectionTimeout((int)timeSpent);
            }
        }
    }

    private static void ConnectionTimeout(int timeSpent)
    {
        // The counter is zero-based, so one is added to make the logged timeout number one-based.
        CrashManager.LogException("Network", "Login scene timeout #" + (LoginController.ConnectionTimeoutCount + 1));

        // Once no communication methods are left, the local-play flag is committed to prefs before
        // the connection closes. Clearing ShouldHandleLoginTimeout then stops UpdateStep from
        // firing again.
        if (ServerCommunicator.Instance.AreCommMethodsExhausted())
        {
            // gave up on the server: allow playing locally
            PlayerPrefsManager.SetLocalPlayFlag(true);
            PlayerPrefsManager.Commit();

            CrashManager.LogCrashlytics("Connection timeout, and all server comm methods have been exhausted - switching to local play!");
            CrashManager.SetCrashlyticsKey("server_comm_method", "Local");

            ServerCommunicator.Instance.CloseConnection();
            LoginUIController.Instance.PlayLocally();
            ShouldHandleLoginTimeout = false;
        }
        else
        {
            CrashManager.LogCrashlytics(string.Format("Connection timeout #{0}", ConnectionTimeoutCount + 1));

            // Counts 0 and 1 only switch method. From the third timeout (count 2) onward the
            // window doubles to 24 and the failure UI is shown, and because the test is >= 2 this
            // repeats on every later timeout.
            if (ConnectionTimeoutCount >= 2)
            {
                // allow the user to push a button to play locally
                connectionTimeoutInterval = 24;
                LoginUIController.Instance.FailedToConnect();
            }

            // The method switch, the counter increment and the timer restart all happen together,
            // so the next window is measured from now against the new method.
            ServerCommunicator.Instance.NextCommMethod();
            ConnectionTimeoutCount++;

            // restart the timeout counters
            InitTimeoutTimer();

            SetCrashlyticsConnectionKeys(timeSpent);
        }
    }

    public static void SetCrashlyticsConnectionKeys(float timeSpent)
    {
        CrashManager.SetCrashlyticsKey("server_socket_open", LoginController.ServerSocketOpenedAtLeastOnce.ToString());
        CrashManager.SetCrashlyticsKey("hospital_retrieved", LoginController.HospitalRetrieved.ToString());
        CrashManager.SetCrashlyticsKey("game_scene_loading", LoginController.IsGameLoadInProgress.ToString());
        CrashManager.SetCrashlyticsKey("login_scene_time_spent", timeSpent.ToString());
        CrashManager.SetCrashlyticsKey("server_comm_method", ServerCommunicator.Instance.GetCurrentCommString());
    }
	
	/// <summary>
	/// Order matters here. The flags and timer are reset first so the timeout window starts fresh,
	/// and the saved language is loaded before InitGoogleLogin, because that method calls GetText
	/// for its dialog.
	/// </summary>
	public static void InitLoginState()
	{
        CrashManager.LogCrashlytics("Initializing login state flags");
        InitLoginSceneFlags();

        CrashManager.LogCrashlytics("Initializing login state. Time since start: " + LoginController.TimeoutTimer);
        // Resetting to the default method means timeout cycling starts again from the first method
        // on each new login.
        ServerCommunicator.Instance.SetDefaultCommMethod();
        GameStateManager.ResetGameFlags();
        // A new login starts without the last session's leagues, event, sale and timed offers.
        LeagueManager.Instance.Clear();
        CityEventManager.Clear();
        PremiumSaleManager.Instance.Clear();
        TimedContentManager.Instance.Clear();

        CrashManager.LogCrashlytics("Initializing Facebook....");
        FacebookManager.InitFacebook();

        CrashManager.LogCrashlytics("Initializing third party apps");
        InitThirdParty();
        CrashManager.SetDefaultDeviceId(ServerSettings.GetDeviceId());

        Application.runInBackground = false;

        if (!Application.isEditor)
        {
            // The frame rate is capped at 30 only on devices; in the editor it is left unchanged.
            Application.targetFrameRate = 30;
        }

        CrashManager.LogCrashlytics("Loading saved language");
        LocalizationManager.LoadSavedLanguage();

        AnalyticsManager.InitLoginState();
		AnalyticsManager.SendAppsFlyerAnalytics ("af_open");

        InitGoogleLogin();

        CrashManager.LogCrashlytics("Login state initialized");
	}

    private static void InitGoogleLogin()
    {
        CrashManager.LogCrashlytics("Initializing google login....");
        string logStr = string.Format("GOOGLE login init: Is signed in: {0}. Login enabled: {1}", PlayGamesManager.IsSignedIn(), PlayGamesManager.IsPlayGamesEnabled());
        CrashManager.LogCrashlytics(logStr);
        // In the editor, when already signed in, or when Play Games is disabled, sign-in is
        // skipped and login is marked finished straight away.
        if (Application.isEditor || PlayGamesManager.IsSignedIn() || !PlayGamesManager.IsPlayGamesEnabled())
        {
            CrashManager.LogCrashlytics("Skipping google login!");
            FinishedInitLoginState = true;
        }
        else
        {
            int timesShown = PlayerPrefsManager.GetTimesGoogleLoginShown();
            bool wasAlreadyLoggedIn = PlayerPrefsManager.GetWasLoggedInToGoogle();

            // The shown-count only grows when a sign-in fails. Count 0 gives an automatic sign-in.
            // Count 1 with no earlier sign-in shows the dialog. Count 2 or more with no earlier
            // sign-in does nothing and finishes. Any count with an earlier sign-in gives an
            // automatic sign-in.
            bool showLoginDialog = timesShown == 1 && !wasAlreadyLoggedIn;
            bool autoLogin = timesShown < 2 || wasAlreadyLoggedIn;

            if (showLoginDialog)
            {
                CrashManager.LogCrashlytics("Showing login to google dialog");

                // request access to google login from the user once in a while
                Action confirmCallback = delegate ()
                {
                    CrashManager.LogCrashlytics("Confirmed google login!");
                    GenericAdvisorDialog.Instance.ToggleVisibility(false);
                    TryLoginToGoogle();
                };

                // cancel allow google login to false => the game will continue to start even when the user refused
                Action cancelCallback = delegate ()
                {
                    CrashManager.LogCrashlytics("Hiding google login!");
                    FinishedInitLoginState = true;
                };

                string showText = LocalizationManager.GetText("INFOMESSAGES_INFO_LINKING_GOOGLE_TEXT");
                GenericAdvisorDialog.Instance.ShowDialog(showText, LocalizationManager.GetText("CONFIRMATION_OK"), confirmCallback, DialogContentType.SIMPLE_TEXT_AND_BUTTON, cancelCallback, true);
            }
            else if (autoLogin)
            {
                CrashManager.LogCrashlytics("Attempting auto login to google");
                TryLoginToGoogle();
            }
            else
            {
                FinishedInitLoginState = true;
            }
        }
    }

    private static void TryLoginToGoogle()
    {
        // The callback marks login finished whether or not sign-in worked. Only a failure
        // increments the shown-count that drives the next launch's choice.
        PlayGamesManager.SignIn(delegate ()
        {
            CrashManager.LogCrashlytics("Google login done!");
            FinishedInitLoginState = true;
            if (!PlayGamesManager.IsSignedIn())
            {
                // in case login to google failed increase counter of times failed
                int prevTimesGoogleLoginShown = PlayerPrefsManager.GetTimesGoogleLoginShown();
                PlayerPrefsManager.SetTimesGoogleLoginShown(prevTimesGoogleLoginShown + 1);
            }
        });
    }

    private static void InitLoginSceneFlags()
    {
        IsGameLoadInProgress = false;
        ServerSocketOpenedAtLeastOnce = false;
        // This is the starting timeout window in real seconds, which the third timeout raises to
        // 24.
        connectionTimeoutInterval = 12;

        ShouldHandleLoginTimeout = true;
        ConnectionTimeoutCount = 0;
        HospitalRetrieved = false;

        InitTimeoutTimer();
    }

    public static void InitTimeoutTimer()
    {
        TimeoutTimer = Time.realtimeSinceStartup;
    }
	
	/// <summary>
	/// serverData may be null. In that case the device save is used, no gifts, leagues or event are
	/// loaded, and the clock starts from 0. Gifts, leagues and the event come from the server
	/// whenever it answered, even when the device save wins.
	/// </summary>
	public static void LoadHospitalFromLoginResponse(LoginResponseData serverData, bool loadPlayer)
	{
        CrashManager.LogCrashlytics("Login response data arrived, loading data from response...");
		HospitalRetrieved = true;
		
		HospitalContainer hospital = null;
		HospitalAnalyticsContainer stats = null;
		PlayerContainer player = null;
        long serverUtc = 0;
		float timeSpentAway = 0;
		
		bool usingLocalSave = ShouldUseLocalSave(serverData);

        // Use local and server data depending on who won the sync battle
        if (usingLocalSave)
        {
            CrashManager.LogCrashlytics("Using local save!");
            hospital = GetLocalSavedHospital();
            player = GetLocalSavedPlayer();
            stats = GetLocalSavedLifetimeStats();

			if(serverData != null) 
			{
				timeSpentAway = GetLocalTimeSpentAway (serverData.CurrentUtc);
				serverUtc = serverData.CurrentUtc;
			}
			else 
			{
				timeSpentAway = GetLocalTimeSpentAway (0);
				serverUtc = 0;
			}
        }
        else if (serverData != null)
        {
            CrashManager.LogCrashlytics("Using server save!");
            hospital = serverData.HospitalContainer;
            player = serverData.PlayerContainer;
            stats = serverData.LifetimeStats;
            timeSpentAway = serverData.TimeSpentAway;
            serverUtc = serverData.CurrentUtc;
        }

        // Get the saved support requests
        if (serverData != null)
        {
            if (serverData.SupportGifts != null)
            {
                SupportGiftsManager.AddSupportGifts(serverData.SupportGifts);
            }

            // Load leagues and events
            if (serverData.LeaguesData != null)
            {
                LeagueManager.Instance.InitFromServerData(serverData.LeaguesData);
            }

            if (serverData.CurrentEventData != null)
            {
                CityEventManager.InitFromServer(serverData.CurrentEventData);
            }

        }

        // Load Player and Analytics
        if (loadPlayer)
        {
            InitSavedPlayer(player);
            AnalyticsManager.InitLifetimeStats(stats);
            AnalyticsManager.Init();

            // && binds tighter than ||, so local play turns this on even without server data.
            if (serverData != null && serverData.SoomlaEnabled || GameStateManager.LocalPlay)
            {
                InitSoomla(player.PlayerId, player.IsPayer);
            }
            else
            {
                Fabric.Crashlytics.Crashlytics.Log("Skipping Soomla initialization");
            }
        }

        // Init hospital, sim and analytics
        InitSavedHospital(hospital);
        // serverUtc is 0 whenever no server data arrived.
        TimeManager.Init(serverUtc);

        // Init analytics
        if (!SceneController.IsCurrentSceneGame())
        {
            CrashManager.LogCrashlytics("Initializing hospital load LC analytics...");
            AnalyticsManager.InitStartTime();
            AnalyticsManager.HospitalLoadingStarted("StartGame");
        }
		
		// Run local simulation
		HospitalTimeSimulator.SetSecondsToSimulate(timeSpentAway);
	}

    /// <summary>
    /// With no server data, the device save is always used. A missing or checksum-failing device
    /// save always loses. Otherwise the device save wins only if its id matches the server's, the
    /// server hospital is not more advanced, and either local play was on or the device save is
    /// newer.
    /// </summary>
    private static bool ShouldUseLocalSave(LoginResponseData serverData)
    {
        if (serverData == null)
        {
            return true;
        }

        // Verify the local save exists and is not corrupted
        if (!DoesLocalSaveExist() || !VerifyLocalSave())
        {
            return false;
        }

        PlayerContainer localPlayer = LoginController.GetLocalSavedPlayer();
        HospitalContainer localHospital = LoginController.GetLocalSavedHospital();
        
        // Prevent using a local save which is from another device id
        bool idCheck = LoginController.CheckLocalVsServerId(localPlayer, serverData.PlayerContainer);

		// lightly sync between device and server saves
		return idCheck &&
			!HospitalContainer.IsFirstSaveMoreAdvanced (serverData.HospitalContainer, localHospital) &&
			(PlayerPrefsManager.GetLocalPlayFlag() || LoginController.IsLocalSaveNewerThanServer(serverData));
    }

    /// <summary>
    /// Under local play the save is tied to the device id, otherwise to the player id; comparison
    /// is ordinal-exact equality.
    /// </summary>
    private static bool CheckLocalVsServerId(PlayerContainer local, PlayerContainer server)
    {
        if (PlayerPrefsManager.GetLocalPlayFlag())
        {
            return string.Compare(local.DeviceId, server.DeviceId) == 0;
        }
        return string.Compare(local.PlayerId, server.PlayerId) == 0;
    }

    /// <summary>
    /// A larger time away on the server means the device logged out more recently. For example,
    /// with a server UTC of 1000 and a device logout at 900, the device time away is 100; if the
    /// server reports 300, the device save is newer.
    /// </summary>
    private static bool IsLocalSaveNewerThanServer(LoginResponseData serverData)
    {
        long localTimeAway = LoginController.GetLocalTimeSpentAway(serverData.CurrentUtc);
        long serverTimeAway = serverData.TimeSpentAway;
        return serverTimeAway > localTimeAway;
    }

    private static void InitSavedPlayer(PlayerContainer container)
    {
        if (container != null)
        {
            // A player whose experience, money and premium money are all zero is initialised with
            // defaults.
            bool useDefaults = container.Exp == 0 && container.Money == 0 && container.PremiumMoney == 0;
            PlayerProfile.InitPlayerFromServer(container, useDefaults);
        }
    }

    private static void InitSavedHospital(HospitalContainer container)
    {
        if (container != null)
        {
            Hospital.RememberHospitalContainer(container);
        }
    }

    public static PlayerContainer GetLocalSavedPlayer()
    {
        string playerJson = PlayerPrefsManager.GetSavedPlayer();
        return PlayerContainer.LoadPlayerDataFromString(playerJson);
    }

    public static HospitalContainer GetLocalSavedHospital()
    {
        string hospitalJson = PlayerPrefsManager.GetSavedHospital();
        return HospitalContainer.LoadHospitalDataFromString(hospitalJson);
    }

    public static HospitalAnalyticsContainer GetLocalSavedLifetimeStats()
    {
        string statsJson = PlayerPrefsManager.GetSavedLifetimeStats();
        return HospitalAnalyticsContainer.LoadStatsFromString(statsJson);
    }

    /// <summary>
    /// Returns 0 when no logout timestamp is stored. long.Parse throws if the stored text is not a
    /// number.
    /// </summary>
    public static long GetLocalSaveTime()
    {
        string timeTicksString = PlayerPrefsManager.GetLocalLogoutTimestamp();
        if (timeTicksString == null)
        {
            return 0;
        }

        return long.Parse(timeTicksString);
    }

    /// <summary>
    /// The result is in the same unit as the timestamps, and it is negative if the stored logout
    /// time is later than serverUTC.
    /// </summary>
    public static long GetLocalTimeSpentAway(long serverUTC)
    {
        long localSaveTime = GetLocalSaveTime();

        // the difference of the times
        long timeSpentAway = serverUTC - localSaveTime;
        return timeSpentAway;
    }

    public static bool DoesLocalSaveExist()
    {
        PlayerContainer localPlayerContainer = GetLocalSavedPlayer();
        HospitalContainer localHospitalContainer = GetLocalSavedHospital();

        return localPlayerContainer != null && localHospitalContainer != null;
    }

    /// <summary>
    /// Only the player JSON is checked against its stored checksum; the hospital save is not
    /// covered.
    /// </summary>
    public static bool VerifyLocalSave()
    {
        string localPlayerJson = PlayerPrefsManager.GetSavedPlayer();
        string localPlayerChecksum = PlayerPrefsManager.GetSavedPlayerChecksum();

        if (localPlayerJson == null || localPlayerChecksum == null)
        {
            return false;
        }

        string newChecksum = PlayerPrefsManager.CalculatePlayerChecksum(localPlayerJson);
        int compareResult = string.Compare(newChecksum, localPlayerChecksum);

        return compareResult == 0;
    }

    public static void InitThirdParty()
    {
        InitAppsFlyer();
    }

    static bool appsFlyerInitialized = false;

    private static void InitAppsFlyer()
    {
        if (appsFlyerInitialized)
        {
            return;
        }
        // The guard is set before the SDK calls, so repeated InitThirdParty calls set up AppsFlyer
        // only once per run.
        appsFlyerInitialized = true;

        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setAppID("YOUR_APP_ID");
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");

        // The coroutine is queued through the main-thread dispatcher rather than run inline.
        UnityMainThreadDispatcher.Instance().Enqueue(RegisterAppsFlyerIosUninstall());
        AppsFlyer.setIsDebug(HossimSettings.IsDebug);
    }

    private static IEnumerator RegisterAppsFlyerIosUninstall()
    {
        yield break;
    }

    static bool soomlaInitialized = false;
    /// <summary>
    /// Nothing is done in test builds, and later calls do nothing after the first run; paying
    /// players get an extra tag.
    /// </summary>
    private static void InitSoomla(string playerId, bool isPayer)
    {
        if (HossimSettings.IsTesting)
        {
            // Soomla has a limit of 10K events, so skip on testing
            return;
        }

        if (soomlaInitialized)
        {
            return;
        }
        soomlaInitialized = true;

        string soomlaKey = "YOUR_SOOMLA_KEY";
        bool debug = HossimSettings.IsDebug;

        Soomla.Traceback.SoomlaTraceback.Initialize(soomlaKey, playerId);
        Soomla.Traceback.SoomlaTraceback.SetUserConsent(false);

        if (isPayer)
        {
            Soomla.Traceback.SoomlaTraceback.AddTags(new List<string> { "is_payer" });
        }
    }
}
