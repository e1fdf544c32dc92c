/*
 * JSON shape for a city, holding its name and its list of players, with fields mapped by
 * Newtonsoft.Json.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class CityContainer
{
    [JsonProperty("name")]
    public string Name;

    [JsonProperty("players")]
    public List<CityPlayerContainer> CityPlayers;

    public static CityContainer FromJson(string json)
    {
        return new CityContainer();
    }
}
