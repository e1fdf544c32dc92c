// Stand-in for the AppsFlyer Unity SDK (global class AppsFlyer), written from the calls in
// src/LoginController.cs and src/AnalyticsManager.cs. Attribution events only log a line.
using System.Collections.Generic;
using UnityEngine;

public static class AppsFlyer
{
    public static void setAppsFlyerKey(string key)
    {
        Debug.Log("[AppsFlyer] dev key set");
    }

    public static void setAppID(string appId)
    {
        Debug.Log("[AppsFlyer] app id " + appId);
    }

    public static void init(string devKey, string callbackObject)
    {
        Debug.Log("[AppsFlyer] init, callbacks to " + callbackObject);
    }

    public static void setIsDebug(bool shouldEnable)
    {
        Debug.Log("[AppsFlyer] debug " + shouldEnable);
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Debug.Log("[AppsFlyer] event " + eventName + " (" + (eventValues == null ? 0 : eventValues.Count) + " values)");
    }
}
