// Stands in for the Unity engine's UnityEngine.Analytics.Analytics (written from the game's calls,
// not Unity's source). Nothing is sent: each event is logged as one line.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok = 0,
        NotInitialized = 1,
        AnalyticsDisabled = 2,
        TooManyItems = 3,
        SizeLimitReached = 4,
        TooManyRequests = 5,
        InvalidData = 6,
        UnsupportedPlatform = 7
    }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName)
        {
            Debug.Log("[Analytics] " + customEventName);
            return AnalyticsResult.Ok;
        }

        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            StringBuilder sb = new StringBuilder("[Analytics] ").Append(customEventName);
            if (eventData != null)
            {
                foreach (KeyValuePair<string, object> kv in eventData) sb.Append(' ').Append(kv.Key).Append('=').Append(kv.Value);
            }
            Debug.Log(sb.ToString());
            return AnalyticsResult.Ok;
        }
    }
}
