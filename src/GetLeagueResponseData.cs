/*
 * Server reply describing a league group: its players, plus how many are promoted and how many
 * relegated, as plain counts.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class GetLeagueResponseData
{
    [JsonProperty("group_players")]
    public List<LeaderboardPlayerContainer> GroupPlayers;
    [JsonProperty("promoted_players")]
    public int PromotedPlayers;
    [JsonProperty("relegated_players")]
    public int RelegatedPlayers;
}
