/*
 * Where the game server is and who this device is. The server address is a setting: the
 * HOSSIM_SERVER_URL environment variable, else the "ServerUrl" PlayerPrefs key, else this
 * machine's loopback on DefaultPort. HttpCommMethod posts every request to GetHttpUrl();
 * WebSocketCommMethod reads GetWsUrl(). The device id is made once and kept in PlayerPrefs.
 */
using System;
using UnityEngine;

public class ServerSettings
{
    public const int DefaultPort = 8787;
    public const string ServerUrlEnvironmentVariable = "HOSSIM_SERVER_URL";
    public const string ServerUrlPrefsKey = "ServerUrl";

    private const string DeviceIdPrefsKey = "DeviceId";
    private const string HttpPath = "/api";
    private const string WsPath = "/ws";

    /// <summary>
    /// Chosen by the login screen's production and testing buttons. Both reach the server that
    /// the address setting names; the flag only records which one the player picked.
    /// </summary>
    public static bool UsingProductionServer = true;

    public static string GetDeviceId()
    {
        string deviceId = PlayerPrefs.GetString(DeviceIdPrefsKey, string.Empty);
        if (string.IsNullOrEmpty(deviceId))
        {
            deviceId = Guid.NewGuid().ToString("N");
            PlayerPrefs.SetString(DeviceIdPrefsKey, deviceId);
            PlayerPrefs.Save();
        }
        return deviceId;
    }

    /// <summary>
    /// Base address of the server, without a trailing slash, e.g. "http://127.0.0.1:8787".
    /// </summary>
    public static string GetServerUrl()
    {
        string url = Environment.GetEnvironmentVariable(ServerUrlEnvironmentVariable);
        if (string.IsNullOrEmpty(url))
        {
            url = PlayerPrefs.GetString(ServerUrlPrefsKey, string.Empty);
        }
        if (string.IsNullOrEmpty(url))
        {
            url = "http://127.0.0.1:" + DefaultPort;
        }
        return url.TrimEnd('/');
    }

    public static string GetHttpUrl()
    {
        return GetServerUrl() + HttpPath;
    }

    public static string GetWsUrl()
    {
        string url = GetServerUrl();
        if (url.StartsWith("https://"))
        {
            url = "wss://" + url.Substring("https://".Length);
        }
        else if (url.StartsWith("http://"))
        {
            url = "ws://" + url.Substring("http://".Length);
        }
        return url + WsPath;
    }
}
