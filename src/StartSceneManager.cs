/*
 * Runs once on the start scene: starts the Play Games service, resets crash-report keys with the
 * device id and whether a saved player checksum exists, requests the IDFA, records the last game
 * start version, then loads the login scene.
 */
using UnityEngine;

public class StartSceneManager : MonoBehaviour
{
    public void Start() {
        PlayGamesManager.StartPlayGameService();

        CrashManager.LogCrashlytics("StartSceneManager Start");

        this.InitCrashHandling();

        CrashManager.LogCrashlytics("Requesting IDFA");
        AppUtil.RequestIDFA();

        PlayerPrefsManager.SetLastGameStartVersion();

        CrashManager.LogCrashlytics("StartSceneManager done, loading login scene....");

        this.LoadLogin();
    }

    private void InitCrashHandling(){
        CrashManager.ClearCrashlyticsKeys();
        CrashManager.SetDefaultDeviceId(ServerSettings.GetDeviceId());
        CrashManager.SetCrashlyticsKey("is_returning", (PlayerPrefsManager.GetSavedPlayerChecksum() != null).ToString());
    }

    private void LoadLogin(){
        SceneController.LoadLogin();
    }
}
