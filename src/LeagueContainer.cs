/*
 * JSON-mapped league data as received. League copies each field, taking "id" as its Id and
 * "rewards" as the per-standing gift boxes.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public class LeagueContainer : DataContainer
{
    [JsonProperty("name")]
    public string Name;

    [JsonProperty("id")]
    public int LeagueId;

    [JsonProperty("promoted_players")]
    public int PromotedPlayers;

    [JsonProperty("relegated_players")]
    public int RelegatedPlayers;

    [JsonProperty("bonuses")]
    public LeagueBonusesContainer LeagueBonuses;

    [JsonProperty("rewards")]
    public List<GiftBoxType> GroupStandingRewards;
}
