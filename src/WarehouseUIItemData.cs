/*
 * Holds the warehouse item type for one UI entry, set in the constructor.
 */
using UnityEngine;

public class WarehouseUIItemData 
{
    public WarehouseItemType ItemType;

    public WarehouseUIItemData(WarehouseItemType item)
    {
        ItemType = item;
    }
}
