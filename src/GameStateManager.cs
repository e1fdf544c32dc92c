//
// GameStateManager handles game states.
// It also checks whether or not the game is running on a computer and therefore shouldn't sync with node.
//
using UnityEngine;

/// <summary>
/// A lazily created plain singleton, not a Unity component. Most flags are static and shared; login
/// state, leave time and game state belong to Instance.
/// </summary>
public class GameStateManager
{
    private static GameStateManager instance = null;


    private static bool isVisitingHospital;
    /// <summary>
    /// Starts true, so server steps stay off until something sets it to false.
    /// </summary>
    private static bool localPlay = true;
    private GameState currentGameState = GameState.Idle;

    public bool IsLoggedIn = false;
    public System.DateTime TimeLeftHospital;
    public static bool IsSimulatingTime = false;
    /// <summary>
    /// Starts true, so the update loops stay paused until the first load finishes.
    /// </summary>
    public static bool IsLoadingSavingHospital = true;
    public static bool HospitalLoadedSuccessfully = false;
    public static bool ApplicationSentToBackground = false;
    public static bool PlayerSentOutsideForDialog = false;
    public static bool AutosaveManuallyBlocked = false;
    /// <summary>
    /// Counts finished loading phases: 0 to 5 during a load.
    /// </summary>
    public static int CurrentLoadingPhase = 0;

    public static GameStateManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameStateManager();
            }

            return instance;
        }
    }

    public GameState CurrentGameState
    {
        get
        {
            return currentGameState;
        }
        set
        {
            // FORBID the game state changing if he is visiting another hospital!
            if (IsVisitingHospital)
            {
                // Every assignment stores Idle while visiting, so IsMovingGridItem stays false
                // there.
                currentGameState = GameState.Idle;
            }
            else
            {
                currentGameState = value;
            }
        }
    }

    public static bool IsVisitingHospital
    {
        get { return isVisitingHospital; }
        set { isVisitingHospital = value; }
    }

    // Should we sync with the node on the server?
    public static bool LocalPlay
    {
        get { return localPlay; }
        set { localPlay = value; }
    }

    public bool IsMovingGridItem()
    {
        return
            CurrentGameState == GameState.PropPlacement ||
            CurrentGameState == GameState.PropMovement ||
            CurrentGameState == GameState.RoomMovement ||
            CurrentGameState == GameState.RoomPlacement;
    }

    /// <summary>
    /// Sets IsLoadingSavingHospital to false, unlike its starting value; visiting, local play,
    /// login state and the loading phase are left unchanged.
    /// </summary>
    public static void ResetGameFlags()
    {
        ApplicationSentToBackground = false;
        PlayerSentOutsideForDialog = false;
        AutosaveManuallyBlocked = false;
        IsLoadingSavingHospital = false;
        IsSimulatingTime = false;
        HospitalLoadedSuccessfully = false;
    }
}
