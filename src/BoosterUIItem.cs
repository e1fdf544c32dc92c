/*
 * Makes a booster button open the warehouse shop on its production view when the player holds none
 * of that item, then still runs the normal equipment click.
 */
using UnityEngine;

public class BoosterUIItem : EquipmentUIItem
{
    public override void OnClick()
    {
        //If the material is empty, redirect to shop panel
        if (IsStockEmpty())
        {
            HandleEmptyStock();
        }

        base.OnClick();
    }

    void HandleEmptyStock()
    {
        UIController.Instance.WarehouseShopController.ToggleVisibility(true);
        UIController.Instance.WarehouseShopController.ShowProduction();
    }

    bool IsStockEmpty()
    {
        int itemCount = Warehouse.PlayerWarehouse.GetItemStocks(ItemType);
        return (itemCount <= 0);
    }
}
