/*
 * Server reply pairing a neighbour's player id with their hospital data.
 */
using Newtonsoft.Json;

public class GetNeighbourResponseData
{
    [JsonProperty("player_id")]
    public string PlayerId;
    [JsonProperty("hospital")]
    public HospitalContainer HospitalContainer;
}
