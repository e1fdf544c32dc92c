/*
 * The game's use of Facebook: starting the SDK, logging in and linking the Facebook account to
 * the player on the server, logging out, and reporting app start and purchases as app events.
 */
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public class FacebookManager
{
    private static readonly List<string> readPermissions = new List<string> { "public_profile", "user_friends" };

    public static void InitFacebook()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
            return;
        }

        FB.Init(OnInitComplete);
    }

    private static void OnInitComplete()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            CrashManager.LogCrashlytics("Facebook failed to initialize");
        }
    }

    public static bool IsFacebookLoggedIn()
    {
        return FB.IsInitialized && FB.IsLoggedIn;
    }

    public static string GetFacebookId()
    {
        AccessToken token = AccessToken.CurrentAccessToken;
        return token != null ? token.UserId : null;
    }

    /// <summary>
    /// Logs in to Facebook and, once logged in, asks the server to link the account to this
    /// player. A login the user cancels or that fails only shows a message.
    /// </summary>
    public static void LoginAndLinkToServer()
    {
        if (!FB.IsInitialized)
        {
            InitFacebook();
        }

        FB.LogInWithReadPermissions(readPermissions, delegate (ILoginResult result)
        {
            if (result == null || result.Cancelled || !string.IsNullOrEmpty(result.Error) || !FB.IsLoggedIn)
            {
                string key = (result != null && result.Cancelled) ? "INFOMESSAGES_LINKING_CANCELLED_TEXT" : "INFOMESSAGES_ERROR_LINKING_TEXT";
                if (UIController.Instance != null)
                {
                    UIController.Instance.ShowInfoMessage(LocalizationManager.GetText(key));
                }
                return;
            }

            if (GameStateManager.LocalPlay)
            {
                return;
            }
            ServerCommunicator.Instance.RequestLinkFacebook(GetFacebookId());
        });
    }

    public static void LogoutFacebook()
    {
        if (FB.IsInitialized && FB.IsLoggedIn)
        {
            FB.LogOut();
        }
    }

    public static void LogFBPurchaseEvent(string price, float priceValue, string productName, string currencyCode, bool isConsumable)
    {
        if (!FB.IsInitialized)
        {
            return;
        }

        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "fb_content_id", productName },
            { "fb_content_type", isConsumable ? "consumable" : "non_consumable" },
            { "price", price },
        };
        FB.LogPurchase(priceValue, currencyCode, parameters);
    }

    /// <summary>
    /// Tells Facebook the game has been opened, once the player's own hospital is up.
    /// </summary>
    public static void GameLoadingCompleted()
    {
        if (!FB.IsInitialized)
        {
            InitFacebook();
            return;
        }
        FB.ActivateApp();
    }
}
