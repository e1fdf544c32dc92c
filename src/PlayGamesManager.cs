/*
 * Handles Google Play Games sign-in and reaches the player account through Unity's Social API.
 * StartPlayGameService sets up and activates the platform, and that must happen before the Social
 * calls below reach it. SignIn stores the result in player prefs and then runs the success,
 * failure and completion callbacks. ShowAchievementsUI and GetGoogleID read the same authenticated
 * state: the first signs in when needed, the second returns null when no one is signed in.
 */
using UnityEngine.SocialPlatforms;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;

public class PlayGamesManager
{
    public static string TestId = string.Empty;

    public static void StartPlayGameService()
    {        
        // Uses the default builder configuration with no extra options. InitializeInstance must
        // run before Activate so that the activated platform picks up this configuration.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();        
    }

    public static void SignIn(Action callback = null, Action onSuccess = null, Action onFail = null)
    {
        // On this early exit only onFail runs; the general callback does not fire here, unlike
        // after a real authentication attempt.
        if (!IsPlayGamesEnabled())
        {
            CrashManager.LogCrashlytics("Google play games not enabled: skipping login!");
            if (onFail != null)
            {
                onFail();
            }

            return;
        }
                
        // Authentication is asynchronous: the lambda runs later with the result, so SignIn returns
        // before any of the callbacks fire.
        Social.localUser.Authenticate((bool success) =>
        {
            CrashManager.LogCrashlytics("Google Login successful! ID: " + Social.localUser.id + " success: " + success);
            if (success)
            {
                // The remembered flag is written on every attempt: true here, and false in the
                // failure branch.
                PlayerPrefsManager.SetWasLoggedInToGoogle(true);

                if (onSuccess != null)
                {
                    onSuccess();
                }
            }
            else
            {
                PlayerPrefsManager.SetWasLoggedInToGoogle(false);

                if (onFail != null)
                {
                    onFail();
                }
            }

            // callback runs last, after whichever of onSuccess or onFail matched the result.
            if (callback != null)
            {
                callback();
            }
        });
    }

    public static void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
    }

    public static void ShowAchievementsUI()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            // When the user is not authenticated, the achievements UI opens only after a
            // successful sign-in; a failed sign-in shows nothing.
            SignIn(null, () => { Social.ShowAchievementsUI(); });
        }
    }

    public static string GetGoogleID()
    {
        // In the editor TestId is returned whatever the sign-in state is.
        if (Application.isEditor)
        {
            return TestId;
        }

        if (Social.localUser.authenticated)
        {
            return Social.localUser.id;
        }
        
        return null;
    }

    public static bool IsSignedIn()
    {
        return Social.localUser.authenticated;
    }

    public static bool IsPlayGamesEnabled()
    {
        return true;
    }
}
