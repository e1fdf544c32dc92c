using Newtonsoft.Json;

/// <summary>
/// Save data of one piece of equipped gear.
/// </summary>
public class EquipmentContainer
{
    [JsonProperty("item_type")]
    public WarehouseItemType ItemType;

    public EquipmentContainer()
    {
    }

    public EquipmentContainer(WarehouseItemType itemType)
    {
        ItemType = itemType;
    }
}
