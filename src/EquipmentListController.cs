/*
 * The scrolling list of items that fit one equipment slot: every warehouse item type the slot can
 * take (or the given items), in the order of WarehouseItemType, with the stock each card shows.
 * Tapping a card marks it selected and hands its item type to the click action. RefreshData
 * rebuilds the list for the same slot, for example after research finishes.
 */
using System;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;

public class EquipmentListController : EnhancedListController
{
    private IEquipmentSlot slot;
    private Action<WarehouseItemType> onClickAction;
    private List<WarehouseItemType> givenItems;
    private WarehouseItemType selectedItem = WarehouseItemType.NONE;

    public void Refresh(IEquipmentSlot slot, Action<WarehouseItemType> onClick, List<WarehouseItemType> items)
    {
        if (this.slot != slot)
        {
            selectedItem = WarehouseItemType.NONE;
        }
        this.slot = slot;
        onClickAction = onClick;
        givenItems = items;
        RefreshData();
    }

    public void RefreshData()
    {
        if (Data == null)
        {
            Data = new List<object>();
        }
        Data.Clear();

        if (slot != null)
        {
            IEnumerable<WarehouseItemType> candidates = givenItems != null ? (IEnumerable<WarehouseItemType>)givenItems : EnumUtil.GetValues<WarehouseItemType>();
            foreach (WarehouseItemType itemType in candidates)
            {
                if (itemType != WarehouseItemType.NONE && slot.CanEquip(itemType))
                {
                    Data.Add(itemType);
                }
            }
        }

        if (ScrollView != null)
        {
            ScrollView.ReloadData();
        }
    }

    public void SelectListItem(int index)
    {
        if (Data == null || index < 0 || index >= Data.Count)
        {
            return;
        }
        ListItemClicked((WarehouseItemType)Data[index]);
    }

    private void CardClicked(WarehouseUIItem item)
    {
        if (item != null)
        {
            ListItemClicked(item.ItemType);
        }
    }

    private void ListItemClicked(WarehouseItemType itemType)
    {
        selectedItem = itemType;
        if (onClickAction != null)
        {
            onClickAction(itemType);
        }
        if (ScrollView != null)
        {
            foreach (EnhancedScrollerCellView cellView in ScrollView.ActiveCellViews)
            {
                EquipmentUIItem item = cellView as EquipmentUIItem;
                if (item != null)
                {
                    item.RefreshSelected(item.ItemType == selectedItem);
                }
            }
        }
    }

    public override void RefreshCellViewData(EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
    {
        EquipmentUIItem item = cellView as EquipmentUIItem;
        if (item == null)
        {
            return;
        }
        WarehouseItemType itemType = (WarehouseItemType)Data[dataIndex];
        item.Init(itemType);
        item.AddOnClickAction(CardClicked);
        item.RefreshSelected(itemType == selectedItem);
    }
}
