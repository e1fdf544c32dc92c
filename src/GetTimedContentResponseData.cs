/*
 * Server reply whose JSON content array becomes timed content containers.
 */
using Newtonsoft.Json;

public class GetTimedContentResponseData
{
    [JsonProperty("content")]
    public TimedContentContainer[] TimedContent;
}
