/*
 * Drives the running hospital: each fixed step advances the game systems, pings the server,
 * autosaves and polls the auto-logout timer. ShouldRunUpdate pauses all of it while time is being
 * simulated or a hospital is loading or saving. Loading is a five-phase coroutine guarded by
 * loadingCoroutine; it clears IsLoadingSavingHospital and then calls FinishHospitalCreation.
 * Visiting another hospital and returning both clear the scene and restart that coroutine.
 * Autosaves build one hospital and player snapshot and write it to PlayerPrefs and/or the server
 * on separate timers, with another timer for city event scores. Focus changes save on leaving; on
 * return they either reload to login or resync time and simulate the time spent away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using Newtonsoft.Json;
using DG.Tweening;

public class GameLoopController : MonoBehaviour
{
    private static GameLoopController instance;

    /// <summary>
    /// Seconds since the last local, server and city event save; each is reset only by the save
    /// that writes its own target.
    /// </summary>
    private float localAutosaveTimer = 0f;
    private float serverAutosaveTimer = 0f;
    private float eventAutosaveTimer = 0.0f;

    /// <summary>
    /// lastPingTime counts seconds since the last successful ping reply and nextPing counts seconds
    /// since the last ping was sent; both stop in local play or while the app is in the background.
    /// </summary>
    private float lastPingTime = 0.0f;
    private float nextPing = 0.0f;

    /// <summary>
    /// Set by CheckConnectionLoss and cleared by a successful ping or a new load; while it is set,
    /// server autosaves are skipped.
    /// </summary>
    public bool ConnectionLost = false;

    /// <summary>
    /// Seconds since the connection was marked lost; at 24 reconnection counts as failed and pings
    /// stop.
    /// </summary>
    private float reconnectionTime = 0.0f;

    /// <summary>
    /// AutoLogoutTime is started at most once per load by a maintenance ping and polled by
    /// CheckAutoLogout; lostFocusLogoutTime starts when the app loses focus and is checked when it
    /// returns.
    /// </summary>
    private TimeObject AutoLogoutTime;
    private TimeObject lostFocusLogoutTime;

    public static GameLoopController Instance
    {
        get
        {
            // Looks the component up in the scene on first use and caches it; the result is null
            // if the scene has none.
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<GameLoopController>();
            }

            return instance;
        }
    }

    #region Update Functions

    // Called once every 0.02 seconds (50 times per second not affected by fps)
    // For independend from fps changes only
    public void FixedUpdate()
    {
        if (!ShouldRunUpdate())
        {
            return;
        }

        #region BUSINESS LOGIC UPDATERS
        // Inside FixedUpdate Unity's Time.deltaTime returns the fixed timestep, so every manager
        // given it advances by fixed time.
        PatientGenerator.Instance.UpdateStep();
        SpecialPatientGenerator.GetGenerator(PatientClass.Special).UpdateStep();
        SpecialPatientGenerator.GetGenerator(PatientClass.Vip).UpdateStep();
        CityPatientGroupManager.Instance.UpdateStep();
        StaffHiringManager.UpdateStep(Time.deltaTime);
        PatientBlockerManager.Instance.UpdateStep(Time.deltaTime);
        PatientCommentManager.Instance.UpdateStep(Time.deltaTime);
        WarehouseDailyStore.Instance.UpdateStep();
        BlueprintStore.Instance.UpdateStep();
        ResearchCraftManager.Instance.UpdateStep();
        HospitalGlobalEffects.Instance.UpdateStep();
        QuestManager.UpdateStep();
        HospitalAlertManager.Instance.UpdateStep(Time.deltaTime);
        CityEventManager.UpdateStep(Time.deltaTime);
        #endregion

        #region SERVER AND AUTOSAVE UPDATERS
        // Ping and connection checks run before the autosaves, so a connection marked lost on this
        // step already suppresses this step's server save.
        ServerPingLoop();
        CheckAutosaves(Time.deltaTime);
        CheckEventAutosave(Time.deltaTime);
        CheckAutoLogout();
        #endregion

        #region MISC
        AnalyticsManager.CheckPlayTimeEvents();
        #endregion
    }

    public void Update()
    {
        if (!ShouldRunUpdate())
        {
            return;
        }

        AnalyticsManager.UpdateStep(Time.deltaTime);
    }

    /// <summary>
    /// Shared gate for both update loops, autosave and focus handling; IsLoadingSavingHospital
    /// stays true from InitHospitalLoading until the end of the loading coroutine.
    /// </summary>
    public static bool ShouldRunUpdate()
    {
        return !GameStateManager.IsSimulatingTime && !GameStateManager.IsLoadingSavingHospital;
    }

    #endregion

    #region Close And Load Scenes

    /// <summary>
    /// Closes the scene and returns to login; callers pass false after a down communication state
    /// or an expired focus-loss timer.
    /// </summary>
    public void CloseHospitalSceneAndReload(bool saveGame = true)
    {
        CloseHospitalScene(saveGame);
        SceneController.LoadLogin();
    }

    private void CloseHospitalScene(bool performSave = true)
    {
        // While a hospital is loading or saving, nothing is saved, disconnected or destroyed.
        if (GameStateManager.IsLoadingSavingHospital)
        {
            return;
        };

        // Any room or prop being placed or moved is reverted to idle before the snapshot is taken.
        if (GameStateManager.Instance.IsMovingGridItem())
        {
            GameController.Instance.RevertToIdle();
            UIController.Instance.UpdateUIState();
        }

        if (performSave)
        {
            // AutoSaveGame still applies its own gate, so nothing is saved while visiting,
            // testing, manually blocked or before a successful load.
            AutoSaveGame();
        }
        if (performSave && ShouldPerformEventAutosave())
        {
            PerformEventAutosave();
        }
        // The connection is closed only for online play, and the hospital data is dropped before
        // the hospital is destroyed.
        if (!GameStateManager.LocalPlay)
        {
            ServerCommunicator.Instance.CloseConnection();
        }
        Hospital.DataContainer = null;
        Hospital.DestroyHospital();
    }

    private void CheckAutoLogout()
    {
        // The timer exists only after a maintenance ping; once it finishes, the scene is saved and
        // closed and login is loaded.
        if (AutoLogoutTime != null && AutoLogoutTime.HasFinished)
        {
            AutoLogoutTime = null;
            CloseHospitalScene();
            SceneController.LoadLogin();
        }
    }

    #endregion

    #region Autosave

    private void CheckAutosaves(float deltaTime)
    {
        // The timers advance even while autosave is disabled, so a save that came due meanwhile
        // fires on the first step it is allowed again.
        localAutosaveTimer += deltaTime;
        serverAutosaveTimer += deltaTime;

        if (!IsAutoSaveEnabled())
        {
            return;
        }

        if (GameStateManager.Instance.IsMovingGridItem())
        {
            return;
        }

        var doServerSave = ShouldPerformServerAutosave();
        var doLocalSave = ShouldPerformLocalAutoSave();

        // A server save also writes the local save and resets both timers. With the 30 and 300
        // second thresholds, every tenth local save comes with a server save; otherwise only the
        // local save runs.
        if (doServerSave)
        {
            AutoSaveGame();
        }
        else if (doLocalSave)
        {
            AutoSaveGame(true, false);
        }
    }

    private bool ShouldPerformLocalAutoSave()
    {
        return localAutosaveTimer >= 30f;
    }

    private bool ShouldPerformServerAutosave()
    {
        return serverAutosaveTimer >= 300f;
    }

    /// <summary>
    /// Every autosave path passes through this. Saving is off in testing, during simulation or
    /// loading, while visiting, before a successful load, and when blocked manually.
    /// </summary>
    private bool IsAutoSaveEnabled()
    {
        return
            !HossimSettings.IsTesting &&
            ShouldRunUpdate() &&
            !GameStateManager.IsVisitingHospital &&
            GameStateManager.HospitalLoadedSuccessfully &&
            !GameStateManager.AutosaveManuallyBlocked;
    }

    /// <summary>
    /// Builds the hospital and player snapshots once and shares them between both targets. Each
    /// target's timer is reset even if that save is then skipped, for example by the local
    /// overwrite check or a lost connection.
    /// </summary>
    public void AutoSaveGame(bool saveLocal = true, bool saveServer = true)
    {
        if (!IsAutoSaveEnabled())
        {
            return;
        }

        HospitalContainer hospital = HospitalContainer.CompleteHospitalToContainer();
        PlayerContainer player = PlayerContainer.PlayerToContainer(true);
        var lifetimeStats = AnalyticsManager.LifetimeStats;

        if (saveLocal)
        {
            SaveLocal(hospital, player, lifetimeStats);
            localAutosaveTimer = 0.0f;
        }
        if (saveServer)
        {
            SaveToServer(hospital, player, lifetimeStats);
            serverAutosaveTimer = 0.0f;
        }
    }

    private void SaveToServer(HospitalContainer hospital, PlayerContainer player, HospitalAnalyticsContainer lifetimeStats)
    {
        if (hospital == null || player == null)
        {
            return;
        }

        // Sent only in online play and only while the connection is not marked lost; the hospital
        // beauty value goes along with the snapshot.
        if (!GameStateManager.LocalPlay && !ConnectionLost)
        {
            var hospitalBeautyValue = AestheticsNeedManager.Instance.HospitalBeautyValue;
            ServerCommunicator.Instance.RequestAutosave(hospital, player, lifetimeStats, hospitalBeautyValue);
        }
    }

    private void SaveLocal(HospitalContainer hospital, PlayerContainer player, HospitalAnalyticsContainer lifetimeStats)
    {
        if (hospital == null || player == null)
        {
            return;
        }

        // Reads the save already on disk to compare against; if the new snapshot looks less
        // advanced, the write is dropped and logged instead.
        HospitalContainer localHospital = LoginController.GetLocalSavedHospital();
        PlayerContainer localPlayer = LoginController.GetLocalSavedPlayer();
        if (!ShouldOverwriteLocalSave(hospital, player, localHospital, localPlayer))
        {
            LogAutosaveException(hospital, player, localHospital, localPlayer);
            return;
        }
        // Hospital, player, logout time and lifetime stats are written in turn and committed
        // together at the end.
        var hospitalText = hospital.ToJson();
        PlayerPrefsManager.SetSavedHospital(hospitalText);

        var playerText = JsonConvert.SerializeObject(player);
        PlayerPrefsManager.SetSavedPlayer(playerText, true);

        // The logout timestamp records when this save was made, as a Unix timestamp of
        // TimeManager.Now.
        var now = TimeManager.Now;
        var timestamp = TimeManager.DateTimeToUnixTimeStamp(now).ToString();
        PlayerPrefsManager.SetLocalLogoutTimestamp(timestamp);

        string lifetimeStatsText = lifetimeStats.ToJson();
        PlayerPrefsManager.SetSavedLifetimeStats(lifetimeStatsText);

        PlayerPrefsManager.Commit();
    }

    private void LogAutosaveException(HospitalContainer hospital, PlayerContainer player, HospitalContainer localHospital, PlayerContainer localPlayer)
    {
        // Called only when ShouldOverwriteLocalSave returned false, which requires an existing
        // local save, so localHospital and localPlayer are non-null here.
        var newRoomCount = hospital.GetRoomsCount();
        var oldRoomCount = localHospital.GetRoomsCount();

        string reason = "Rooms: {0} new vs. {1} old. Exp: {2} new vs {3} old";
        // Example message: "Rooms: 12 new vs. 14 old. Exp: 900 new vs 1000 old".
        reason = string.Format(reason, newRoomCount, oldRoomCount, player.Exp, localPlayer.Exp);
        CrashManager.LogCrashlytics(reason);

        string exceptionReason = "Local autosave would revert game to worse state!";
        CrashManager.LogException("HospitalSaving", exceptionReason);
    }

    /// <summary>
    /// Returns true to overwrite the disk save. A missing local save, or one with 0 Exp, is always
    /// overwritten. A disk save with more Exp is kept, e.g. 1500 on disk against 1200 new. With
    /// equal or lower Exp on disk, the hospital comparison decides.
    /// </summary>
    private bool ShouldOverwriteLocalSave(HospitalContainer hospital, PlayerContainer player, HospitalContainer localHospital, PlayerContainer localPlayer)
    {
        if (localHospital == null || localPlayer == null)
        {
            // There is no local save
            return true;
        }

        if (localPlayer.Exp == 0)
        {
            return true;
        }

        // What we are about to save has lower exp then whats on the disk. Dont save!
        if (localPlayer.Exp > player.Exp)
        {
            return false;
        }

        // To avoid saving another instance wait to play that is more advanced
        bool firstIsMoreAdvanced = HospitalContainer.IsFirstSaveMoreAdvanced(localHospital, hospital);
        // Overwrites unless the disk save is judged the more advanced one.
        return !firstIsMoreAdvanced;
    }

    #endregion

    #region Server Communication

    // Runs the ping loop, checks if ping connection hasnt been lost
    private void ServerPingLoop()
    {
        // No pinging in local play or in the background; both counters pause too, so time away
        // does not count toward connection loss.
        if (GameStateManager.LocalPlay || GameStateManager.ApplicationSentToBackground)
        {
            return;
        }

        lastPingTime += Time.deltaTime;
        nextPing += Time.deltaTime;

        //
        // send a ping to server
        //
        if (nextPing >= 12f && !HasReconnectionFailed())
        {
            // One ping per 12 seconds; sending stops once reconnection has failed, 24 seconds
            // after the loss was detected.
            ServerCommunicator.Instance.RequestPing();
            nextPing = 0.0f;
        }

        if (ConnectionLost)
        {
            // Grows only while the connection is lost; CheckConnectionLoss is not called from here
            // again until a successful ping clears ConnectionLost.
            reconnectionTime += Time.deltaTime;

            if (reconnectionTime >= 24f)
            {
            }
        }
        else
        {
            CheckConnectionLoss();
        }
    }

    // Check the game's connection with the server
    public bool CheckConnectionLoss()
    {
        if (GameStateManager.LocalPlay)
        {
            return false;
        }

        // Connection lost
        if (lastPingTime >= 72f)
        {
            // Loss is declared after 72 seconds without a successful reply, which at one ping per
            // 12 seconds means six unanswered pings. The player is marked logged out, so the next
            // successful ping requests a session refresh, and the reconnection timer restarts.
            UISingleton<ConnectionLossDialog>.Instance.ToggleVisibility(true);

            GameStateManager.Instance.IsLoggedIn = false;
            reconnectionTime = 0f;
            ConnectionLost = true;
        }

        // Returns the current flag, so it also reports a loss that an earlier call detected.
        return ConnectionLost;
    }

    public bool HasReconnectionFailed()
    {
        // True from 24 seconds after the loss, two ping intervals; ServerPingLoop stops pinging
        // from then on.
        return ConnectionLost && reconnectionTime >= 24f;
    }

    /// <summary>
    /// Handles a ping reply. The maintenance dialog and auto-logout timer start only once per load,
    /// because AutoLogoutTime is cleared only in InitHospitalLoading and when the logout runs.
    /// </summary>
    public void PingRequestHandled(bool success, bool isMaintenance, bool hasLostSession)
    {
        if (isMaintenance && AutoLogoutTime == null)
        {
            GenericAdvisorDialog.Instance.ShowMaintenanceInfoDialog();
            AutoLogoutTime = new TimeObject(TimeManager.Now, TimeManager.GetFutureDateTime(180));
        }

        if (hasLostSession)
        {
            // Returns before the success branch, so lastPingTime is not reset and keeps counting
            // toward connection loss.
            GenericAdvisorDialog.Instance.ShowSessionLostInfoDialog();
            return;
        }

        if (success)
        {
            // Resets the 72-second window and clears the loss. awaitingServerUtc is left unset
            // here, so SessionRefreshed resyncs time and simulates only on the focus path.
            lastPingTime = 0f;

            ConnectionLost = false;
            if (!GameStateManager.Instance.IsLoggedIn)
            {
                ServerCommunicator.Instance.RequestRefreshSession();
            }
        }
    }

    #endregion

    #region Hospital Loading
    /// <summary>
    /// Non-null while a load runs; StartHospital will not start a second load, and the coroutine
    /// clears this field at its end.
    /// </summary>
    Coroutine loadingCoroutine;
    void Start()
    {
        this.loadingCoroutine = null;

        CrashManager.LogCrashlytics("Started loading hospital...");

        StartHospital();
    }

    public void StartHospital()
    {
        if (this.loadingCoroutine != null)
        {
            return;
        }

        this.loadingCoroutine = StartCoroutine(this.startHospitalLoadingCoroutine());
    }

    /// <summary>
    /// Resets per-load state before phase one. Setting IsLoadingSavingHospital pauses both update
    /// loops and makes close, visit and return calls exit early until loading ends.
    /// </summary>
    private void InitHospitalLoading()
    {
        AutoLogoutTime = null;
        ConnectionLost = false;
        GameStateManager.CurrentLoadingPhase = 0;
        GameStateManager.Instance.CurrentGameState = GameState.Idle;

        SceneController.ResetIdGenerators();

        GameStateManager.HospitalLoadedSuccessfully = false;
        GameStateManager.IsLoadingSavingHospital = true;
        UIController.Instance.HospitalLoadingStarted();

        if (PlayerProfile.CurrentPlayer.IsNewlyRegistered)
        {
            AudioManager.Instance.EnableAllSounds();
        }

        GameController.Instance.CreateGameObjectParents();
    }

    /// <summary>
    /// Five phases: create, initialize, catch up background time, claim support gifts, place the
    /// camera. Each phase increments CurrentLoadingPhase, taking it from 0 to 5, and yields for
    /// HossimSettings.LoadingPhaseDelay before the next.
    /// </summary>
    IEnumerator startHospitalLoadingCoroutine()
    {
        this.InitHospitalLoading();

        if (Application.isEditor)
        {
            FacebookManager.InitFacebook();
        }
        GameStateManager.CurrentLoadingPhase++;

        CrashManager.LogCrashlytics("1st hospital loading phase done");
        yield return new WaitForSeconds(HossimSettings.LoadingPhaseDelay);

        Hospital.Instance.CreateHospital();

        GameStateManager.CurrentLoadingPhase++;

        CrashManager.LogCrashlytics("2nd hospital loading phase done");
        yield return new WaitForSeconds(HossimSettings.LoadingPhaseDelay);

        // Newly registered players are initialized before InitHospital runs.
        if (PlayerProfile.CurrentPlayer.IsNewlyRegistered)
        {
            PlayerProfile.CurrentPlayer.InitNewlyRegisteredUser();
        }

        Hospital.Instance.InitHospital();
        AnalyticsManager.Init();
        AbGroupTestingManager.RequestAbSettings();

        GameStateManager.CurrentLoadingPhase++;

        CrashManager.LogCrashlytics("3rd hospital loading phase done");
        yield return new WaitForSeconds(HossimSettings.LoadingPhaseDelay);

        // Catches up time since the last session only when ShouldRunTimeSimulation allows it.
        if (ShouldRunTimeSimulation())
        {
            HospitalTimeSimulator.SimulateHospital();
        }

        GameStateManager.CurrentLoadingPhase++;

        CrashManager.LogCrashlytics("4th hospital loading phase done");
        yield return new WaitForSeconds(HossimSettings.LoadingPhaseDelay);
        SupportGiftsManager.ClaimSupportGifts();

        GameStateManager.CurrentLoadingPhase++;

        CrashManager.LogCrashlytics("5th hospital loading phase done");
        yield return new WaitForSeconds(HossimSettings.LoadingPhaseDelay);
        MoveCameraToInitialPosition();

        // The loading flag is cleared before FinishHospitalCreation because the autosave it runs
        // needs ShouldRunUpdate to be true.
        GameStateManager.IsLoadingSavingHospital = false;
        FinishHospitalCreation();
        loadingCoroutine = null;
    }

    /// <summary>
    /// False while visiting, when no hospital data is held, for newly registered players, or when
    /// TutorialActionManager returns false.
    /// </summary>
    public bool ShouldRunTimeSimulation()
    {
        return
            !GameStateManager.IsVisitingHospital &&
            Hospital.DataContainer != null &&
            !PlayerProfile.CurrentPlayer.IsNewlyRegistered &&
            TutorialActionManager.ShouldRunTimeSimulation();
    }

    public void FinishHospitalCreation()
    {
        CrashManager.LogCrashlytics("Finishing hospital creation...");
        // Walls are rebuilt for both finished rooms and construction sites once every room exists.
        RoomWallManager.RebuildRoomWalls(RoomManager.PlacedRooms);
        RoomWallManager.RebuildRoomWalls(RoomManager.ConstructionSites);

        HospitalEnvironmentManager.Instance.UpdateEnvironment();
        DailyLoginManager.Instance.CheckDailyStreak();
        PremiumSubManager.HospitalLoadingFinished();

        UIController.Instance.HospitalLoadingFinished();

        if (PlayerProfile.CurrentPlayer.IsNewlyRegistered)
        {
            // The new-player flag is cleared only here, after the load has used it to skip
            // simulation and initialize the player.
            PlayerProfile.CurrentPlayer.IsNewlyRegistered = false;
            UIController.Instance.MainUIController.HospitalLoaded();
        }

        // Set before the own-hospital branch so that its AutoSaveGame passes IsAutoSaveEnabled.
        GameStateManager.HospitalLoadedSuccessfully = true;
        if (GameStateManager.IsVisitingHospital)
        {
            // While visiting, only the visited player's name is shown. Saving, quest triggers,
            // sales, timed content and server messages run only for the player's own hospital.
            if (NeighbourRequestManager.Instance.RequestedPlayerName != null)
            {
                var requestedPlayerName = NeighbourRequestManager.Instance.RequestedPlayerName;
                UIController.Instance.MainUIController.RefreshName(requestedPlayerName);
            }
        }
        else
        {
            AutoSaveGame();
            FacebookManager.GameLoadingCompleted();
            QuestTrigger.CheckQuestTriggers();
            PremiumSaleManager.Instance.GameLoadingCompleted();
            TimedContentManager.Instance.GameLoadingFinished();
            ServerCommunicator.Instance.RequestGetServerMessages();
        }

        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.ResetMusicTimer(2.0f);
        }

        CrashManager.LogCrashlytics("Collecting garbage...");
        GC.Collect();

        CrashManager.LogCrashlytics("Hospital creation done! Logging analytics...");
        // These calls are skipped in testing and while visiting; achievements are synced in every
        // case.
        if (!HossimSettings.IsTesting && !GameStateManager.IsVisitingHospital)
        {
            AnalyticsManager.HospitalLoadingFinished();
            MobusiImplementation.Instance.Init();
        }  
        AchievementsManager.Instance.SyncAchievements();
    }

    private void MoveCameraToInitialPosition()
    {
        GridCell hospitalEntrance = Hospital.Instance.HospitalEntrance;
        if (hospitalEntrance == null)
        {
            return;
        }

        // Targets the cell five columns along X from the entrance, e.g. an entrance at (20, 8)
        // gives (25, 8). If either cell is missing, the camera stays where it is.
        GridCell cell = GridManager.Instance.GetGridCell(hospitalEntrance.GridX + 5, hospitalEntrance.GridY);
        if (cell == null)
        {
            return;
        }

        CameraManager.Instance.AnimateCameraOverTarget(cell.Position, true);
    }

    #endregion

    #region City Event
    private void CheckEventAutosave(float deltaTime)
    {
        // The timer always advances. The score is sent once the timer exceeds 30 seconds during an
        // active event the player has joined, and PerformEventAutosave resets it.
        this.eventAutosaveTimer += deltaTime;

        if (ShouldPerformEventAutosave() && this.eventAutosaveTimer > 30.0f)
        {
            this.PerformEventAutosave();
        }
    }

    private bool ShouldPerformEventAutosave()
    {
        // Also used when closing the scene and when losing focus, to send the score at once.
        return
            !GameStateManager.LocalPlay &&
            CityEventManager.CurrentEvent != null &&
            CityEventManager.CurrentEvent.IsActive &&
            CityEventManager.IsParticipatingInEvent;
    }

    private void PerformEventAutosave()
    {
        ServerCommunicator.Instance.RequestSaveEventScore(CityEventManager.CurrentEventScore, CityEventManager.CurrentEvent.GetGoalScores());
        this.eventAutosaveTimer = 0.0f;
    }
    #endregion

    #region Application Events
    /// <summary>
    /// Reports focus loss to NotificationsManager, then saves and closes the scene without loading
    /// login.
    /// </summary>
    public void CloseApplication()
    {
        NotificationsManager.Instance.FocusIsLost();
        CloseHospitalScene();
    }

    // Called when the application is about to quit. in the editor u can call it manually.
    private void OnApplicationQuit()
    {
        // Only in the editor does quitting close and save the scene here.
        if (Application.isEditor)
        {
            CloseHospitalScene();
        }
    }

    // Called when the application is loosing or regaining focus.
    private void OnApplicationFocus(bool hasFocus)
    {
        if (!ShouldRunUpdate())
        {
            // focus shoulnd be checked, while loading, cause no resource is available for it, or could be side effects after new update is downloaded.
            return;
        }

        // Leaving the app while visiting another hospital ends the visit and returns to login;
        // AutoSaveGame refuses while visiting, so nothing is saved.
        if (!hasFocus && GameStateManager.IsVisitingHospital)
        {
            CloseHospitalSceneAndReload();
            return;
        }

        if (hasFocus)
        {
            AppGainedFocus();
        }
        else
        {
            AppLostFocus();
        }
    }

    private void AppGainedFocus()
    {
        // Acts only on a return from a background state recorded by AppLostFocus.
        if (GameStateManager.ApplicationSentToBackground)
        {
            if (GameStateManager.LocalPlay)
            {
                if (Application.isEditor)
                {
                    //probably jumps here cause when changing the date it set as unfocused
                    long nowTimestamp = TimeManager.DateTimeToUnixTimeStamp(TimeManager.Now);
                    TimeManager.Init(nowTimestamp);
                }
                else
                {
                    TimeManager.Init(0);
                }

                // Seconds away are now minus TimeLeftHospital, e.g. leaving 330 seconds ago gives
                // 330 seconds to simulate.
                double timeAway = TimeManager.Now.Subtract(GameStateManager.Instance.TimeLeftHospital).TotalSeconds;
                SimulateTimeSpentInBackground((float)timeAway);
            }
            else if (ServerCommunicator.Instance.GetCommState() == false && GameStateManager.PlayerSentOutsideForDialog == false)
            {
                // If the communication state is down online and no outside dialog is pending, the
                // scene is closed without saving and login is loaded.
                CloseHospitalSceneAndReload(false);
            }
            else if (lostFocusLogoutTime != null && lostFocusLogoutTime.HasFinished)
            {
                // Once the focus-loss timer started in AppLostFocus has finished, the app also
                // reloads without saving.
                CloseHospitalSceneAndReload(false);
            }
            else
            {
                // Otherwise the game waits for the refresh reply: SessionRefreshed uses the server
                // time to resync and simulate the time away.
                awaitingServerUtc = true;
                ServerCommunicator.Instance.RequestRefreshSession();
            }

            // Cleared on every branch here; SimulateTimeSpentInBackground also clears it whenever
            // it runs.
            GameStateManager.ApplicationSentToBackground = false;
            NotificationsManager.Instance.FocusIsGained();
        }
    }

    private void AppLostFocus()
    {
        // Any in-progress move is reverted before saving.
        if (GameStateManager.Instance.IsMovingGridItem())
        {
            GameController.Instance.RevertToIdle();
            UIController.Instance.UpdateUIState();
        }

        GameStateManager.ApplicationSentToBackground = true;
        // TimeLeftHospital is the start point for the local-play catch-up in AppGainedFocus.
        GameStateManager.Instance.TimeLeftHospital = TimeManager.Now;
        NotificationsManager.Instance.FocusIsLost();

        // Saves locally and to the server, plus the event score if an event is active, then starts
        // the logout timer that AppGainedFocus checks.
        AutoSaveGame();
        if (ShouldPerformEventAutosave())
        {
            PerformEventAutosave();
        }

        lostFocusLogoutTime = new TimeObject(TimeManager.Now, TimeManager.GetFutureDateTime(180));
    }

    /// <summary>
    /// Set only by AppGainedFocus while it waits for a session refresh; tells SessionRefreshed to
    /// resync time and simulate.
    /// </summary>
    private bool awaitingServerUtc;

    public void SessionRefreshed(bool success, float timeSpentAway, double serverUtc)
    {
        // Unless the player left for a dialog, a failed refresh or more than 180 seconds away
        // closes the scene (saving if allowed) and reloads login; e.g. 200 seconds reloads, 120
        // continues.
        if (GameStateManager.PlayerSentOutsideForDialog == false)
        {
            if (!success || timeSpentAway > 180f)
            {
                CloseHospitalSceneAndReload();
                return;
            }
        }

        // The dialog flag is consumed here, so its exemption covers one refresh only.
        GameStateManager.PlayerSentOutsideForDialog = false;
        GameStateManager.Instance.IsLoggedIn = true;

        if (awaitingServerUtc)
        {
            // The clock is reset to server UTC before the simulation, so catch-up starts from
            // server time.
            TimeManager.Init(serverUtc);
            SimulateTimeSpentInBackground(timeSpentAway);
            awaitingServerUtc = false;
            UIController.Instance.AppRegainedFocus();
        }
    }

    private void SimulateTimeSpentInBackground(float timeAway)
    {
        // Runs only when ShouldRunTimeSimulation allows it; the background flag is then cleared
        // here as well.
        if (ShouldRunTimeSimulation())
        {
            HospitalTimeSimulator.SetSecondsToSimulate(timeAway);
            HospitalTimeSimulator.SimulateHospital();
            GameStateManager.ApplicationSentToBackground = false;
        }
    }
    #endregion

    public void VisitHospital(HospitalContainer container)
    {
        // Ignored for null data or while another load or save is running.
        if (container == null)
        {
            return;
        }

        if (GameStateManager.IsLoadingSavingHospital)
        {
            return;
        }

        // Set before StartHospital, so the load skips time simulation, autosave stays off, and
        // CurrentGameState is held at Idle.
        GameStateManager.IsVisitingHospital = true;
        GameStateManager.Instance.TimeLeftHospital = DateTime.Now;
        // The visited container is stored before the current hospital is cleared.
        Hospital.RememberHospitalContainer(container);
        Hospital.ClearHospital();
        UIController.Instance.VisitHospital();
        AnalyticsManager.HospitalLoadingStarted("OtherHospitalVisit");
        StartHospital();
    }

    public void ReturnToOwnHospital()
    {
        if (GameStateManager.IsLoadingSavingHospital)
        {
            return;
        }

        // Clearing the visit flag before StartHospital gives the reload own-hospital behaviour:
        // time simulation, autosave and the own-hospital finishing steps.
        Hospital.ClearHospital();
        GameStateManager.IsVisitingHospital = false;
        InputManager.Instance.UpdateAllowedInput();
        UIController.Instance.ReturnToOwnHospital();
        AnalyticsManager.HospitalLoadingStarted("ReturnToOwnHospital");
        StartHospital();
    }
}
