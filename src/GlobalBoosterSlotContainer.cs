/*
 * Saves a timed booster slot as an item type plus its end time as a Unix timestamp, and restores a
 * slot from those values. The constructor snapshots a slot for saving, and InitSlot re-equips the
 * item on a slot after loading. Inactive slots are stored as NONE and 0, and InitSlot skips them.
 */
using Newtonsoft.Json;
using System;

public class GlobalBoosterSlotContainer: DataContainer
{
    /// <summary>
    /// Type of item currently placed in the slot.
    /// </summary>
    [JsonProperty("item_type")]
    public WarehouseItemType ItemType;
    /// <summary>
    /// Unix timestamp of end time.
    /// </summary>
    [JsonProperty("duration")]
    public long Duration;

    public GlobalBoosterSlotContainer(GlobalTimedBoosterSlot slot)
    {
        if (slot == null) return;

        if (slot.IsActive)
        {
            ItemType = slot.GetCurrentEquipment();
            Duration = TimeManager.DateTimeToUnixTimeStamp(slot.BoosterTimer.EndTime);
        } else
        {
            ItemType = WarehouseItemType.NONE;
            Duration = 0;
        }
    }

    public void InitSlot(GlobalTimedBoosterSlot slot)
    {
        if (slot == null) return;

        if(ItemType == WarehouseItemType.NONE)
            return;

        slot.EquipItem(ItemType);
        // The timer runs from the load moment to the stored end time, so the time left shrinks by
        // however long passed between saving and loading.
        slot.BoosterTimer.InitTimer(TimeManager.Now, TimeManager.UnixTimeStampToDateTime(Duration));
        slot.IsActive = true;
    }
}
