/// <summary>
/// A slot holding one piece of gear: room equipment (RoomPermanent) or the gear of a doctor,
/// nurse or handyman. Equipping takes the item out of the warehouse and unequipping puts it back;
/// deleting drops it. Room equipment wears down with use and is broken at zero durability, until
/// the room is fixed.
/// </summary>
public class EquipmentSlot : IEquipmentSlot
{
    private EquipmentSlotType slotType;
    private WarehouseItemType currentEquipment = WarehouseItemType.NONE;
    private int durability;

    public void Init(EquipmentSlotType slotType)
    {
        this.slotType = slotType;
        currentEquipment = WarehouseItemType.NONE;
        durability = 0;
    }

    public EquipmentSlotType GetSlotType()
    {
        return slotType;
    }

    public WarehouseItemType GetCurrentEquipment()
    {
        return currentEquipment;
    }

    public bool HasEquipment()
    {
        return currentEquipment != WarehouseItemType.NONE;
    }

    /// <summary>
    /// Room equipment fits room slots; staff gear fits the slots of its staff type, and general
    /// staff gear fits every staff slot.
    /// </summary>
    public bool CanEquip(WarehouseItemType itemType)
    {
        if (itemType == WarehouseItemType.NONE)
        {
            return false;
        }

        WarehouseItemDefinition definition = WarehouseItemDefinition.GetItemDefinition(itemType);
        if (definition == null)
        {
            return false;
        }

        switch (slotType)
        {
            case EquipmentSlotType.RoomPermanent:
                return definition.IsRoomEquipment;
            case EquipmentSlotType.Doctor:
                return IsStaffGearOfCategory(definition, LocalizationKeys.WarehouseDefinitionCategoryDoctor);
            case EquipmentSlotType.Nurse:
                return IsStaffGearOfCategory(definition, LocalizationKeys.WarehouseDefinitionCategoryNurse);
            case EquipmentSlotType.Handyman:
                return IsStaffGearOfCategory(definition, LocalizationKeys.WarehouseDefinitionCategoryHandy);
            default:
                return false;
        }
    }

    private static bool IsStaffGearOfCategory(WarehouseItemDefinition definition, string category)
    {
        return definition.IsStaffEquipment &&
            (definition.TypeDescKey == category || definition.TypeDescKey == LocalizationKeys.WarehouseDefinitionCategoryStaff);
    }

    /// <summary>
    /// Puts the item in the slot at full durability; gear already in the slot goes back to the
    /// warehouse.
    /// </summary>
    public bool EquipItem(WarehouseItemType itemType)
    {
        if (!CanEquip(itemType))
        {
            return false;
        }

        if (HasEquipment())
        {
            UnequipItem();
        }

        Warehouse.PlayerWarehouse.RemoveItem(itemType, 1);
        currentEquipment = itemType;
        durability = GetMaxDurability();

        QuestManager.ItemEquipped(slotType);
        return true;
    }

    /// <summary>
    /// Takes the gear out of the slot and back to the warehouse.
    /// </summary>
    public bool UnequipItem()
    {
        if (!HasEquipment())
        {
            return false;
        }

        Warehouse.PlayerWarehouse.AddItem(currentEquipment, 1);
        currentEquipment = WarehouseItemType.NONE;
        durability = 0;
        return true;
    }

    public void DeleteItem()
    {
        currentEquipment = WarehouseItemType.NONE;
        durability = 0;
    }

    public bool CanBeUsed()
    {
        return HasEquipment() && !IsBrokenDown();
    }

    public bool IsBrokenDown()
    {
        return HasEquipment() && CanLoseDurability() && durability <= 0;
    }

    public void EquipmentUsed()
    {
        if (CanLoseDurability() && HasEquipment())
        {
            SetDurability(durability - HossimSettings.EquipmentUseDurabilityLoss);
        }
    }

    public bool CanLoseDurability()
    {
        return slotType == EquipmentSlotType.RoomPermanent;
    }

    public int GetDurability()
    {
        return durability;
    }

    public void SetDurability(int value)
    {
        durability = UnityEngine.Mathf.Clamp(value, 0, GetMaxDurability());
    }

    public int GetMaxDurability()
    {
        return HossimSettings.MaxEquipmentDurability;
    }

    public string GetName()
    {
        switch (slotType)
        {
            case EquipmentSlotType.RoomPermanent:
                return LocalizationManager.GetText(LocalizationKeys.WarehouseDefinitionCategoryRoom);
            case EquipmentSlotType.Doctor:
                return LocalizationManager.GetText(LocalizationKeys.WarehouseDefinitionCategoryDoctor);
            case EquipmentSlotType.Nurse:
                return LocalizationManager.GetText(LocalizationKeys.WarehouseDefinitionCategoryNurse);
            case EquipmentSlotType.Handyman:
                return LocalizationManager.GetText(LocalizationKeys.WarehouseDefinitionCategoryHandy);
            default:
                return LocalizationManager.GetText(LocalizationKeys.WarehouseDefinitionCategoryStaff);
        }
    }
}
