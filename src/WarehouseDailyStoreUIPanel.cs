/*
 * Two views for the daily store. DailyStoreItemSubcard extends a warehouse item view with a
 * description, the owned count, a type label, the price, a currency icon and a grey-out shown when
 * the player cannot pay. DailyStoreUIPanel holds the item cards and subscribes to their purchases
 * in Awake. On each allowed physics step it updates the restock timer bar and re-initialises the
 * cards near the store's rollover. Cards and store slots are matched by index, and a purchase
 * re-initialises only that slot's card.
 */
using UnityEngine;
using System.Collections.Generic;
using DoozyUI;

public class DailyStoreItemSubcard : WarehouseUIItem
{
    public TMPro.TextMeshProUGUI ItemDescText;
    public TMPro.TextMeshProUGUI StockedText;
    public TMPro.TextMeshProUGUI PriceText;
    public UnityEngine.UI.Image CurrencyIcon;
    public TMPro.TextMeshProUGUI ItemTypeText;
    public GrayoutPanel GrayoutPanel;

    public override void Refresh()
    {
        base.Refresh();
        RefreshItemStocks();
        RefreshItemTypeText();
        RefreshItemDesc();
    }

    private void RefreshItemDesc()
    {
        string itemDesc = WarehouseItemDefinition.GetItemDescription(ItemType);
        if (ItemDescText != null)
        {
            ItemDescText.text = itemDesc;
        }
    }
    private void RefreshItemStocks()
    {
        if(StockedText != null)
        {
            int stocks = Warehouse.PlayerWarehouse.GetItemStocks(ItemType);

            string youOwnText = string.Format(LocalizationManager.GetText("ITEMS_YOUOWN_TEXT"), stocks.ToString());
            StockedText.text = youOwnText;
        }
        
    }
    private void RefreshItemTypeText()
    {
        if(this.ItemTypeText != null)
        {
            string itemTypeDesc = string.Empty;
            if (this.ItemType == WarehouseItemType.Misc_Blueprint)
            {
                // Blueprints always show a fixed "x4" label instead of the item type description.
                itemTypeDesc = string.Format("x{0}", 4);
            }
            else
            {
                itemTypeDesc = WarehouseItemDefinition.GetItemTypeDesc(ItemType);
            }
            this.ItemTypeText.text = itemTypeDesc;
        }
    }
    public void RefreshPrice(int storeIndex)
    {
        Currency itemCurrency = WarehouseItemDefinition.GetItemCurrency(ItemType);
        // The price is looked up by store slot index, not by item type, so each slot carries its
        // own price.
        int itemPrice = WarehouseDailyStore.Instance.GetItemPrice(storeIndex);
        if (PriceText != null)
        {
            PriceText.text = itemPrice.ToString();
        }

        if (this.GrayoutPanel != null)
        {
            // The card is greyed out when the player cannot afford this slot's price in the item's
            // currency.
            bool canPay = PlayerProfile.CurrentPlayer.CanPay(itemPrice, itemCurrency);
            this.GrayoutPanel.ToggleGray(!canPay);
        }

        if(this.CurrencyIcon != null)
        {
            // Any currency other than Regular shows the diamond sprite.
            if(itemCurrency == Currency.Regular)
            {
                this.CurrencyIcon.sprite = ResourcesManager.Instance.CoinSprite;
            }
            else
            {
                this.CurrencyIcon.sprite = ResourcesManager.Instance.DiamondSprite;
            }
        }
    }
}

public class DailyStoreUIPanel : MonoBehaviour
{
    public List<DailyStoreItemCard> ItemCards;
    public LoaderBar StoreRefreshTimer;
    public BlueprintRewardVideoActionButton BlueprintRVStoreItem;

    private void Awake()
    {
        if (ItemCards != null)
        {
            for (int i = 0; i < ItemCards.Count; i++)
            {
                DailyStoreItemCard card = ItemCards[i];
                // Each card reports purchases by slot index, which is routed to
                // StoreCardPurchased.
                card.AddOnPurchaseAction(StoreCardPurchased);
            }
        }
    }
    public void Refresh()
    {
        // Bounded by both lists, so spare cards beyond the stocked slots are left untouched.
        for (int i = 0; i < ItemCards.Count && i < WarehouseDailyStore.Instance.ItemsForSale.Length; i++)
        {
            RefreshCard(i);
        }
    }

    private void RefreshCard(int index)
    {
        if (WarehouseDailyStore.Instance.ItemsForSale == null)
        {
            return;
        }

        if (index >= 0 && index < ItemCards.Count)
        {
            if(WarehouseDailyStore.Instance.ItemsForSale.Length <= index)
            {
                return;
            }
            WarehouseItemType itemType = WarehouseDailyStore.Instance.ItemsForSale[index];
            // Purchases are tracked per slot index, so a bought slot is initialised as hidden.
            bool showItem = !WarehouseDailyStore.Instance.PurchasedItems.Contains(index);

            DailyStoreItemCard card = ItemCards[index];
            card.Init(index, showItem);
        }
    }

    private bool ShouldRefreshStoreCards()
    {
        float storeRefreshTimeRemaining = WarehouseDailyStore.Instance.StoreRefreshTimer.TimeRemaining;
        float storeRefreshTimeElapsed = WarehouseDailyStore.Instance.StoreRefreshTimer.TimeElapsed;
        // True within 2 seconds on either side of the store rollover, so cards are re-initialised
        // on every fixed step in that window and pick up the new stock.
        return storeRefreshTimeRemaining <= 2 || storeRefreshTimeElapsed <= 2;
    }
    private void FixedUpdate()
    {
        if (GameLoopController.ShouldRunUpdate() == false)
        {
            return;
        }

        RefreshStoreTimer();
        if(this.ShouldRefreshStoreCards())
        {
            this.Refresh();
        }

    }
    private void RefreshStoreTimer()
    {
        float storeRefreshTimeRemaining = WarehouseDailyStore.Instance.StoreRefreshTimer.TimeRemaining;
        if (StoreRefreshTimer != null)
        {
            string storeTimeRemainingString = StringUtil.GetTimeString(storeRefreshTimeRemaining, true);
            StoreRefreshTimer.ChangeText(storeTimeRemainingString);

            // One full store cycle is 86400 seconds (24 hours). With 21600 seconds left, the fill
            // is 1 − 21600/86400 = 0.75.
            float refreshTime = 86400f;
            float barValue = 1 - storeRefreshTimeRemaining / refreshTime;
            StoreRefreshTimer.ChangeBarFill(barValue);
        }
    }

    /// <summary>
    /// Only the purchased slot is re-initialised, not the whole store.
    /// </summary>
    void StoreCardPurchased(int index)
    {
        RefreshCard(index);
    }

    public void ToggleVisibility(bool flag)
    {
        UIUtil.ShowHideUiElement(this.GetComponent<UIElement>(), flag, false);
    }
}
