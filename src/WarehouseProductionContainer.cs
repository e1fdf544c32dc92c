/*
 * The JSON save form of a production component, holding one entry per slot under "crafting_slots".
 * The constructor that takes a component copies each slot's state in list order. InitCrafting
 * writes the saved entries back onto the component's slots by index and creates new slots when the
 * save holds more entries than the component has.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class WarehouseProductionContainer 
{
    [JsonProperty("crafting_slots")]
    public List<WarehouseProductionSlotContainer> CraftingSlots;

    /// <summary>
    /// Newtonsoft.Json uses this constructor. If the key is missing from the save, CraftingSlots
    /// stays null and InitCrafting does nothing.
    /// </summary>
    [JsonConstructor]
    public WarehouseProductionContainer()
    {
    }

    public WarehouseProductionContainer(WarehouseProductionComponent production)
    {
        CraftingSlots = new List<WarehouseProductionSlotContainer>();

        List<WarehouseProductionSlot> existingSlots = production.ProductionSlots;
        for (int i = 0; i < existingSlots.Count; i++)
        {
            WarehouseProductionSlotContainer container = new WarehouseProductionSlotContainer(existingSlots[i]);
            CraftingSlots.Add(container);
        }
    }

    public void InitCrafting(WarehouseProductionComponent production)
    {
        if (CraftingSlots != null)
        {
            for (int i = 0; i < CraftingSlots.Count; i++)
            {
                List<WarehouseProductionSlot> slots = production.ProductionSlots;
                // For example, a component with 2 slots and a save with 3 entries gets a third
                // slot added. Slots past the saved count are left as they are.
                if (i < slots.Count)
                {
                    WarehouseProductionSlot slot = slots[i];
                    CraftingSlots[i].InitSlot(slot);
                }
                else
                {
                    WarehouseProductionSlot slot = new WarehouseProductionSlot();
                    slots.Add(slot);
                    CraftingSlots[i].InitSlot(slot);
                }
            }
        }
    }
}
