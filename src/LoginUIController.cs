using DoozyUI;
using UnityEngine;
using System;
using System.Collections;
using TMPro;
using UnityEngine.UI;

public class LoginUIController : MonoBehaviour
{
    private static LoginUIController instance;
    public static LoginUIController Instance { get { return instance; } }

    public GameObject DebugUIElements;
    public TextMeshProUGUI LoadingText;
    public TextMeshProUGUI ResetConfirmedText;
    public TextMeshProUGUI ContactUsText;
    public Image LoaderSpinner;
    public UIElement ConnectionIssuesDialog;

    private bool loadingTextLocalized = false;

    private bool confirmReset = false;
    public bool AttemptingToConnect = false;
    private float nextAutoConnectTime = 0;

    private static bool hospitalDataFetched = false;
    private bool loggedTimeout = false;
    private Coroutine loadingCoroutine = null;

    void Start()
    {
        InitGameState();
        InitUIElements();
    }

    private void InitGameState()
    {
        LoginController.InitLoginState();
        CrashManager.LogCrashlytics("Game state initialized");

        instance = this;
        loadingCoroutine = null;
        confirmReset = false;
        hospitalDataFetched = false;
        loadingTextLocalized = false;
        loggedTimeout = false;
    }

    private void InitUIElements()
    {
        DebugUIElements.SetActive(!HossimSettings.AutoLogin);
        ChangeSpinnerColor(Color.white);
    }

    private void FixedUpdate()
    {
        if (!loadingTextLocalized)
        {
            UpdateLoadingText();
        }

        VeryLongTimeoutCheck();
        LoginController.UpdateStep();

        if (IsInfoDialogShown())
        {
            return;
        }

        if (LoginController.FinishedInitLoginState && !LoginController.IsGameLoadInProgress)
        {
            if (HossimSettings.AutoLogin)
            {
                nextAutoConnectTime = nextAutoConnectTime - Time.deltaTime;
                if (nextAutoConnectTime <= 0.0f)
                {
                    if (LoginController.ShouldTryToGoToServer())
                    {
                        // THIS IS THE PLACE WHERE WE ESTABLISH CONNECTION TO SERVER
                        EstablishConnection();
                        nextAutoConnectTime = 3.0f; // 3 seconds
                    }
                    else
                    {
                        PlayLocally();
                    }
                }
            }
        }

        if (ShouldStartLoadingHospital())
        {
            StartLoadingHospital();
        }
    }

    void VeryLongTimeoutCheck()
    {
        if (loggedTimeout) { return; }

        float timeInLoginScene = Time.realtimeSinceStartup - LoginController.TimeoutTimer;
        if (timeInLoginScene > 60f)
        {
            CrashManager.LogCrashlytics("Very long timeout: " + timeInLoginScene + ". Showing dialog: " + IsInfoDialogShown());
            LoginController.SetCrashlyticsConnectionKeys(timeInLoginScene);
            CrashManager.LogException("Application", "Very long login scene timeout occured");
            loggedTimeout = true;
        }
    }

    bool ShouldStartLoadingHospital()
    {
        return hospitalDataFetched && !LoginController.IsGameLoadInProgress;
    }

    /// <summary>
    /// Called from PlayerProfile, when we receive the Login Response from server
    /// </summary>
    public void HospitalDataFetched()
    {
        hospitalDataFetched = true;
        LoginController.ShouldHandleLoginTimeout = false;
        UIUtil.ShowHideUiElement(ConnectionIssuesDialog, false);
        // notify UI that game has finished loading, we got approved by the server
        Color spinnerColor;
        if (ColorUtility.TryParseHtmlString(Constants.HexColorLightGreen, out spinnerColor))
        {
            ChangeSpinnerColor(spinnerColor);
        }
    }

    /// <summary>
    /// This method is called when base tries to establish a connection
    /// </summary>
    private void EstablishConnection()
    {
        CrashManager.LogCrashlytics("Attempting to establish server connection");
        AttemptingToConnect = true;
        if (ServerCommunicator.Instance.GetCommState())
        {
            CommunicationEstablished();
        }
        else
        {
            ServerCommunicator.Instance.EstablishConnection();
        }
    }

    /// <summary>
    /// This method is called when base successfully establishes a connection
    /// </summary>
    public void CommunicationEstablished()
    {
        CrashManager.LogCrashlytics("Server communication established");
        LoginController.ServerSocketOpenedAtLeastOnce = true;
        ServerCommunicator.Instance.RequestLogin(false, true); // send login request
    }

    public void PlayLocally()
    {
        Debug.Log("Playing locally!");
        // delete existing hospital data container and player profiles
        Hospital.DataContainer = null;
        PlayerProfile.CurrentPlayer = null;
        if (PlayerPrefsManager.DoesLocalSaveExist())
        {
            // if save data exists load it but dont write it
            LoginController.LoadHospitalFromLoginResponse(null, true);
        }
        else
        {
            TimeManager.Init(0); // a new hospital starts on the device's clock
        }
        GameStateManager.LocalPlay = true; // initialize as offline player
        PlayerPrefsManager.SetLocalPlayFlag(true);
        HospitalDataFetched();
    }

    /// <summary>
    /// This method is called when server is under maintenance
    /// </summary>
    public void ServerMaintenance()
    {
        string message = LocalizationManager.GetText("SYSTEM_SERVERMAINTENANCE_TEXT");
        GenericAdvisorDialog.Instance.ShowDialog(message, LocalizationManager.GetText("CONFIRMATION_OK"), null, AdvisorType.Warning, null, true);

        // allow to ask for connection later on, if user stays in this screen
        nextAutoConnectTime = 5.0f; // seconds
        AttemptingToConnect = false; // allow to ask for connection later on, if user stays in this screen
        LoginController.ShouldHandleLoginTimeout = false;
    }

