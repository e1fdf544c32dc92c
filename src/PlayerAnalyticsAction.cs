/*
 * An analytics record serialized to JSON as "type" and "data", with the action data carried as a
 * plain string.
 */
using Newtonsoft.Json;

public class PlayerAnalyticsAction
{
    [JsonProperty("type")]
    public ActionType ActionType;

    [JsonProperty("data")]
    public string ActionData;

    public PlayerAnalyticsAction(ActionType type, string data)
    {
        this.ActionType = type;
        this.ActionData = data;
    }
}
