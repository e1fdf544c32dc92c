/*
 * Parsed form of an event's details JSON, holding its goal entries and art type.
 */
using Newtonsoft.Json;

public class CityEventDetailsContainer
{
    [JsonProperty("goals")]
    public CityEventGoalContainer[] Goals;

    [JsonProperty("art_type")]
    public CityEventArtType EventArtType;
}
