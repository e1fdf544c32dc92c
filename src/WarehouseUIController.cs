/*
 * Singleton warehouse screen with two modes: normal storage browsing, and overflow, where items
 * that did not fit appear in a second list and clicks move slots between storage and overflow.
 * Init creates the storage views from a prefab and collects the overflow views.
 * ToggleVisibility(true) goes to OnShow, which sorts storage and picks the mode from
 * ShouldShowOverflowDialog; Refresh then binds the views to the player warehouse's slots, updates
 * the unlock button, selects the first item and sets up the info card and delete button.
 * selectedSlot is shared by selection, the card and deletion, and OnHide clears it. The overflow
 * list grows as needed.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using System;
using DoozyUI;

public class WarehouseUIController : UISingleton<WarehouseUIController>
{
    private enum DisplayMode
    {
        Warehouse,
        Overflow,
    }

    /// <summary>
    /// Decides whether a click on a storage item also moves it to overflow and whether the delete
    /// button may show.
    /// </summary>
    private DisplayMode currentDisplayMode = DisplayMode.Warehouse;

    public GameObject ItemsListParent;

    /// <summary>
    /// Active views already in the scene plus MaxWarehouseStorageSlots created ones; view i shows
    /// storage slot i.
    /// </summary>
    private List<WarehouseUIItemStoredItem> storageSlotItems;

    public GameObject UnlockSlotButton;

    public TextMeshProUGUI UnlockSlotPriceText;

    public GrayoutPanel UnlockButtonGrayout;

    /// <summary>
    /// Refers to the model slot itself, so deleting changes the warehouse contents directly.
    /// </summary>
    private WarehouseStorageSlot selectedSlot;
    public WarehouseUIItemInfoCard SelectedItemCard;

    public GameObject DeleteItemButton;

    private static string[] warehouseDoozyElements = { "warehouse_ui", "warehouse_ui_black_mask" };

    // overflow panel
    public UIElement OverflowPanel;
    public GameObject OverflowPanelSpacer;

    public GameObject OverflowListParent;

    public GameObject EmptyWarehouseText;

    /// <summary>
    /// Grows in RefreshOverflowList and never shrinks; unused views are hidden.
    /// </summary>
    private List<WarehouseUIItemStoredItem> overflowListItems;

    protected override void Init()
    {
        InitStorageElements();
        InitOverflowElements();
    }

    private void InitStorageElements()
    {
        storageSlotItems = new List<WarehouseUIItemStoredItem>();
        storageSlotItems.AddRange(ItemsListParent.GetComponentsInChildren<WarehouseUIItemStoredItem>());

        Action<WarehouseUIItem> clickAction = WarehouseItemClicked;

        // New views are added on top of those found in the scene, so the total is existing
        // children plus this maximum.
        int targetCount = HossimSettings.MaxWarehouseStorageSlots;
        for (int i = 0; i < targetCount; i++)
        {
            GameObject itemGameObject = Instantiate(ResourcesManager.Instance.StoredWhItemPrefab);
            itemGameObject.transform.SetParent(ItemsListParent.transform, false);

            WarehouseUIItemStoredItem item = itemGameObject.GetComponent<WarehouseUIItemStoredItem>();
            storageSlotItems.Add(item);
        }

        // again - decouple creation and initialization to avoid sorting issues
        for (int i = 0; i < storageSlotItems.Count; i++)
        {
            WarehouseUIItemStoredItem item = storageSlotItems[i];
            item.AddOnClickAction(clickAction);
        }

        if (UnlockSlotButton != null)
        {
            // An index equal to childCount moves the unlock button to the end of its parent's
            // children, after the created items.
            UnlockSlotButton.transform.SetSiblingIndex(UnlockSlotButton.transform.parent.childCount);
        }
    }

    private void InitOverflowElements()
    {
        // With no overflow list parent in the scene, no overflow views are set up.
        if (OverflowListParent == null)
        {
            return;
        }

        overflowListItems = new List<WarehouseUIItemStoredItem>();
        WarehouseUIItemStoredItem[] items = OverflowListParent.GetComponentsInChildren<WarehouseUIItemStoredItem>();
        overflowListItems.AddRange(items);

        Action<WarehouseUIItem> overflowClickAction = OverflowItemClicked;

        for (int i = 0; i < overflowListItems.Count; i++)
        {
            overflowListItems[i].AddOnClickAction(overflowClickAction);
        }
    }

    /// <summary>
    /// The item list is refreshed before SelectDefaultItem so the first view already carries the
    /// current type. The delete button shows only with an active card and in warehouse mode, and
    /// the empty text shows when nothing is stored.
    /// </summary>
    private void Refresh()
    {
        RefreshItemsList();
        RefreshUnlockSlotButton();

        SelectDefaultItem();
        RefreshCurrentItemCard();

        if (SelectedItemCard.isActiveAndEnabled)
        {
            DeleteItemButton.gameObject.SetActive(currentDisplayMode == DisplayMode.Warehouse);
        }
        else
        {
            DeleteItemButton.gameObject.SetActive(false);
        }

        if (EmptyWarehouseText != null)
        {
            EmptyWarehouseText.SetActive(Warehouse.PlayerWarehouse.GetStoredItemsCount() <= 0);
        }
    }

    public void WarehouseTabButtonClicked()
    {
        currentDisplayMode = DisplayMode.Warehouse;
        Refresh();
    }


    private void SelectStorageItem(WarehouseUIItemStoredItem uiItem)
    {
        if (uiItem == null)
            return;

        WarehouseItemType itemType = uiItem.ItemType;
        selectedSlot = uiItem.StorageSlot;

        // A null or empty slot hides both the card and the delete button.
        if (selectedSlot == null || selectedSlot.IsEmpty)
        {
            UIUtil.ShowHideUiElement(SelectedItemCard.GetComponent<DoozyUI.UIElement>(), false);
            DeleteItemButton.SetActive(false);
        }
        else
        {
            UIUtil.ShowHideUiElement(SelectedItemCard.GetComponent<DoozyUI.UIElement>(), true);
            DeleteItemButton.SetActive(currentDisplayMode == DisplayMode.Warehouse);
            RefreshCurrentItemCard();
        }
    }

    /// <summary>
    /// Example: with 20 views and 12 slots, views 0 to 11 are bound and shown, and views 12 to 19
    /// are bound to null and hidden. Slots beyond the view count are not shown.
    /// </summary>
    private void RefreshItemsList()
    {
        List<WarehouseStorageSlot> slots = Warehouse.PlayerWarehouse.StorageSlots;

        int slotIndex = 0;
        for (; slotIndex < slots.Count && slotIndex < storageSlotItems.Count; slotIndex++)
        {
            WarehouseStorageSlot slot = slots[slotIndex];
            WarehouseUIItemStoredItem uiElement = storageSlotItems[slotIndex];

            uiElement.RefreshFromSlot(slot);
            uiElement.gameObject.SetActive(true);
        }

        for (; slotIndex < storageSlotItems.Count; slotIndex++)
        {
            WarehouseUIItemStoredItem uiElement = storageSlotItems[slotIndex];
            uiElement.RefreshFromSlot(null);
            uiElement.gameObject.SetActive(false);
        }
    }

    private void RefreshCurrentItemCard()
    {
        if (SelectedItemCard != null)
        {
            // This hides the card when the selection is empty; otherwise it only refills the
            // card's content and does not show it.
            if (selectedSlot == null || selectedSlot.IsEmpty)
            {
                UIUtil.ShowHideUiElement(SelectedItemCard.GetComponent<DoozyUI.UIElement>(), false);
                DeleteItemButton.SetActive(false);
            }
            else
            {
                SelectedItemCard.Init(selectedSlot.ItemType);
            }
        }
    }

    /// <summary>
    /// Hidden when no storage slot can be unlocked. The price text and greyout are optional and set
    /// separately, and the greyout marks a premium price the player cannot pay.
    /// </summary>
    private void RefreshUnlockSlotButton()
    {
        if (UnlockSlotButton == null)
            return;

        if (!Warehouse.PlayerWarehouse.CanUnlockNewStorageSlot())
        {
            UnlockSlotButton.gameObject.SetActive(false);
            return;
        }

        if (UnlockSlotPriceText != null)
        {
            int price = Warehouse.PlayerWarehouse.GetStorageSlotUnlockPrice();
            UnlockSlotPriceText.text = price.ToString();
        }

        if (UnlockButtonGrayout != null)
        {
            int price = Warehouse.PlayerWarehouse.GetStorageSlotUnlockPrice();
            UnlockButtonGrayout.ToggleGray(!PlayerProfile.CurrentPlayer.CanPay(price, Currency.Premium));
        }

        UnlockSlotButton.gameObject.SetActive(true);
    }

    public void WarehouseItemClicked(WarehouseUIItem uiItem)
    {
        WarehouseUIItemStoredItem storageItem = uiItem as WarehouseUIItemStoredItem;

        if (storageItem == null)
            return;

        SelectStorageItem(storageItem);

        // In overflow mode a click both selects the slot and moves it to the overflow list.
        if (currentDisplayMode == DisplayMode.Overflow)
        {
            WarehouseStorageSlot slot = storageItem.StorageSlot;
            if (slot != null)
            {
                AddStorageSlotToOverflow(slot);
            }
        }
    }

    private void SelectDefaultItem()
    {
        // Selects only the first view, and only if it holds an item; otherwise the previous
        // selection stays. The static SelectedItem is set to the same view.
        if (storageSlotItems.Count > 0 && storageSlotItems[0] != null && storageSlotItems[0].ItemType != WarehouseItemType.NONE)
        {
            var item = storageSlotItems[0];
            SelectStorageItem(item);
            WarehouseUIItemStoredItem.SelectedItem = item;
        }
    }

    /// <summary>
    /// Removes one unit from the selected slot. Example: at Count 1 the slot empties, the selection
    /// is cleared, and RefreshCurrentItemCard then hides the card and the delete button.
    /// </summary>
    public void DeleteItemButtonClicked()
    {
        if (selectedSlot == null || selectedSlot.IsEmpty)
            return;

        selectedSlot.RemoveItem(1);

        if (selectedSlot.IsEmpty)
        {
            selectedSlot = null;
            WarehouseUIItemStoredItem.SelectedItem = null;
        }

        RefreshCurrentItemCard();
        RefreshItemsList();

        AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.InvalidPlacement);
    }

    public void SortWarehouseButtonClicked()
    {
        // Only the item views are rebound after sorting; the selection and card are left as they
        // are.
        Warehouse.PlayerWarehouse.SortStorage();
        RefreshItemsList();
    }

    public void UnlockStorageSlotButtonClicked()
    {
        bool unlocked = Warehouse.PlayerWarehouse.TryUnlockNewStorageSlot();
        if (unlocked)
        {
            // newly unlocked slot costs premium - refresh store!
            if (currentDisplayMode == DisplayMode.Overflow)
            {
                Warehouse.PlayerWarehouse.TryToStoreOverflow();
                RefreshOverflowList();
            }

            RefreshItemsList();
            RefreshUnlockSlotButton();

            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
        }
    }

    public void RefreshOverflowList()
    {
        // When no overflow needs showing, returns to warehouse mode and hides the panel.
        if (!Warehouse.PlayerWarehouse.ShouldShowOverflowDialog())
        {
            currentDisplayMode = DisplayMode.Warehouse;
            ToggleOverflowPanel(false);
            return;
        }

        List<WarehouseStorageSlot> slots = Warehouse.PlayerWarehouse.OverflowSlots;

        if (slots.Count > overflowListItems.Count)
        {
            Action<WarehouseUIItem> overflowClickAction = OverflowItemClicked;
            // Creates overflow views until there is one per overflow slot, each wired to
            // OverflowItemClicked.
            while (slots.Count > overflowListItems.Count)
            {
                GameObject itemGameObject = Instantiate(ResourcesManager.Instance.OverflowWhItemPrefab);
                itemGameObject.transform.SetParent(OverflowListParent.transform, false);

                WarehouseUIItemStoredItem item = itemGameObject.GetComponent<WarehouseUIItemStoredItem>();
                item.AddOnClickAction(overflowClickAction);

                overflowListItems.Add(item);
            }
        }

        int count = 0;
        for (; count < slots.Count && count < overflowListItems.Count; count++)
        {
            WarehouseStorageSlot slot = slots[count];
            WarehouseUIItemStoredItem item = overflowListItems[count];

            item.RefreshFromSlot(slot);
            item.gameObject.SetActive(true);
        }

        for (; count < overflowListItems.Count; count++)
        {
            WarehouseUIItemStoredItem item = overflowListItems[count];
            item.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A click on an overflow item selects it and moves its slot back out of the overflow list.
    /// </summary>
    private void OverflowItemClicked(WarehouseUIItem uiItem)
    {
        WarehouseUIItemStoredItem item = uiItem as WarehouseUIItemStoredItem;

        if (item == null)
            return;

        SelectStorageItem(item);

        if (item != null && item.StorageSlot != null)
        {
            RemoveStorageSlotFromOverflow(item.StorageSlot);
        }
    }

    public void AddStorageSlotToOverflow(WarehouseStorageSlot slot)
    {
        if (slot == null)
            return;

        bool added = Warehouse.PlayerWarehouse.AddSlotToOverflow(slot);

        // Both lists are rebuilt only when the warehouse reports that the move succeeded.
        if (added)
        {
            RefreshOverflowList();
            RefreshItemsList();
        }
    }

    public void RemoveStorageSlotFromOverflow(WarehouseStorageSlot slot)
    {
        if (slot == null)
            return;

        bool removed = Warehouse.PlayerWarehouse.RemoveSlotFromOverflow(slot);

        if (removed)
        {
            RefreshOverflowList();
            RefreshItemsList();
        }
    }

    public void ClearOverflowButtonClicked()
    {
        // After clearing, every overflow view is hidden and the mode returns to warehouse before
        // the delete button is updated, so the button can show again.
        Warehouse.PlayerWarehouse.ClearOverflow();

        for (int i = 0; i < overflowListItems.Count; i++)
        {
            WarehouseUIItemStoredItem item = overflowListItems[i];
            item.gameObject.SetActive(false);
        }

        ToggleOverflowPanel(false);
        currentDisplayMode = DisplayMode.Warehouse;

        // reset current item stuff
        if (SelectedItemCard.isActiveAndEnabled)
        {
            DeleteItemButton.gameObject.SetActive(currentDisplayMode == DisplayMode.Warehouse);
        }
        else
        {
            DeleteItemButton.gameObject.SetActive(false);
        }
    }

    public void ToggleVisibility(bool flag)
    {
        for (int i = 0; i < warehouseDoozyElements.Length; i++)
        {
            UIUtil.ShowHideUiElement(warehouseDoozyElements[i], flag);
        }

        // Showing runs OnShow; hiding does not call OnHide from here.
        if (flag)
            OnShow();
    }

    public void OnHide()
    {
        WarehouseUIItemStoredItem.SelectedItem = null;
        selectedSlot = null;
    }

    private void OnShow()
    {
        // Storage is sorted before the views are bound, so the list follows the sorted order.
        Warehouse.PlayerWarehouse.SortStorage();

        // if we are entering 'overflow' mode
        if (Warehouse.PlayerWarehouse.ShouldShowOverflowDialog())
        {
            ToggleOverflowPanel(true);
            RefreshOverflowList();
            currentDisplayMode = DisplayMode.Overflow;
        }
        else
        {
            currentDisplayMode = DisplayMode.Warehouse;
            ToggleOverflowPanel(false);
        }

        Refresh();
    }

    private void ToggleOverflowPanel(bool show)
    {
        UIUtil.ShowHideUiElement(OverflowPanel, show);

        // The spacer is optional and follows the panel's visibility.
        if (OverflowPanelSpacer != null)
        {
            OverflowPanelSpacer.SetActive(show);
        }
    }

}