    /// <summary>
    /// This method is called when base failed to establish a connection
    /// </summary>
    public void FailedToConnect()
    {
        if (!AttemptingToConnect) { return; }

        // Alternative Option: Show dialog to user.. Ask if server is online, would not be so effective.
        UIUtil.ShowHideUiElement(ConnectionIssuesDialog, true);
        nextAutoConnectTime = 5.0f;
        AttemptingToConnect = false; // allow to ask for connection later on, if user stays in this screen
    }

    /// <summary>
    /// This method is called when server failed to log user in
    /// </summary>
    public void FailedToRegister()
    {
        string message = LocalizationManager.GetText("SYSTEM_SERVERMAINTENANCE_TEXT");
        GenericAdvisorDialog.Instance.ShowDialog(message, LocalizationManager.GetText("CONFIRMATION_OK"), null, AdvisorType.Warning, null, true);
        nextAutoConnectTime = 5.0f; // seconds
        AttemptingToConnect = false;// allow to ask for connection later on, if user stays in this screen
    }

    /// <summary>
    /// This method is called when server constants are too old and client should update
    /// </summary>
    public void GameShouldUpdate()
    {
        string message = LocalizationManager.GetText("SYSTEM_UPDATEAVAILABLE_TEXT");
        GenericAdvisorDialog.Instance.ShowDialog(message, LocalizationManager.GetText("CONFIRMATION_OK"), null, AdvisorType.Update, null, true);

        // allow to ask for connection later on, if user stays in this screen
        AttemptingToConnect = false;
        nextAutoConnectTime = 5.0f; // seconds
        LoginController.ShouldHandleLoginTimeout = false;
    }


    public void ActiveSessionExists()
    {
        string message = LocalizationManager.GetText("SYSTEM_DIFFERENTDEVICE_TEXT");
        Action confirmationAction = () =>
        {
            ServerCommunicator.Instance.RequestLogin(true, true); // Re-send login request, by requesting hard login, to replace older session
            GenericAdvisorDialog.Instance.ToggleVisibility(false);
        };
        GenericAdvisorDialog.Instance.ShowDialog(message, LocalizationManager.GetText("CONFIRMATION_OK"), confirmationAction, AdvisorType.Session, null, true);

        // allow to ask for connection later on, if user stays in this screen
        AttemptingToConnect = false;
        nextAutoConnectTime = 10.0f; // seconds // To give request a chance, before user touches okay and mess things up
        LoginController.ShouldHandleLoginTimeout = false;
    }
    /// <summary>
    /// This method is called when user is wants to run a local game
    /// </summary>
    public void LocalLoginButtonClicked()
    {
        PlayLocally();
    }

    /// <summary>
    /// This method is called when user is wants to reset its local progress
    /// </summary>
    public void LocalResetButtonClicked()
    {
        if (!confirmReset)
        {
            confirmReset = true;
        }
        else
        {
            if (PlayerPrefsManager.DoesLocalSaveExist())
            {
                PlayerPrefsManager.ClearPlayerPrefs();
                // delete existing hospital data container and player profiles
                Hospital.DataContainer = null;
                PlayerProfile.CurrentPlayer = null;
            }

            confirmReset = false;

            StartCoroutine(ShowResetInfo());
        }
    }

    IEnumerator ShowResetInfo()
    {
        ResetConfirmedText.gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        ResetConfirmedText.gameObject.SetActive(false);
        yield break;
    }

    /// <summary>
    /// This method is called when user is wants to login to a remote server
    /// </summary>
    public void LoginToServerButtonClicked()
    {
        ServerSettings.UsingProductionServer = true;
        ServerCommunicator.Instance.InitCommMethods();
        EstablishConnection();
    }

    /// <summary>
    /// This method is called when user is wants to login to a remote server
    /// </summary>
    public void LoginToTestingServerButtonClicked()
    {
        ServerSettings.UsingProductionServer = false;
        ServerCommunicator.Instance.InitCommMethods();
        EstablishConnection();
    }


    /// <summary>
    /// UI will start loading hospital scene
    /// </summary>
    public void StartLoadingHospital()
    {
        if (loadingCoroutine != null) { return; }

        loadingCoroutine = StartCoroutine(HospitalLoadingRoutine());
    }

    /// <summary>
    /// UI will start loading hospital scene
    /// </summary>
    private IEnumerator HospitalLoadingRoutine()
    {
        CrashManager.LogCrashlytics("Hospital (game scene) loading routine started....");
        LoginController.IsGameLoadInProgress = true; // the login route should not bother us in the background
        AsyncOperation loading = SceneController.LoadHospitalSceneFromLogin();
        while (!loading.isDone)
        {
            yield return new WaitForSeconds(1);
        }

        // no need to ever set this variable back to false, because game never gets back here during the session
        yield break;
    }

    private bool IsInfoDialogShown()
    {
        return (GenericAdvisorDialog.Instance.IsVisible());
    }

    private void UpdateLoadingText()
    {
        if (!LocalizationManager.IsLanguageLoaded()) { return; }

        if (LoadingText != null)
        {
            string loadingText = LocalizationManager.GetText("SYSTEM_LOADING_TEXT");
            LoadingText.text = loadingText;
            loadingTextLocalized = true;
        }

        if (ContactUsText != null)
        {
            string line = LocalizationManager.GetText("SYSTEM_CONTACT_US_TEXT");
            string emailAddress = UIUtil.GetColoredText(Constants.HexColorLightGreen, "support@studio.example");
            string text = string.Format(line, emailAddress);
            ContactUsText.text = text;
        }
    }

    private void ChangeSpinnerColor(Color color)
    {
        if (LoaderSpinner != null)
        {
            LoaderSpinner.color = color;
        }
    }
}
