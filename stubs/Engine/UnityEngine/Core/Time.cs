// Stands in for the Unity engine's Time (written from the game's calls, not Unity's source).
namespace UnityEngine
{
    // One clock, advanced only by EngineHost.Step.
    public static class Time
    {
        internal static double s_time;
        internal static double s_unscaledTime;
        internal static double s_realtime;
        internal static float s_deltaTime;
        internal static float s_unscaledDeltaTime;
        internal static float s_timeScale = 1f;
        internal static int s_frameCount;
        internal static bool s_inFixed;
        internal static double s_fixedTime;

        public static float time { get { return s_inFixed ? (float)s_fixedTime : (float)s_time; } }
        public static float deltaTime { get { return s_inFixed ? fixedDeltaTime : s_deltaTime; } }
        public static float unscaledTime { get { return (float)s_unscaledTime; } }
        public static float unscaledDeltaTime { get { return s_unscaledDeltaTime; } }
        /// <summary>
        /// Reads a stored value that only changes between steps, unlike Unity, where
        /// realtimeSinceStartup follows the real clock and advances even within one frame.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)s_realtime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get { return s_frameCount; } }

        public static float timeScale
        {
            get { return s_timeScale; }
            set { s_timeScale = value < 0f ? 0f : value; }
        }

        internal static void Reset()
        {
            s_time = s_unscaledTime = s_realtime = s_fixedTime = 0;
            s_deltaTime = s_unscaledDeltaTime = 0f;
            s_timeScale = 1f;
            s_frameCount = 0;
            s_inFixed = false;
            fixedDeltaTime = 0.02f;
        }
    }
}
