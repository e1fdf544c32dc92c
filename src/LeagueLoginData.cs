/*
 * Holds the league part of the server's login reply, filled by Json.NET from snake_case keys and
 * read by LeagueManager.InitFromServerData.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public class LeagueLoginData : DataContainer
{
    [JsonProperty("all_leagues")]
    public List<LeagueContainer> AllLeagues;

    [JsonProperty("current_league")]
    public int CurrentLeagueId;

    [JsonProperty("league_end_time")]
    public long LeagueEndTimestamp;

    [JsonProperty("leagues_locked")]
    public bool AreLeaguesLocked;

    [JsonProperty("min_leagues_level")]
    public int MinLeaguesLevel;
}
