using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class handles generating, refreshing, and purchasing daily warehouse store items.
/// 6 items of varying rarity, 1 of which is a blueprint.
/// </summary>
public class WarehouseDailyStore
{
    const int TOTAL_ITEMS = 6;
    private static WarehouseDailyStore instance;
    public static WarehouseDailyStore Instance
    {
        get
        {
            if(instance == null)
            {
                instance = new WarehouseDailyStore();
            }
            return instance;
        }
    }

    public WarehouseItemType[] ItemsForSale;
    public int[] ItemCounts;
    public HashSet<int> PurchasedItems;
    public TimeObject StoreRefreshTimer;

    public void Init()
    {
        ItemsForSale = new WarehouseItemType[TOTAL_ITEMS];
        ItemCounts = new int[TOTAL_ITEMS];
        PurchasedItems = new HashSet<int>();
        StoreRefreshTimer = new TimeObject(TimeManager.Now, TimeManager.GetFutureDateTime(86400d));
        RefreshStore();
    }
    
    // clear store contents
    public void Clear()
    {
        ItemsForSale = new WarehouseItemType[TOTAL_ITEMS];
        ItemCounts = new int[TOTAL_ITEMS];
        if(PurchasedItems != null)
        {
            PurchasedItems.Clear();
        }
        StoreRefreshTimer = new TimeObject(TimeManager.Now, TimeManager.Now);
    }

    // check if an item can be purchased (if the player has enough premium to buy, not already purchased, has warehouse space)
    public bool CanPurchase(int index)
    {
        if (PurchasedItems.Contains(index))
        {
            return false;
        }
        if(index < 0 || index >= ItemsForSale.Length)
        {
            return false;
        }
        
        WarehouseItemType itemType = ItemsForSale[index];
        int itemPrice = GetItemPrice(index);
        Currency currency = WarehouseItemDefinition.GetItemCurrency(itemType);
        return PlayerProfile.CurrentPlayer.CanPay(itemPrice,currency) && Warehouse.PlayerWarehouse.CanAddItem(itemType);
    }

    // try to purchase a warehouse daily store item
    public bool TryToPurchase(int index)
    {
        if (!CanPurchase(index)) // checks if we can afford, have space
        {
            return false;
        }
        WarehouseItemType itemType = ItemsForSale[index];

        int itemPrice = GetItemPrice(index);
        Currency currency = WarehouseItemDefinition.GetItemCurrency(itemType);
        if (PlayerProfile.CurrentPlayer.Pay(itemPrice, currency))
        {
            int count = ItemCounts[index];

            // add item to warehouse
            Warehouse.PlayerWarehouse.AddItem(itemType, count);
            
            RemoveItemForSale(index);

            if(currency == Currency.Regular)
            {
                UIController.Instance.PlayerReceivedMoney(-itemPrice);
            }
            else
            {
                UIController.Instance.PlayerReceivedPremiumMoney(-itemPrice);
            }

            // send analytics
            var gameParams = AlleTro.Analytics.EventDefinitions.CreatePurchaseParams(
                category: "DailyOffer",
                subcategory: "DailyOfferPurchase",
                purchasedItem: itemType.ToString(),
                costs: AlleTro.Analytics.EventDefinitions.GetCurrencyParams(itemPrice, currency));
            AnalyticsManager.SendAlleTroBalanceChangeEvent(gameParams);
            return true;
        }
        return false;
    }
    
    // gets item price (at index or for item type) based on type, amount.
    public int GetItemPrice(int index)
    {
        if(index < 0 || index >= ItemsForSale.Length)
        {
            return 0;
        }

        WarehouseItemType itemType = ItemsForSale[index];
        float itemPrice = WarehouseItemDefinition.GetItemPrice(itemType);
        int itemCount = ItemCounts[index];
        return (int)(itemPrice * itemCount);
    }

    // regenerate the store once the refresh timer has finished
    public void UpdateStep()
    {
        if (StoreRefreshTimer != null && StoreRefreshTimer.HasFinished) 
        {
            RefreshStore();
        }
    }

    // regenerates daily store items. Called a full refresh period has passed, or store has not been initialized.
    private void RefreshStore()
    {
        List<WarehouseItemType> items = GetNewItemsForSale();
        List<int> counts = GetNewItemCounts(items);
        
        PurchasedItems.Clear();
        for (int i = 0; i < items.Count; i++)
        {
            ItemsForSale[i] = items[i];
        }
        
        for(int i = 0; i < counts.Count; i++)
        {
            ItemCounts[i] = counts[i];
        }

        StoreRefreshTimer.InitTimer(TimeManager.Now, TimeManager.GetFutureDateTime(86400d)); // refresh every 24h
    }

    private void RemoveItemForSale(int index)
    {
        PurchasedItems.Add(index);
    }

    // generates 1 blueprint, 2 uncommon, 2 rare and 1 epic gear items
    public List<WarehouseItemType> GetNewItemsForSale()
    {
        List<WarehouseItemType> result = new List<WarehouseItemType>();
        for (int i = 0; i < TOTAL_ITEMS; i++)
        {
            float chance = UnityEngine.Random.value;

            WarehouseItemType itemToPick = WarehouseItemType.Misc_Blueprint;
            // first item is a blueprint always
            if(i == 0)
            {
                itemToPick = WarehouseItemType.Misc_Blueprint;
            }
            else if (i < 3)  // 2 uncommons
            {
                itemToPick = WarehouseItemDefinition.GetRandomGearReward(0);
            }
            else if (i < 5) // 2 rare
            {
                itemToPick = WarehouseItemDefinition.GetRandomGearReward(1);
            }
            else //1 epic
            {
                itemToPick = WarehouseItemDefinition.GetRandomGearReward(2);
            }

            result.Add(itemToPick);
        }

        return result;
    }

    // blueprint items always have a higher count
    public List<int> GetNewItemCounts(List<WarehouseItemType> items)
    {
        List<int> result = new List<int>();
        if(items == null)
        {
            return result;
        }

        for(int i = 0; i < items.Count; i++)
        {
            if(items[i] == WarehouseItemType.Misc_Blueprint)
            {
                result.Add(4);
            }
            else
            {
                result.Add(1);
            }
        }
        return result;
    }
}
