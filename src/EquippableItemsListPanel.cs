/*
 * Lists the items that fit one equipment slot, equips the one the player picks and rebuilds the
 * list. Refresh stores the slot, sets the title from it, has the list controller rebuild with
 * ListItemClicked as its click callback, and then shows the panel. A click equips the item through
 * the stored slot, passes it to the single registered extra action, and rebuilds the list when
 * refreshOnClick is set. Hiding the panel clears the static selected slot.
 */
using DoozyUI;
using TMPro;
using UnityEngine;

public class EquippableItemsListPanel : MonoBehaviour
{
    public TextMeshProUGUI PanelTitle;
    public TextMeshProUGUI EmptyListNotification;
    [SerializeField] private EquipmentListController equipmentList;
    [SerializeField] private bool refreshOnClick = true;
    protected EquipmentSlotUIItem currentSlot;
    private System.Action<WarehouseItemType> onClickAction;

    public EquipmentListController EquipmentList { get { return equipmentList; } }

    public void Refresh(EquipmentSlotUIItem slot)
    {
        // The slot is stored before the null check, so passing null clears it and makes later
        // RefreshList and click equips do nothing.
        currentSlot = slot;
        
        if (currentSlot == null)
        {
            return;
        }
        
        UpdatePanelTitle(slot.Slot);
        
        RefreshList();
        
        ToggleVisibility(true);
    }

    private void UpdatePanelTitle(IEquipmentSlot slot)
    {
        if (slot == null)
        {
            return;
        }

        if (PanelTitle != null)
        {   
            PanelTitle.text = slot.GetName();
        }
    }

    public void RefreshList()
    {
        if (currentSlot == null)
        {
            return;
        }

        var slot = currentSlot.Slot;
        if (equipmentList != null)
        {
            System.Action<WarehouseItemType> onClick = ListItemClicked;
            // The list controller gets this panel's handler, so clicks always go through
            // ListItemClicked.
            equipmentList.Refresh(slot, onClick, null);
        }
    }

    void UpdateEmptyListNotification()
    {
        if (EmptyListNotification != null)
        {
            var text = LocalizationManager.GetText("WAREHOUSE_UI_NO_EQUIPMENT_AVAILABLE");
            EmptyListNotification.text = text;

            var visible = equipmentList.GetDataCount() <= 0;
            visible = false;
            
            EmptyListNotification.transform.parent.gameObject.SetActive(visible);
        }    
    }

    public void SelectListItem(int index)
    {
        equipmentList.SelectListItem(index);
    }

    public void ListItemClicked(WarehouseItemType itemType)
    {
        //handle equip logic;
        if (currentSlot != null)
        {
            currentSlot.EquipItem(itemType);
        }

        if (onClickAction != null)
        {
            onClickAction(itemType);
        }
        
        // The list is rebuilt after the equip so it is drawn again from the slot's new contents.
        if (refreshOnClick)
        {
            RefreshList();    
        }
    }

    public void AddOnClickAction(System.Action<WarehouseItemType> action)
    {
        if (action == null)
        {
            return;
        }
        
        // This replaces any earlier action instead of adding to it, and a null argument leaves the
        // current one in place.
        onClickAction = action;
    }

    public void ToggleVisibility(bool flag)
    {
        var uiElement = this.GetComponent<UIElement>();
        UIUtil.ShowHideUiElement(uiElement, flag, false);
        
        if (!flag)
        {
            // The static selection is cleared on hide so no slot stays selected once the panel is
            // closed.
            EquipmentSlotUIItem.SelectedSlot = null;
        }
    }
}
