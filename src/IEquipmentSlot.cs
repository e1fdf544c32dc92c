/// <summary>
/// Equipment slot contract: Init fixes the slot type; items are checked, equipped, unequipped or
/// deleted; each use is tracked against integer durability up to a maximum.
/// </summary>
public interface IEquipmentSlot
{
    WarehouseItemType GetCurrentEquipment();
    EquipmentSlotType GetSlotType();
    void Init(EquipmentSlotType slotType);
    bool HasEquipment();
    bool UnequipItem();
    bool EquipItem(WarehouseItemType itemType);
    bool CanEquip(WarehouseItemType itemType);
    void DeleteItem();
    bool CanBeUsed();
    bool IsBrokenDown();
    void EquipmentUsed();
    bool CanLoseDurability();
    int GetDurability();
    void SetDurability(int value);
    int GetMaxDurability();
    string GetName();
}
