/*
 * Login reply that Json.NET fills field by field using the snake_case names. Any field missing
 * from the JSON keeps its default of null, 0 or false, which LoadHospitalFromLoginResponse checks
 * for the lists, leagues and event. TimeSpentAway and CurrentUtc drive the choice between the
 * device save and the server save, as well as the clock and the offline simulation.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

public class LoginResponseData
{
    [JsonProperty("player")]
    public PlayerContainer PlayerContainer;
    [JsonProperty("hospital")]
    public HospitalContainer HospitalContainer;
    [JsonProperty("lifetime_stats")]
    public HospitalAnalyticsContainer LifetimeStats;
    [JsonProperty("support_gifts")]
    public List<SupportGiftContainer> SupportGifts;
    [JsonProperty("leagues")]
    public LeagueLoginData LeaguesData;
    [JsonProperty("event_data")]
    public GetCurrentEventResponseData CurrentEventData;
    [JsonProperty("time_spent_away")]
    public long TimeSpentAway;
    [JsonProperty("current_utc")]
    public long CurrentUtc;
    [JsonProperty("is_maintenance")]
    public bool IsMaintenance;
	[JsonProperty("should_update_game")]
	public bool ShouldUpdateGame;
    [JsonProperty("should_register")]
    public bool ShouldRegister;
    [JsonProperty("active_session_exists")]
    public bool ActiveSessionExists;
    [JsonProperty("soomla_enabled")]
    public bool SoomlaEnabled;

    /// <summary>
    /// Marks the empty constructor for Json.NET, which then sets each field by its property name.
    /// </summary>
    [JsonConstructor]
    public LoginResponseData()
    {
    }
}
