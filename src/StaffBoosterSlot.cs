/*
 * Equipment slot that never holds anything: equipping a staff booster consumes it at once. It adds
 * energy and happiness to the staff member, and supplies for a Handyman, then plays effects. It
 * also takes one item from the player warehouse and reports the use to quests and analytics. The
 * other slot members return fixed values, so HasEquipment is always false and the slot adds no
 * attribute bonuses to Staff's bonus sums.
 */
using AlleTro.Analytics;
using System.Collections.Generic;
using UnityEngine;

public class StaffBoosterSlot : IEquipmentSlot
{
    // Staff who can use this
    private Staff staff;
    public Staff GetStaff()
    {
        return staff;
    }

    #region EquipmentSlot properties
    /// <summary>
    /// Must be called before EquipItem, which dereferences the staff without a null check.
    /// CanBeUsed reports whether a staff member has been set.
    /// </summary>
    public void Init(Staff staff)
    {
        this.staff = staff;
    }

    public bool CanBeUsed()
    {
        return staff != null;
    }

    public bool CanEquip(WarehouseItemType itemType)
    {
        return WarehouseItemDefinition.IsItemStaffBoost(itemType);
    }

    public bool CanLoseDurability()
    {
        return false;
    }

    public void DeleteItem()
    {
        return;
    }

    public bool EquipItem(WarehouseItemType itemType)
    {
        if (!CanEquip(itemType))
        {
            return false;
        }

        // The energy amount is scaled from total stamina, or from maximum supplies for a Handyman.
        // The same amount is added to energy, clamped by the CurrentEnergy setter, and for a
        // Handyman to supplies as well.
        int refMax = staff.GetTotalStamina();
        var handyman = staff as Handyman;
        if (handyman != null)
        {
            refMax = handyman.GetMaxSupplies();
        }
        var amountToAdd = WarehouseItemDefinition.GetStaffEnergyBonus(itemType, refMax);
        var happinessAdd = WarehouseItemDefinition.GetStaffHappinessBonus(itemType);

        staff.CurrentEnergy += amountToAdd;
        staff.Happiness += happinessAdd;

        VFXManager.Instance.CreateWorldParticles(staff.Position + new Vector3(0, 0.5f, 0), WorldVFXType.PatientBoosterPositive);
        if (handyman != null)
        {
            handyman.Supplies += amountToAdd;
        }

        AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.PatientGivenCure);

        // One item is removed from the player warehouse after the effects have been applied.
        Warehouse.PlayerWarehouse.RemoveItem(itemType, 1);

        QuestManager.ItemEquipped(GetSlotType());

        var givenStaff = EventDefinitions.GetWarehouseItemParams(new Dictionary<WarehouseItemType, int>()
            {
                { itemType, 1 }
            });

        var balanceChangeParams = EventDefinitions.CreatePurchaseParams("Staff",
            "StaffGivenBooster",
            staff.PersonType.ToString(),
          givenStaff);

        AnalyticsManager.SendAlleTroBalanceChangeEvent(balanceChangeParams);

        return true;
    }

    public void EquipmentUsed()
    {
        return;
    }

    public WarehouseItemType GetCurrentEquipment()
    {
        return WarehouseItemType.NONE;
    }

    public int GetDurability()
    {
        return 0;
    }

    public int GetMaxDurability()
    {
        return 0;
    }

    public EquipmentSlotType GetSlotType()
    {
        return EquipmentSlotType.StaffBooster;
    }

    public bool HasEquipment()
    {
        return false;
    }

    /// <summary>
    /// The slot type is fixed to StaffBooster, so this overload ignores its argument.
    /// </summary>
    public void Init(EquipmentSlotType slotType)
    {
        return;
    }

    public bool IsBrokenDown()
    {
        return false;
    }

    public void SetDurability(int value)
    {
        return;
    }

    /// <summary>
    /// Nothing is ever held, so unequipping reports false.
    /// </summary>
    public bool UnequipItem()
    {
        return false;
    }
    #endregion

    public string GetName()
    {
        return LocalizationManager.GetText("WAREHOUSE_DEF_CATEGORY_BOOSTER_PLURAL");
    }
}
