/*
 * Holds the list of analytics actions for a session, serialized as session_actions; the static
 * factory returns a container whose list is still null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class PlayerAnalyticsContainer : DataContainer {
    [JsonProperty("session_actions")]
    public List<PlayerAnalyticsAction> SessionActions;

    public PlayerAnalyticsContainer() {
    }

    public static PlayerAnalyticsContainer GetSessionAnalyticsContainer() {
        PlayerAnalyticsContainer playerAnalyticsContainer = new PlayerAnalyticsContainer();
        return playerAnalyticsContainer;
    }
}
