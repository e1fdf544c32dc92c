/*
 * Production-slot row for the crafting screen; it adds nothing to the warehouse slot item it
 * extends.
 */
using UnityEngine;

public class CraftingProductionSlotUIItem : WarehouseProductionSlotUIItem {

}
