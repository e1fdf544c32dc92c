// Stands in for the Unity engine's Debug (written from the game's calls, not Unity's source).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly object s_lock = new object();

        /// <summary>
        /// Always false here; Unity gives true in the editor and in development builds.
        /// </summary>
        public static bool isDebugBuild { get { return false; } }

        static void Write(string level, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (s_lock)
            {
                if (level == null) Console.Out.WriteLine(text);
                else Console.Out.WriteLine(level + ": " + text);
            }
        }

        public static void Log(object message) { Write(null, message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }
        public static void LogException(Exception exception) { Write("Exception", exception); }
    }
}
