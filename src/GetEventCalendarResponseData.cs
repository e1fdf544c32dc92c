/*
 * Receives the server's event calendar as a JSON list of city events.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class GetEventCalendarResponseData
{
    [JsonProperty("events")]
    public List<CityEventContainer> Events;
}
