/*
 * Login request body that Json.NET sends under snake_case names. The constructor takes the account
 * ids and the session flag from its arguments, and fills the bundle version, the current language
 * code and the client type from the app. Hospital, Player and LocalTimeAway are not set here and
 * stay null or zero until a caller assigns them.
 */
using Newtonsoft.Json;
using UnityEngine;

public class LoginRequestData : ServerRequestData
{
    [JsonProperty("device_id")]
    public string DeviceId;
    [JsonProperty("facebook_id")]
    public string FacebookId;
    [JsonProperty("google_id")]
	public string GoogleId;
	[JsonProperty("game_version")]
	public int GameVersion;
	[JsonProperty("client_type")]
	public int ClientType;
	[JsonProperty("remove_other_sessions")]
	public bool RemoveOtherSessions;
    [JsonProperty("language_code")]
    public string LanguageCode;

    [JsonProperty("hospital")]
    public HospitalContainer Hospital;
    [JsonProperty("player")]
    public PlayerContainer Player;

    [JsonProperty("local_time_away")]
    public long LocalTimeAway;

    public LoginRequestData(string deviceId, string facebookId = null, string googleId = null, bool removeOtherSessions = false)
    {
        this.DeviceId = deviceId;
        this.FacebookId = facebookId;
		this.GoogleId = googleId;
		this.RemoveOtherSessions = removeOtherSessions;
        this.GameVersion = AppUtil.GetAppBundleCode();
        this.LanguageCode = LocalizationManager.GetCurrentLanguageCode();
		// The client type is sent as its enum's integer value.
		this.ClientType = (int)AppUtil.GetClientType ();
    }

}
