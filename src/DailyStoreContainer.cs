/*
 * Converts the warehouse daily store to and from JSON-mapped lists. The constructor copies the
 * sale items, counts, purchased indices and refresh end time, and InitDailyStore writes them back
 * into an existing store.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class DailyStoreContainer
{
    [JsonProperty("items_for_sale")]
    public List<WarehouseItemType> ItemsForSale;
    [JsonProperty("item_counts")]
    public List<int> ItemCounts;    
    [JsonProperty("purchased_items")]
    public List<int> PurchasedItems; 
    [JsonProperty("refresh_time")]
    public long StoreRefreshTime;

    public DailyStoreContainer(WarehouseDailyStore store)
    {
        // With a null store every list stays null and the refresh time stays 0.
        if (store == null) return;
        
        ItemsForSale = new List<WarehouseItemType>();
        if (store.ItemsForSale != null)
        {
            for (int i = 0; i < store.ItemsForSale.Length; i++)
            {
                ItemsForSale.Add(store.ItemsForSale[i]);
            }
        }

        ItemCounts = new List<int>();
        if (store.ItemCounts != null)
        {
            for (int i = 0; i < store.ItemCounts.Length; i++)
            {
                ItemCounts.Add(store.ItemCounts[i]);
            }
        }

        PurchasedItems = new List<int>();
        if (store.PurchasedItems != null)
        {
            foreach (var purchasedItemIndex in store.PurchasedItems)
            {
                PurchasedItems.Add(purchasedItemIndex);
            }
        }

        if (store.StoreRefreshTimer != null)
        {
            // Only the timer's end is kept, as a Unix timestamp; a missing timer leaves 0.
            StoreRefreshTime = TimeManager.DateTimeToUnixTimeStamp(store.StoreRefreshTimer.EndTime);
        }
    }

    public void InitDailyStore(WarehouseDailyStore store)
    {
        if (store == null) return;
        
        if (store.ItemsForSale != null)
        {
            // Writes into the store's existing arrays up to the shorter length. Extra saved
            // entries are dropped and extra slots keep their current values.
            for (int i = 0; i < ItemsForSale.Count && i < store.ItemsForSale.Length; i++)
            {
                store.ItemsForSale[i] = ItemsForSale[i];
            }
        }

        if (store.PurchasedItems != null)
        {
            // Saved purchase indices are added to whatever the store already holds.
            for (int i = 0; i < PurchasedItems.Count; i++)
            {
                store.PurchasedItems.Add(PurchasedItems[i]);
            }
        }
        
        if (ItemCounts != null && store.ItemCounts != null)
        {
            for (int i = 0; i < ItemCounts.Count && i < store.ItemCounts.Length; i++)
            {
                store.ItemCounts[i] = ItemCounts[i];
            }
        }
        
        // The timer is rebuilt to run from the current time to the saved end time.
        store.StoreRefreshTimer = new TimeObject(TimeManager.Now,TimeManager.UnixTimeStampToDateTime(StoreRefreshTime));
    }
}
