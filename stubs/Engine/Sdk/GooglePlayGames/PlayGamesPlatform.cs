// Stand-in for the Google Play Games plug-in's PlayGamesPlatform (namespace GooglePlayGames),
// written from src/PlayGamesManager.cs: InitializeInstance, DebugLogEnabled, Activate, and
// Instance.SignOut. There is no Google service here; the game signs its user in through
// UnityEngine.Social.localUser, which SignOut signs out; the calls log a line when debug logging is on.
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static PlayGamesPlatform instance;

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                {
                    InitializeInstance(new PlayGamesClientConfiguration.Builder().Build());
                }
                return instance;
            }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            Log("activated");
            return Instance;
        }

        public void SignOut()
        {
            UnityEngine.SocialPlatforms.LocalUser.SignOut();
            Log("signed out");
        }

        private static void Log(string message)
        {
            if (DebugLogEnabled)
            {
                Debug.Log("[PlayGames] " + message);
            }
        }
    }
}
