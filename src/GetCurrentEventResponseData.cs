/*
 * Holds the server's JSON reply about the current city event, mapped by Newtonsoft.Json property
 * names onto the event itself, the player's participation and registration state, entry fee,
 * score, goals and rewards.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class GetCurrentEventResponseData
{
    [JsonProperty("active_event")]
    public CityEventContainer ActiveEvent;
    [JsonProperty("is_participating_in_event")]
    public bool IsParticipatingInEvent;

    [JsonProperty("can_register_for_event")]
    public bool CanRegisterForEvent;
    [JsonProperty("entry_fee")]
    public int EntryFee;
    [JsonProperty("active_event_score")]
    public int ActiveEventScore;
    [JsonProperty("goal_scores")]
    public int[] GoalScores;
    /// <summary>
    /// Newtonsoft.Json converts the JSON object's keys into this dictionary's integer keys.
    /// </summary>
    [JsonProperty("rewards")]
    public Dictionary<int, SupportGiftContainer> RankingRewards;
    [JsonProperty("goal_tiers")]
    public List<CityEventGoalTierContainer> GoalTiers;
}
