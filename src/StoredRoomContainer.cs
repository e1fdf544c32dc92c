using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Container for a room that is currently stored in the Giftshop
/// </summary>
public class StoredRoomContainer : DataContainer
{
    /// <summary>
    /// The enum type of the room
    /// </summary>
    [JsonProperty("type")]
    public RoomType RoomType;

    /// <summary>
    /// The level of the room
    /// </summary>
    [JsonProperty("level")]
    public int Level;

    /// <summary>
    /// A list of the equipment that was stored on the room when it was shopped
    /// </summary>
    [JsonProperty("stored_equipment", NullValueHandling = NullValueHandling.Ignore)]
    public List<EquipmentContainer> StoredEquipment;

    /// <summary>
    /// Constructor. Fills all of the data in
    /// </summary>
    public StoredRoomContainer(RoomType type, int level, List<WarehouseItemType> equipment)
    {
        RoomType = type;
        Level = level;
        StoredEquipment = new List<EquipmentContainer>();

        if(equipment != null)
        {
            for(int i = 0; i < equipment.Count; i++)
            {
                StoredEquipment.Add(new EquipmentContainer(equipment[i]));
            }
        }
    }

    /// <summary>
    /// Returns a list of stored items in the form of WarehouseItemType
    /// </summary>
    public List<WarehouseItemType> GetStoredEquipmentItems()
    {
        List<WarehouseItemType> items = new List<WarehouseItemType>();

        for(int i = 0; i < StoredEquipment.Count; i++)
        {
            items.Add(StoredEquipment[i].ItemType);
        }

        return items;
    }
}
