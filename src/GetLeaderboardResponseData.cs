/*
 * Server reply carrying a list of leaderboard player entries and a single player rank.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class GetLeaderboardResponseData
{
    [JsonProperty("leaderboard")]
    public List<LeaderboardPlayerContainer> LeaderboardPlayers;
    [JsonProperty("player_rank")]
    public int PlayerRank;
}
