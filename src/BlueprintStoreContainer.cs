/*
 * Converts the blueprint store's live state to and from a JSON snapshot. The constructor stores
 * the refresh timer's end as a Unix timestamp, along with the purchase flag and the player level.
 * InitBlueprintStore writes those values back, rebuilds the timer to run from now until the stored
 * end, and then recalculates the item price.
 */
using Newtonsoft.Json;

public class BlueprintStoreContainer
{
    [JsonProperty("refresh_timer")]
    public long StoreRefreshTime;

    [JsonProperty("has_purchased")]
    public bool HasPurchasedItems;

    [JsonProperty("player_level")]
    public int PlayerLevel;

    public BlueprintStoreContainer(BlueprintStore blueprintStore)
    {
        if (blueprintStore == null)
        {
            return;
        }

        if (blueprintStore.RefreshTimer != null)
        {
            StoreRefreshTime = TimeManager.DateTimeToUnixTimeStamp(blueprintStore.RefreshTimer.EndTime);
        }
        HasPurchasedItems = blueprintStore.HasPurchasedToday;
        PlayerLevel = blueprintStore.PlayerLevelOnInit;
    }

    public void InitBlueprintStore(BlueprintStore blueprintStore)
    {
        if (blueprintStore == null)
        {
            return;
        }

        var refreshTime = TimeManager.UnixTimeStampToDateTime(StoreRefreshTime);

        if (blueprintStore.RefreshTimer != null)
        {
            blueprintStore.RefreshTimer.InitTimer(TimeManager.Now, refreshTime);
        }
        else
        {
            blueprintStore.RefreshTimer = new TimeObject(TimeManager.Now, refreshTime);
        }

        blueprintStore.HasPurchasedToday = HasPurchasedItems;
        blueprintStore.PlayerLevelOnInit = PlayerLevel;

        // Runs last so it sees the restored timer, purchase flag and level.
        blueprintStore.RefreshItemPrice();
    }
}
