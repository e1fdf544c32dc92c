/*
 * Ping reply body holding the maintenance and lost_session flags read from JSON.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class PingResponseData
{
    [JsonProperty("maintenance")]
    public bool IsMaintenance;

    [JsonProperty("lost_session")]
    public bool HasLostSession;
}
