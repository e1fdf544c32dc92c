/*
 * Holds the player's inventory as a growable list of storage slots, an overflow list for items
 * that do not fit, and a production component. Adding fills existing stacks of the same type, then
 * empty slots, and sends any remainder to overflow. Removing drains the smallest same-type stacks
 * first. Stock and space checks read only storage slots, so overflow items count for neither until
 * TryToStoreOverflow moves whole overflow slots back once they fit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Warehouse game logic
/// - all items, money items, production item slots are stored in this class
/// </summary>
public class Warehouse
{
    private static Warehouse instance;
    /// <summary>
    /// Lazily creates one shared instance on first read; assigning replaces it, and assigning null
    /// makes the next read build a fresh warehouse.
    /// </summary>
    public static Warehouse PlayerWarehouse
    {
        get
        {               
            if (instance == null)
            {
                instance = new Warehouse();
            }
            return instance;
        }
        set
        {
            instance = value;
        }
    }

    public WarehouseProductionComponent Production;

    /// <summary>
    /// Its count is the number of unlocked slots; empty slots stay in the list and are reused for
    /// any item type.
    /// </summary>
    public List<WarehouseStorageSlot> StorageSlots;

    // Separate storage slots for overflow
    public List<WarehouseStorageSlot> OverflowSlots;

    // event for UI handling
    public Action onWarehouseChange;

    /// <summary>
    /// Starts with the configured initial number of new storage slots and an empty overflow list.
    /// </summary>
    public Warehouse()
    {
        Production = new WarehouseProductionComponent(
            WarehouseProductionType.Regular, 
            HossimSettings.InitialWarehouseProductionSlots, 
            HossimSettings.MaxWarehouseProductionSlots, 
            HossimSettings.WarehouseProductionSlotUnlockCosts);


        StorageSlots = new List<WarehouseStorageSlot>();
        int storageSlots = HossimSettings.InitialWarehouseStorageSlots;
        for (int i = 0; i < storageSlots; i++)
        {
            StorageSlots.Add(new WarehouseStorageSlot());
        }

        OverflowSlots = new List<WarehouseStorageSlot>();
    }

    // get total stocks for a certain item type
    public int GetItemStocks(WarehouseItemType itemType)
    {
        // Sums counts over storage slots of this type only; overflow slots are not included.
        var stocks = 0;

        for (int i = 0; i < StorageSlots.Count; i++)
        {
            if (StorageSlots[i].ItemType == itemType)
            {
                stocks += StorageSlots[i].Count;
            }
        }

        return stocks;
    }

    // can fit an item into warehouse?
    public bool CanAddItem(WarehouseItemType itemType, int count = 1)
    {
        long remainingSpace = GetRemainingSpace(itemType);
        return remainingSpace >= count;
    }

    // get remaining space in warehouse for an item type
    public long GetRemainingSpace(WarehouseItemType itemType)
    {
        // Free room in same-type slots is always counted, and each empty slot adds a full stack:
        // two same-type slots with 3 and 5 free, plus two empty slots at stack size 10, give 8 +
        // 20 = 28.
        List<WarehouseStorageSlot> slots = GetStorageSlots(itemType);
        List<WarehouseStorageSlot> emptySlots = GetEmptyStorageSlots();

        int remainingSpace = 0;
        for (int i = 0; i < slots.Count; i++)
        {
            remainingSpace += slots[i].GetRemainingCapacity();
        }

        if (emptySlots.Count == 0)
        {
            return remainingSpace;
        }

        // The unlimited-capacity setting is consulted only when at least one empty slot exists;
        // then any amount is reported as fitting.
        if (HossimSettings.UnlimitedStorageSlotCapacity)
        {
            return int.MaxValue;
        }

        int itemStackSize = WarehouseItemDefinition.GetItemMaxStack(itemType);
        remainingSpace += emptySlots.Count * itemStackSize;
        
        return remainingSpace;
    }

    public List<WarehouseStorageSlot> GetStorageSlots(WarehouseItemType itemType)
    {
        var slots = new List<WarehouseStorageSlot>();
        for(int i = 0; i < StorageSlots.Count; i++)
        {
            if(StorageSlots[i].ItemType == itemType)
            {
                slots.Add(StorageSlots[i]);
            }
        }
        return slots;
    }

    public List<WarehouseStorageSlot> GetEmptyStorageSlots()
    {
        var emptySlots = new List<WarehouseStorageSlot>();
        for (int i = 0; i < StorageSlots.Count; i++)
        {
            if (StorageSlots[i].IsEmpty)
            {
                emptySlots.Add(StorageSlots[i]);
            }
        }
        return emptySlots;
    }

    // add an item to the warehouse
    public void AddItem(WarehouseItemType itemType, int count = 1)
    {
        if (count == 0)
        {
            return;
        }

        // First pass tops up slots already holding this type; slot.AddItem's return value is
        // subtracted from count, so it is treated as the amount actually stored.
        List<WarehouseStorageSlot> slots = GetStorageSlots(itemType);
        for (int i = 0; i < slots.Count; i++)
        {
            WarehouseStorageSlot slot = slots[i];
            int remainder = slot.AddItem(count);
            count -= remainder;

            if (count == 0)
            {
                // The change event fires only once the whole count is stored, and never while the
                // hospital is loading or saving.
                if (onWarehouseChange != null && !GameStateManager.IsLoadingSavingHospital)
                {
                    onWarehouseChange();
                }
                return;
            }
        }

        if (count > 0)
        {
            // Second pass walks all slots in list order, claiming empty slots for this type and
            // skipping slots that hold other types.
            for (int i = 0; i < StorageSlots.Count; i++)
            {
                WarehouseStorageSlot slot = StorageSlots[i];

                if (slot.IsEmpty)
                {
                    slot.Init(itemType);
                }
                else if (slot.ItemType != itemType)
                {
                    continue;
                }

                int remainder = slot.AddItem(count);
                count -= remainder;

                if (count == 0)
                {
                    if (onWarehouseChange != null && !GameStateManager.IsLoadingSavingHospital)
                    {
                        onWarehouseChange();
                    }
                    return;
                }
            }
        }

        // Whatever still does not fit goes to overflow, without raising the change event.
        if (count > 0)
        {
            AddContentsToOverflow(itemType, count);
        }
    }
    
    // remove an item from warehouse storage
    public void RemoveItem(WarehouseItemType itemType, int count = 1)
    {
        // Does nothing when no storage slot holds this type.
        List<WarehouseStorageSlot> slots = GetStorageSlots(itemType);
        if(slots == null || slots.IsEmpty())
        {
            return;
        }
        // Clear slots with fewer items first
        slots.Sort(new Comparison<WarehouseStorageSlot>((s1, s2) => s1.Count.CompareTo(s2.Count)));
        
        // Stacks are visited smallest first, and each slot.RemoveItem result is subtracted from
        // count as the amount taken.
        for (int i = 0; i < slots.Count; i++)
        {
            WarehouseStorageSlot slot = slots[i];
            int remainder = slot.RemoveItem(count);
            count -= remainder;

            if (count == 0)
            {
                if (onWarehouseChange != null && !GameStateManager.IsLoadingSavingHospital)
                {
                    onWarehouseChange();
                }
                return;
            }
        }
    }

    /// <summary>
    /// Removes each listed type independently through RemoveItem; ItemStockCheck is the separate
    /// test for whether every count is held.
    /// </summary>
    public void RemoveItems(Dictionary<WarehouseItemType, int> items)
    {
        if (items == null || items.Count == 0)
        {
            return;
        }
        foreach(WarehouseItemType itemType in items.Keys)
        {
            this.RemoveItem(itemType, items[itemType]);
        }
    }

    // clear the entire warehouse
    public void ClearWarehouse()
    {
        // Empties storage slot contents but keeps the slot count, then clears production and
        // discards overflow.
        ClearStorage();
        Production.Clear();
        ClearOverflow();
    }

    // get number of items in storage
    public int GetStoredItemsCount()
    {
        var count = 0;
        for (int i = 0; i < StorageSlots.Count; i++)
        {
            var slot = StorageSlots[i];
            count += slot.Count;
        }

        return count;
    }

    /// <summary>
    /// Check if you have the items in your warehouse for crafting/building
    /// </summary>
    public bool ItemStockCheck(Dictionary<WarehouseItemType, int> items)
    {
        // A null or empty requirement is always met; otherwise each type's storage stock must
        // reach its required count, e.g. needing 3 with 2 stored fails.
        if (items == null || items.Count == 0)
        {
            return true;
        }
        foreach (WarehouseItemType itemType in items.Keys)
        {
            int itemStocks = this.GetItemStocks(itemType);
            if (itemStocks < items[itemType])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Each entry goes through AddItem, so each type may partly spill into overflow.
    /// </summary>
    public void AddItems(Dictionary<WarehouseItemType, int> items)
    {

        if (items == null || items.Count == 0)
        {
            return;
        }
        foreach (var itemData in items)
        {
            AddItem(itemData.Key, itemData.Value);
        }
    }

    // What items can be equipped to a given slot?
    public HashSet<WarehouseItemType> GetSlotEquippableItems(IEquipmentSlot slot)
    {
        // A null slot yields null rather than an empty set; otherwise the set holds each distinct
        // type, from non-empty storage slots, that the slot can equip.
        if (slot == null)
        {
            return null;
        }

        var equippableItems = new HashSet<WarehouseItemType>();
        for (int i = 0; i < StorageSlots.Count; i++)
        {
            WarehouseStorageSlot itemSlot = StorageSlots[i];

            if (itemSlot.IsEmpty)
            {
                continue;
            }

            if (slot.CanEquip(itemSlot.ItemType))
            {
                equippableItems.Add(itemSlot.ItemType);
            }
        }

        return equippableItems;
    }

    // try to unlock a new storage slot
    public bool TryUnlockNewStorageSlot()
    {
        if (!CanUnlockNewStorageSlot())
        {
            return false;
        }

        // The price is read before the slot is created because it depends on the current slot
        // count; the slot is added only if premium payment succeeds, and analytics reads the count
        // after the addition.
        var price = GetStorageSlotUnlockPrice();

        if (PlayerProfile.CurrentPlayer.Pay(price, Currency.Premium))
        {
            CreateNewStorageSlot();
            UIController.Instance.PlayerReceivedPremiumMoney(-price);

            // send analytics
            AnalyticsManager.SendOnlineAnalytics("D_WarehouseStorageSlotUnlocked", AnalyticsManager.DiamondCostAndSlotIndexDictionary(price, StorageSlots.Count));

            var gameParams = AlleTro.Analytics.EventDefinitions.CreatePurchaseParams(
                category: "Warehouse",
                subcategory: "WarehouseSlotPurchase",
                purchasedItem: string.Empty,
                costs: AlleTro.Analytics.EventDefinitions.GetDiamondParams(price));
            AnalyticsManager.SendAlleTroBalanceChangeEvent(gameParams);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Adds a slot without charging, and does nothing once the configured maximum is reached.
    /// </summary>
    public void CreateNewStorageSlot()
    {
        if (!CanUnlockNewStorageSlot())
        {
            return;
        }

        var newSlot = new WarehouseStorageSlot();
        StorageSlots.Add(newSlot);
    }

    public bool CanUnlockNewStorageSlot()
    {
        int currentSlots = StorageSlots.Count;
        int maxSlots = HossimSettings.MaxWarehouseStorageSlots;

        return currentSlots < maxSlots;
    }

    /// <summary>
    /// With no slots beyond the initial count, the price is the base; otherwise it is base × mod ×
    /// extra slots, truncated, e.g. base 10, mod 1.5 and 2 extra slots give 30.
    /// </summary>
    public int GetStorageSlotUnlockPrice()
    {
        int totalSlots = StorageSlots.Count;
        int extraSlots = totalSlots - HossimSettings.InitialWarehouseStorageSlots;
        int baseStorageSlotPrice = HossimSettings.BaseStorageSlotPrice;

        if (extraSlots == 0)
        {
            return baseStorageSlotPrice;
        }

        float mod = HossimSettings.StorageSlotPriceMod;
        float price = baseStorageSlotPrice * mod * extraSlots;
        return (int)price;
    }

    public void SortStorage()
    {
        if (StorageSlots == null)
        {
            return;
        }

        // re-stack contents of partially filled slots
        for (int i = 0; i < StorageSlots.Count; i++)
        {
            WarehouseStorageSlot slot = StorageSlots[i];

            if (slot.IsEmpty)
            {
                continue;
            }

            if (slot.GetRemainingCapacity() == 0)
            {
                continue;
            }

            // A partly filled slot is emptied and its items are re-added through AddItem, which
            // tops up other same-type stacks first, merging partial stacks.
            var count = slot.Count;
            var itemType = slot.ItemType;
            slot.Clear();
            AddItem(itemType, count);
        }

        // sort storage slots 
        StorageSlots.Sort(new Comparison<WarehouseStorageSlot>((WarehouseStorageSlot s1, WarehouseStorageSlot s2) =>
        {
            // Order is non-empty before empty, then by item type enum value ascending, then larger
            // counts first within a type.
            if (s1.IsEmpty || s2.IsEmpty)
            {
                return s1.IsEmpty == s2.IsEmpty ? 0 : s1.IsEmpty ? 1 : -1; // empty last
            }

            var itemType = s1.ItemType.CompareTo(s2.ItemType) ;
            return itemType == 0 ? s2.Count.CompareTo(s1.Count) : itemType; // item type -> count
        }));
    }

    // clear contents of all storage slots, but keep same size
    private void ClearStorage()
    {
        for (int i = 0; i < StorageSlots.Count; i++)
        {
            WarehouseStorageSlot slot = StorageSlots[i];
            if (slot != null)
            {
                slot.Clear();
            }
        }
    }
    
    /// <summary>
    /// Wraps the count in a temporary slot so AddSlotToOverflow can merge it into existing overflow
    /// stacks.
    /// </summary>
    public bool AddContentsToOverflow(WarehouseItemType itemType, int count)
    {
        WarehouseStorageSlot contents = new WarehouseStorageSlot();
        contents.Init(itemType);
        contents.AddItem(count);
        return AddSlotToOverflow(contents);
    }

    //clears passed in slot after moving contents into overflow
    public bool AddSlotToOverflow(WarehouseStorageSlot slot)
    {
        if(slot == null)
        {
            return false;
        }
        // Merges into overflow slots of the same type or empty ones, appends a new slot for any
        // remainder, then clears the caller's slot; returns false only for a null slot.
        WarehouseItemType itemType = slot.ItemType;
        int countToMove = slot.Count;

        for (int i = 0; i < OverflowSlots.Count; i++)
        {
            var curSlot = OverflowSlots[i];

            if(curSlot.IsEmpty)
            {
                curSlot.Init(itemType);
            }
            else if(curSlot.ItemType != itemType)
            {
                continue;
            }
    
            var remainder = curSlot.AddItem(countToMove);
            countToMove -= remainder;

            if(countToMove == 0)
            {
                break;
            }
        }

        if (countToMove > 0)
        {
            WarehouseStorageSlot newContents = new WarehouseStorageSlot();
            newContents.Init(itemType);
            newContents.AddItem(countToMove);
            OverflowSlots.Add(newContents);
        }

        slot.Clear();
        return  true;
    }

    public bool RemoveSlotFromOverflow(WarehouseStorageSlot slot)
    {
        if(slot == null)
        {
            return false;
        }

        // All or nothing: the slot moves only if storage can take its whole count, and a partial
        // fit leaves it in overflow.
        if (slot.IsEmpty || !CanAddItem(slot.ItemType, slot.Count))
        {
            return false;
        }
        AddItem(slot.ItemType, slot.Count);
        OverflowSlots.Remove(slot);        
        
        return true;
    }

    // try to move overflow contents back into storage
    public void TryToStoreOverflow()
    {
        if(!ShouldShowOverflowDialog())
        {
            return;
        }
        // Iterates backward because a successful move removes the slot from OverflowSlots, which
        // would shift later indices in a forward loop.
        for (int i = OverflowSlots.Count - 1; i >= 0; i--)
        {
            RemoveSlotFromOverflow(OverflowSlots[i]);
        }
    }

    // Clear overflow
    public void ClearOverflow()
    {
        OverflowSlots.Clear();
    }

    public bool ShouldShowOverflowDialog()
    {
        return OverflowSlots.Count > 0;
    }
}
