/*
 * Shows one equipment slot of a room, a staff member, a patient or the global boosters: the
 * equipped item's picture (or the empty look), its durability and whether it is broken. Tapping
 * the slot makes it the selected slot (SelectedSlot, shared by all slot items) and runs the click
 * action, which usually opens the list of items that fit; EquipItem puts the picked item in the
 * slot and runs the equip action.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EquipmentSlotUIItem : MonoBehaviour
{
    public static EquipmentSlotUIItem SelectedSlot;

    public Image EquipmentIcon;
    public GameObject EmptySlotPanel;
    public TextMeshProUGUI DurabilityText;
    public GameObject BrokenIcon;

    protected Action<EquipmentSlotUIItem> onClickAction;
    protected Action<EquipmentSlotUIItem> onEquipItemAction;

    public IEquipmentSlot Slot { get; protected set; }

    public virtual void Init(IEquipmentSlot slot)
    {
        Slot = slot;
    }

    public bool HasEquipment()
    {
        return Slot != null && Slot.HasEquipment();
    }

    public WarehouseItemType GetCurrentEquipment()
    {
        return Slot != null ? Slot.GetCurrentEquipment() : WarehouseItemType.NONE;
    }

    public virtual void Refresh()
    {
        bool hasEquipment = HasEquipment();

        if (EquipmentIcon != null)
        {
            if (hasEquipment)
            {
                EquipmentIcon.sprite = WarehouseItemDefinition.GetItemSprite(Slot.GetCurrentEquipment());
            }
            EquipmentIcon.gameObject.SetActive(hasEquipment);
        }
        if (EmptySlotPanel != null)
        {
            EmptySlotPanel.SetActive(!hasEquipment);
        }
        if (DurabilityText != null)
        {
            bool showDurability = hasEquipment && Slot.CanLoseDurability();
            DurabilityText.text = showDurability ? string.Format("{0} / {1}", Slot.GetDurability(), Slot.GetMaxDurability()) : string.Empty;
        }
        if (BrokenIcon != null)
        {
            BrokenIcon.SetActive(hasEquipment && Slot.IsBrokenDown());
        }
    }

    public void AddOnClickAction(Action<EquipmentSlotUIItem> action)
    {
        if (action != null)
        {
            onClickAction = action;
        }
    }

    public void AddOnEquipItemAction(Action<EquipmentSlotUIItem> action)
    {
        if (action != null)
        {
            onEquipItemAction = action;
        }
    }

    public virtual void OnButtonClick()
    {
        if (Slot == null)
        {
            return;
        }
        SelectedSlot = this;
        if (onClickAction != null)
        {
            onClickAction(this);
        }
    }

    /// <summary>
    /// An item the warehouse does not hold can't be put in a slot; a global instant booster slot
    /// only chooses the booster (it is taken from the warehouse when activated), so any may be chosen.
    /// </summary>
    public virtual void EquipItem(WarehouseItemType itemType)
    {
        if (Slot == null || itemType == WarehouseItemType.NONE)
        {
            return;
        }
        bool selectionOnly = Slot is GlobalInstantBoosterSlot;
        if (!selectionOnly && Warehouse.PlayerWarehouse.GetItemStocks(itemType) <= 0)
        {
            return;
        }
        if (!Slot.EquipItem(itemType))
        {
            return;
        }
        Refresh();
        if (onEquipItemAction != null)
        {
            onEquipItemAction(this);
        }
    }
}
