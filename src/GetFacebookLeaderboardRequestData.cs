/*
 * Request payload carrying a set of Facebook ids, serialized as the facebook_ids array.
 */
using Newtonsoft.Json;

public class GetFacebookLeaderboardRequestData : ServerRequestData
{
    [JsonProperty("facebook_ids")]
    public string[] FacebookIds;

    public GetFacebookLeaderboardRequestData(string[] facebookIds)
    {
        FacebookIds = facebookIds;
    }
}
