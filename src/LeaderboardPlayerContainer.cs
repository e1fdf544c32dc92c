/*
 * A JSON-mapped row for one leaderboard or league player; the server's "reputation" value is read
 * into Score.
 */
using EnhancedUI.EnhancedScroller;
using Newtonsoft.Json;


public class LeaderboardPlayerContainer : DataContainer
{
    [JsonProperty("reputation")]
    public long Score;
    /// <summary>
    /// LeagueGroupListController overwrites this with the player's 0-based position after sorting
    /// and sets IsOwnPlayer, which stays out of the JSON.
    /// </summary>
    [JsonProperty("rank")]
    public int Rank;
    [JsonProperty("name")]
    public string Name;
    [JsonProperty("player_id")]
    public string PlayerId;
    [JsonProperty("facebook_id")]
    public string FacebookId;
    [JsonProperty("level")]
    public int Level;
    [JsonProperty("beauty")]
    public int Beauty;
    //Custom Parameters
    [JsonIgnore]
    public bool IsOwnPlayer;
}
