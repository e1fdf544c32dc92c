/*
 * Names the game's three scenes and moves between them: "Start" (StartSceneManager) opens
 * "Login" (LoginUIController), which loads "Game" (GameLoopController, the hospital) in the
 * background; the hospital goes back to "Login" to reload.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController
{
    public const string StartSceneName = "Start";
    public const string LoginSceneName = "Login";
    public const string GameSceneName = "Game";

    public static void LoadLogin()
    {
        SceneManager.LoadScene(LoginSceneName);
    }

    public static AsyncOperation LoadHospitalSceneFromLogin()
    {
        return SceneManager.LoadSceneAsync(GameSceneName);
    }

    public static bool IsCurrentSceneGame()
    {
        return SceneManager.GetActiveScene().name == GameSceneName;
    }

    /// <summary>
    /// Numbers people, rooms and grid cells from 1 again before a hospital is built.
    /// </summary>
    public static void ResetIdGenerators()
    {
        Person.IdGenerator = 1;
        Room.IdGenerator = 1;
        GridCell.IdGenerator = 1;
    }
}
