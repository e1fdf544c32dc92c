/*
 * Reports app metadata from Unity's Application class plus fixed values, and caches the
 * advertising identifier. RequestIDFA queues a coroutine on the main-thread dispatcher that asks
 * the platform for the ID. The callback fills the cache, or the device ID is stored when the
 * request cannot be made. GetAppAdvertisingId only reads that cache, so calling it first logs an
 * exception and returns null.
 */
using System.Collections;
using UnityEngine;

public class AppUtil
{
    /// <summary>
    /// Stays null until the callback or the device-ID fallback assigns it.
    /// </summary>
    private static string appIDFA;

    public static int GetAppBundleCode()
    {
        return 147;
    }

    public static string GetGameVersionCode()
    {
        return Application.version;
    }

    public static string GetAppIdentifier()
    {
        return Application.identifier;
    }

    public static RuntimePlatform GetClientType()
    {
        return Application.platform;
    }

    public static string GetPublicKey()
    {
        return "YOUR_STORE_PUBLIC_KEY";
    }

    public static string GetAppAdvertisingId ()
    {
        if (appIDFA == null)
        {
            CrashManager.LogException("Application", "Requested IDFA, but IDFA is not retrieved!");
        }

        return appIDFA;
    }

    public static void RequestIDFA()
    {
        UnityMainThreadDispatcher.Instance().Enqueue(requestAppIDFA());
    }

    private static IEnumerator requestAppIDFA()
    {

        if (!Application.RequestAdvertisingIdentifierAsync(
              delegate (string advertisingId, bool trackingEnabled, string error)
              {
                  if (!string.IsNullOrEmpty(error))
                  {
                      CrashManager.LogException("Application", error);
                  }

                  Debug.Log("Retrieved app IDFA: " + advertisingId + ". Tracking enabled: " + trackingEnabled);
                  // Assigned even after an error was logged.
                  appIDFA = advertisingId;
              }
              ))
        {
            // The request returns false when the platform cannot serve it, so the callback never
            // runs.
            appIDFA = ServerSettings.GetDeviceId();
        }

        yield break;
    }
}
