using Newtonsoft.Json;

/// <summary>
/// JSON shape for one player of a city.
/// </summary>
public class CityPlayerContainer
{
    [JsonProperty("id")]
    public string PlayerId;

    [JsonProperty("name")]
    public string Name;

    [JsonProperty("level")]
    public int Level;

    [JsonProperty("reputation")]
    public int Reputation;
}
