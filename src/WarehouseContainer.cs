using System;
using System.Collections.Generic;
using Newtonsoft.Json;

// handles saving / loading warehouse
// NOTE: whenever we add new warehouse slots, support for saving needs to be added here!
public class WarehouseContainer
{
    // items in warehouse storage
    [JsonProperty("warehouse")]
    public List<WarehouseItemType> WarehouseItems;

    // production slots (item type = null implies not produced yet)
    [JsonProperty("production_slots")]
    public List<WarehouseProductionSlotContainer> ProductionSlots;

    // Store number of unlocked storage slots. Don't store contents cause those are restored as warehouse items.
    [JsonProperty("storage_slots")]
    public int StorageSlots;

    [JsonConstructor]
    public WarehouseContainer() { }

    public WarehouseContainer(Warehouse warehouse)
    {
        if (warehouse == null)
        {
            return; // paranoid check
        }

        WarehouseItems = new List<WarehouseItemType>();
        foreach (WarehouseItemType itemType in EnumUtil.GetValues<WarehouseItemType>())
        {
            int itemCount = warehouse.GetItemStocks(itemType);
            while (itemCount > 0)
            {
                WarehouseItems.Add(itemType);
                itemCount--;
            }
        }

        ProductionSlots = new List<WarehouseProductionSlotContainer>();
        var productionSlots = warehouse.Production.ProductionSlots;
        for (int i = 0; i < productionSlots.Count; i++)
        {
            var productionSlotContainer = new WarehouseProductionSlotContainer(productionSlots[i]);
            ProductionSlots.Add(productionSlotContainer);
        }

        StorageSlots = warehouse.StorageSlots.Count;
    }

    public void InitWarehouse(Warehouse warehouse)
    {
        if (warehouse == null)
        {
            return;
        }

        // Warehouse items get created first from hospital map definitions. So we need to create additional storage slots (with contents).
        while (warehouse.StorageSlots.Count < StorageSlots)
        {
            if (warehouse.StorageSlots.Count >= HossimSettings.MaxWarehouseStorageSlots)
            {
                break;
            }
            warehouse.CreateNewStorageSlot();
        }

        if (WarehouseItems != null)
        {
            for (int i = 0; i < WarehouseItems.Count; i++)
            {
                WarehouseItemType itemType = WarehouseItems[i];
                if (WarehouseItemDefinition.GetItemDefinition(itemType) == null)
                {
                    // items without a definition are not added to the warehouse
                    continue;
                }

                warehouse.AddItem(WarehouseItems[i]);
            }
        }

        if (ProductionSlots != null)
        {
            for (int i = 0; i < ProductionSlots.Count; i++)
            {
                // NOTE: slots are in fact generated before container is restoring and warehouse object doesn't exist. Indeed slots is a fixed amount.
                // So only option now is restoring slots as below.
                var warehouseProductionSlots = warehouse.Production.ProductionSlots;
                if (i < warehouseProductionSlots.Count)
                {
                    WarehouseProductionSlot productionSlot = warehouseProductionSlots[i];
                    ProductionSlots[i].InitSlot(productionSlot);
                }
                else
                {
                    WarehouseProductionSlot productionSlot = new WarehouseProductionSlot();
                    warehouseProductionSlots.Add(productionSlot);
                    ProductionSlots[i].InitSlot(productionSlot);
                }
            }
        }
    }
}
