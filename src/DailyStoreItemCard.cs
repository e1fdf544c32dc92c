/*
 * UI card for one daily store slot. Init reads the slot's item from WarehouseDailyStore, fills
 * three rarity subcards with that item and its price, shows the subcard matching the item's
 * rarity, and toggles a sold-out panel. A purchase click asks the store to buy the slot. It then
 * either runs the registered callback or explains the failure.
 */
using System;
using UnityEngine;

public class DailyStoreItemCard : MonoBehaviour
{
    public DailyStoreItemSubcard CommonItem;
    public DailyStoreItemSubcard UncommonItem;
    public DailyStoreItemSubcard RareItem;

    /// <summary>
    /// Slot index into WarehouseDailyStore's arrays, set by Init and used for pricing and
    /// purchases.
    /// </summary>
    private int storeIndex;
    private WarehouseItemType itemType;
    private int itemCount;

    private Action<int> onPurchaseAction;

    public GameObject SoldOutPanel;
    
    public void Init(int index,bool available)
    {
        storeIndex = index;
        itemType = WarehouseDailyStore.Instance.ItemsForSale[index];
        //we show available item
        if (available)
        {
            RefreshItemSubcards(itemType,storeIndex);
            ToggleItemDisplay();

        }
        //we show an empty box where the item was
        RefreshItemSubcards(itemType,storeIndex);
        // The sold-out panel is shown when the slot is not available.
        RefreshAvailable(available);
    }

    private void RefreshItemSubcards(WarehouseItemType itemType, int storeIndex)
    {
        CommonItem.Init(itemType);
        CommonItem.RefreshPrice(storeIndex);
        UncommonItem.Init(itemType);
        UncommonItem.RefreshPrice(storeIndex);
        RareItem.Init(itemType);
        RareItem.RefreshPrice(storeIndex);
    }
    
    private void ToggleItemDisplay()
    {
        // Rarity 0, 1 and 2 map to common, uncommon and rare; any other value hides all three
        // subcards.
        int rarity = WarehouseItemDefinition.GetItemRarity(itemType);
        bool commonRarity = rarity == 0;
        bool uncommonRarity = rarity == 1;
        bool rareRarity = rarity == 2;
        
        CommonItem.gameObject.SetActive(commonRarity);
        UncommonItem.gameObject.SetActive(uncommonRarity);
        RareItem.gameObject.SetActive(rareRarity);
    }


    private void RefreshAvailable(bool available)
    {
        if (SoldOutPanel != null)
        {
            SoldOutPanel.SetActive(!available);
        }
    }

    public void PurchaseButtonClicked()
    {
        bool purchaseSuccesful = WarehouseDailyStore.Instance.TryToPurchase(storeIndex);
        if (purchaseSuccesful)
        {
            if (onPurchaseAction != null)
            {
                onPurchaseAction?.Invoke(storeIndex);
            }
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
            return;
        }

        //the purchase is not succesfull : maybe the warehouse is full
        WarehouseItemType itemType = WarehouseDailyStore.Instance.ItemsForSale[storeIndex];
        // A full warehouse is checked first, so its message takes precedence over the
        // missing-currency dialog.
        if (!Warehouse.PlayerWarehouse.CanAddItem(itemType))
        {
            UIController.Instance.ShowInfoMessage(LocalizationManager.GetText("ITEMS_PURCHASE_WAREHOUSEFULL_TEXT"));
            return;
        }
        
        
        //the player just hasn't enough currency
        Currency requiredCurrency = WarehouseItemDefinition.GetItemCurrency(this.itemType);
        GenericAdvisorDialog.Instance.ShowMissingCurrencyDialog(requiredCurrency);
    }

    /// <summary>
    /// Keeps only one callback: a new action replaces the old one, and null leaves the current one
    /// in place.
    /// </summary>
    public void AddOnPurchaseAction(Action<int> action)
    {
        if (action != null)
        {
            onPurchaseAction = action;
        }
    }
}
