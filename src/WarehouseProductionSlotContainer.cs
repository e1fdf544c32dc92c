/*
 * Saves one slot as its item type and its end time as a Unix timestamp, and puts both back onto a
 * slot when loading. A null slot is ignored in both directions.
 */
using Newtonsoft.Json;

public class WarehouseProductionSlotContainer 
{
    [JsonProperty("item_type")]
    public WarehouseItemType ItemType;

    [JsonProperty("production_time")]
    public long ProductionTime;

    [JsonConstructor]
    public WarehouseProductionSlotContainer()
    {
    }

    public WarehouseProductionSlotContainer(WarehouseProductionSlot slot)
    {
        if (slot == null)
            return;

        this.ItemType = slot.ItemType;
        // The end moment is stored rather than the remaining time. On load, the timer runs from
        // the load time to the same end moment, so time spent while the game was closed counts.
        this.ProductionTime = TimeManager.DateTimeToUnixTimeStamp(slot.GetEndTime());
    }

    public void InitSlot(WarehouseProductionSlot slot)
    {
        if (slot == null)
            return;

        slot.ItemType = this.ItemType;
        slot.InitTimer(TimeManager.UnixTimeStampToDateTime(this.ProductionTime));
    }
}
