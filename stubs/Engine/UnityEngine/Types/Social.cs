// Stands in for the Unity engine's UnityEngine.Social and UnityEngine.SocialPlatforms (written from
// the game's calls, not Unity's source). A plain local sign-in: the local user (the account of
// EngineHost.LocalUserId) is signed in at once and has no friends; achievement reports and the
// achievements screen are logged.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        IUserProfile[] friends { get; }
    }

    public interface IAchievement
    {
        void ReportProgress(Action<bool> callback);
        string id { get; set; }
        double percentCompleted { get; set; }
    }

    internal sealed class LocalUser : ILocalUser
    {
        static bool m_Authenticated;

        /// <summary>Signs the local user out (the Play Games stand-in's SignOut).</summary>
        internal static void SignOut() { m_Authenticated = false; }

        public string id { get { return EngineHost.LocalUserId; } }
        public bool authenticated { get { return m_Authenticated; } }
        public IUserProfile[] friends { get { return new IUserProfile[0]; } }

        public void Authenticate(Action<bool> callback)
        {
            m_Authenticated = true;
            if (callback != null) callback(true);
        }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        static readonly ILocalUser s_LocalUser = new LocalUser();

        public static ILocalUser localUser { get { return s_LocalUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("[Social] achievement " + achievementID + " progress " + progress);
            if (callback != null) callback(true);
        }

        public static void ShowAchievementsUI()
        {
            Debug.Log("[Social] achievements screen asked for");
        }
    }
}
