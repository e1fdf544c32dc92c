/*
 * Shows a list of item types with a required count beside the player's current stock, using a pool
 * of pre-placed row components. Awake collects the rows and gives each one a click action that
 * shows a popup with the item's name. Refresh assigns dictionary entries to rows in enumeration
 * order, stops when no rows are left, and hides the rows it did not use.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;

public class WarehouseItemsDictPanel : MonoBehaviour 
{
    [SerializeField]
    private GameObject listParent = null;
    private List<WarehouseUIItemWithCount> uiItems = null;

    //*****

    private void Awake()
    {
        // Only rows that are active during Awake are collected. The pool does not change after
        // this point.
        WarehouseUIItemWithCount[] items = listParent.GetComponentsInChildren<WarehouseUIItemWithCount>();
        uiItems = new List<WarehouseUIItemWithCount>(items);

        for (int i=0; i < uiItems.Count; i++)
        {
            uiItems[i].AddOnClickAction((WarehouseUIItem uiItem) => 
                { 
                    string text = WarehouseItemDefinition.GetItemName(uiItem.ItemType);
                    // The popup is anchored to the clicked row's RectTransform and opens upward.
                    UIPopup.Instance.ShowPopup(uiItem.GetComponent<RectTransform>(), text, PopupDirection.Up, 0f); 
                }
            );
        }
    }

    public void Refresh(Dictionary<WarehouseItemType, int> items)
    {
        if (items == null)
            return;

        int itemsRefreshed = 0;
        foreach(WarehouseItemType key in items.Keys)
        {
            // Entries beyond the pool size are not displayed.
            if (itemsRefreshed >= uiItems.Count)
                break;

            WarehouseUIItemWithCount uiItem = uiItems[itemsRefreshed];
            // The index moves forward before the null check, so a null pool slot uses up one entry
            // and that item is not shown.
            itemsRefreshed++;

            if (uiItem == null)
                continue;
            
            uiItem.Init(key);
            int count = items[key];
            int playerCount = Warehouse.PlayerWarehouse.GetItemStocks(key);
            // Passes the player's stock first and the count from the dictionary second.
            uiItem.RefreshItemCount(playerCount, count);
            uiItem.gameObject.SetActive(true);
        }

        // Picks up from the first row the loop above did not fill and hides everything after it.
        for (; itemsRefreshed < uiItems.Count; itemsRefreshed++)
        {
            WarehouseUIItemWithCount uiItem = uiItems[itemsRefreshed];
            if (uiItem == null)
                continue;

            uiItem.gameObject.SetActive(false);
        }
    }
}
