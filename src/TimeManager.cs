/*
 * Builds a clock from a server timestamp plus the local time that has passed since Init, so later
 * changes to the device clock do not move Now. Init must run first; before that ServerUTC is the
 * default DateTime and Now counts up from it.
 */
using UnityEngine;
using System;

public class TimeManager
{
    public const int SECOND_IN_HOUR = 3600;

    private static readonly DateTime UnixEpoch =
        new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public static DateTime ServerUTC;
    private static float localTimeAtInit;

    public static DateTime Now {
        get { 
            // For example, if Init set ServerUTC to 12:00:00 and 90 s have passed locally, Now is
            // 12:01:30.
            return ServerUTC.AddSeconds (GetDeltaSinceInit ());
        }
    }

    public static DateTime Today {
        get {
            try {
                // Subtracting the time of day gives midnight of the current server-aligned day; on
                // an out-of-range error it logs and returns Now instead.
                return Now.Subtract (Now.TimeOfDay);
            } catch (ArgumentOutOfRangeException) {
                Debug.LogError ("Error fetching today: " + Now + ", time: " + Now.TimeOfDay);
            }
            return Now;
        }
    }

    public static double GetDeltaSinceInit ()
    {
        float curTime;

        // Time.time follows Time.timeScale, so tests can speed the clock up or pause it;
        // realtimeSinceStartup does not follow it.
        if (HossimSettings.IsTesting)
            curTime = Time.time;
        else
            curTime = Time.realtimeSinceStartup;

        return curTime - localTimeAtInit;
    }

    public static void Init (double utcTimestamp = 0d)
    {
        // A timestamp of 0 means none was given, so the device's own UTC clock is used.
        if (utcTimestamp == 0d)
            ServerUTC = DateTime.UtcNow;
        else
            ServerUTC = TimeManager.UnixTimeStampToDateTime (utcTimestamp);
        if (HossimSettings.IsTesting)
            localTimeAtInit = Time.time;
        else
            localTimeAtInit = Time.realtimeSinceStartup;
    }

    public static DateTime UnixTimeStampToDateTime (double unixTimeStamp)
    {
        return UnixEpoch.AddSeconds (unixTimeStamp);
    }

    public static long DateTimeToUnixTimeStamp (DateTime time)
    {
        // The cast drops fractional seconds.
        return (long)(time - UnixEpoch).TotalSeconds;
    }

    public static DateTime GetFutureDateTime (double secondsInFuture)
    {
        return Now.AddSeconds (secondsInFuture);
    }

    public static double GetSecondsUntil (DateTime time)
    {
        // Times at or before Now give 0, so the result is never negative.
        if (time.CompareTo (Now) <= 0) {
            return 0d;
        }
        return (time.Subtract (Now)).TotalMilliseconds / 1000d;
    }
}
