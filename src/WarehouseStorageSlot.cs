/*
 * Models one storage stack: an item type and a count, capped at that type's maximum stack.
 * UpdateCount clamps every change and resets the type to NONE once the count reaches zero, while
 * Init leaves a typed slot at zero until items are added. A NONE slot has a maximum of 0 and
 * accepts nothing until Init gives it a type.
 */
using UnityEngine;

public class WarehouseStorageSlot
{
    public WarehouseItemType ItemType;
    public int Count;

    public bool IsEmpty
    {
        get { return Count == 0; }
    }

    /// <summary>
    /// Example: maximum 10 and Count 7 gives 3. An empty NONE slot gives 0.
    /// </summary>
    public int GetRemainingCapacity()
    {
        return GetMaxStack() - Count;
    }

    public int GetMaxStack()
    {
        if (ItemType == WarehouseItemType.NONE)
            return 0;

        return WarehouseItemDefinition.GetItemMaxStack(ItemType);
    }

    public void Init(WarehouseItemType itemType)
    {
        ItemType = itemType;
        Count = 0;
    }

    /// <summary>
    /// Returns how many items were actually removed. Example: Count 3, remove 5, count clamps to 0,
    /// returns 3, and the type becomes NONE.
    /// </summary>
    public int RemoveItem(int count)
    {
        if (Count == 0)
            return 0;

        return UpdateCount(-count);
    }

    /// <summary>
    /// Returns how many items were actually added. Example: maximum 10, Count 8, add 5, count
    /// clamps to 10, returns 2.
    /// </summary>
    public int AddItem(int count = 1)
    {
        if (Count >= GetMaxStack())
            return 0;

        return UpdateCount(count);
    }

    private int UpdateCount(int delta)
    {
        int previousCount = Count;
        // The clamp keeps Count between 0 and the maximum, and the absolute difference reports the
        // real change.
        Count += delta;
        Count = Mathf.Clamp(Count, 0, GetMaxStack());
        int changed = Mathf.Abs(previousCount - Count);

        if (IsEmpty)
        {
            ItemType = WarehouseItemType.NONE;
        }

        return changed;
    }

    public void Clear()
    {
        Count = 0;
        ItemType = WarehouseItemType.NONE;
    }
}
