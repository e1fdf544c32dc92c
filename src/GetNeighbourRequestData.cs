/*
 * Request payload naming a neighbour by player id and Facebook id; the constructor takes them in
 * that order.
 */
using Newtonsoft.Json;

public class GetNeighbourRequestData : ServerRequestData
{
    [JsonProperty("facebook_id")]
    public string FacebookId;
    [JsonProperty("id")]
    public string PlayerId;
    
    public GetNeighbourRequestData(string id, string facebookId)
    {
        PlayerId = id;
        FacebookId = facebookId;
    }
}
