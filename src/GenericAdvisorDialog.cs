/*
 * The advisor's message box: one text, one confirm button and a close button, with the advisor
 * picture chosen by index (AdvisorType values and plain ints both name an entry of AdvisorSprites).
 * The info dialogs are fixed texts shown through ShowDialog. The missing-currency dialog sends the
 * player to the shop; the missing-resources dialog lists what is short, prices the shortfall in
 * diamonds and, when confirmed, takes the diamonds, the coins and the items the player has, then
 * runs the caller's action (which is written to skip its own payment).
 */
using System;
using System.Collections.Generic;
using AlleTro.Analytics;
using DoozyUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each ShowDialog call overwrites the stored actions, texts and picture of this component, so a
/// dialog opened while another is up replaces it instead of stacking.
/// </summary>
public class GenericAdvisorDialog : UISingleton<GenericAdvisorDialog>
{
    public UIElement DialogElement;
    public TextMeshProUGUI DialogText;
    public TextMeshProUGUI ConfirmButtonText;
    public Image AdvisorImage;
    /// <summary>
    /// Indexed by the advisor index; an index outside the array is clamped to the first or last
    /// sprite.
    /// </summary>
    public Sprite[] AdvisorSprites;

    // Shown only by the missing-resources dialog
    public GameObject MissingResourcesPanel;
    public WarehouseItemsDictPanel MissingItemsPanel;
    public TextMeshProUGUI MissingCoinsText;
    public TextMeshProUGUI DiamondCostText;

    /// <summary>
    /// Callbacks of the current dialog; they are kept until the dialog is hidden, when
    /// ToggleVisibility clears both.
    /// </summary>
    private Action confirmAction;
    private Action cancelAction;
    /// <summary>
    /// When false, the confirm button leaves the dialog open and the confirm action decides when to
    /// hide it, as the missing-resources purchase does.
    /// </summary>
    private bool closeOnConfirm = true;
    private bool isShown;

    // Advisor picture used by the info dialogs (the callers' own info texts use 6)
    private const int InfoAdvisorIndex = 6;

    public void ShowDialog(string text, string confirmText, Action onConfirm, AdvisorType advisorType, Action onCancel, bool closeOnConfirm)
    {
        ShowDialog(text, confirmText, onConfirm, (int)advisorType, onCancel, closeOnConfirm);
    }

    public void ShowDialog(string text, string confirmText, Action onConfirm, DialogContentType contentType, Action onCancel, bool closeOnConfirm)
    {
        // The only content type is a plain text with one button, which every dialog here is.
        ShowDialog(text, confirmText, onConfirm, (int)AdvisorType.Warning, onCancel, closeOnConfirm);
    }

    /// <summary>
    /// Every other overload ends here. It hides the missing-resources panel, so a dialog that needs
    /// that panel must turn it back on after this call.
    /// </summary>
    public void ShowDialog(string text, string confirmText, Action onConfirm, int advisorIndex, Action onCancel, bool closeOnConfirm)
    {
        confirmAction = onConfirm;
        cancelAction = onCancel;
        this.closeOnConfirm = closeOnConfirm;

        if (DialogText != null)
        {
            DialogText.text = text;
        }
        if (ConfirmButtonText != null)
        {
            ConfirmButtonText.text = confirmText;
        }
        RefreshAdvisorImage(advisorIndex);
        if (MissingResourcesPanel != null)
        {
            MissingResourcesPanel.SetActive(false);
        }

        ToggleVisibility(true);
    }

    private void RefreshAdvisorImage(int advisorIndex)
    {
        if (AdvisorImage == null || AdvisorSprites == null || AdvisorSprites.Length == 0)
        {
            return;
        }
        // For example, with four sprites an index of 6 shows sprite 3 and an index of -1 shows
        // sprite 0.
        int index = Mathf.Clamp(advisorIndex, 0, AdvisorSprites.Length - 1);
        AdvisorImage.sprite = AdvisorSprites[index];
    }

    #region Info dialogs

    /// <summary>
    /// Info dialogs carry no actions and close on OK.
    /// </summary>
    private void ShowInfoDialog(string textKey)
    {
        ShowDialog(LocalizationManager.GetText(textKey), LocalizationManager.GetText("CONFIRMATION_OK"), null, InfoAdvisorIndex, null, true);
    }

    public void ShowGiftsInfoDialog()
    {
        ShowInfoDialog("GENERIC_ALERT_ADVISOR_GIVENGIFT_TEXT");
    }

    public void ShowGlobalBoostersInfoDialog()
    {
        ShowInfoDialog("GENERIC_ALERT_ADVISOR_GLOBALBOOSTER_INFO");
    }

    public void ShowAlertsInfoDialog()
    {
        ShowInfoDialog("GENERIC_ALERT_ADVISOR_ALERTSLIST_TEXT");
    }

    public void ShowDecorPropsInfoDialog()
    {
        ShowInfoDialog("GENERIC_ALERT_ADVISOR_PLANTS_TEXT");
    }

    public void ShowBinPropsInfoDialog()
    {
        ShowInfoDialog("GENERIC_ALERT_ADVISOR_BINS_TEXT");
    }

    public void ShowMaintenanceInfoDialog()
    {
        ShowDialog(LocalizationManager.GetText("GENERIC_ALERT_MAINTENANCE_SERVER_TEXT"), LocalizationManager.GetText("CONFIRMATION_OK"), null, AdvisorType.Warning, null, true);
    }

    public void ShowSessionLostInfoDialog()
    {
        ShowDialog(LocalizationManager.GetText("SYSTEM_DIFFERENTDEVICE_TEXT"), LocalizationManager.GetText("CONFIRMATION_OK"), null, AdvisorType.Session, null, true);
    }

    #endregion

    #region Missing currency

    /// <summary>
    /// The button opens the diamond purchase for Premium and the coin purchase for every other
    /// currency; since this dialog closes on confirm, the shop takes its place.
    /// </summary>
    public void ShowMissingCurrencyDialog(Currency currency)
    {
        Action goToShop = delegate
        {
            ShopUIController shop = UIController.Instance.ShopUIController;
            if (currency == Currency.Premium)
            {
                shop.BuyDiamondsButtonClicked();
            }
            else
            {
                shop.BuyCoinsButtonClicked();
            }
        };
        ShowDialog(LocalizationManager.GetText("GENERIC_ALERT_GETMORE_TEXT"), LocalizationManager.GetText("GENERIC_ALERT_LETSGO_TEXT"), goToShop, AdvisorType.Warning, null, true);
    }

    #endregion

    #region Missing resources

    /// <summary>
    /// The items of required that the warehouse lacks, with the missing counts.
    /// </summary>
    public static Dictionary<WarehouseItemType, int> GetMissingItems(Dictionary<WarehouseItemType, int> required)
    {
        // Example: 5 required with 2 in stock gives 3, while 2 required with 5 in stock is left
        // out, so an empty result means everything is in stock; a null input yields an empty
        // dictionary.
        Dictionary<WarehouseItemType, int> missing = new Dictionary<WarehouseItemType, int>();
        if (required == null)
        {
            return missing;
        }
        foreach (KeyValuePair<WarehouseItemType, int> item in required)
        {
            // Stock is read from the player's warehouse at call time, so the result changes as
            // items are gained or spent.
            int lacking = item.Value - Warehouse.PlayerWarehouse.GetItemStocks(item.Key);
            if (lacking > 0)
            {
                missing[item.Key] = lacking;
            }
        }
        return missing;
    }

    public static long GetMissingCoins(long coinCost)
    {
        // Clamped at zero: a cost of 500 with 320 coins gives 180, and a cost of 300 gives 0.
        long lacking = coinCost - PlayerProfile.CurrentPlayer.Money;
        return lacking > 0 ? lacking : 0;
    }

    /// <summary>
    /// Missing coins and items priced in diamonds: an item priced in diamonds counts its price,
    /// one priced in coins is converted like coins, by PremiumShopManager.GetDiamondValue at the
    /// player's level. A shortfall never costs less than one diamond.
    /// </summary>
    public static int GetResourcesDiamondCost(long missingCoins, Dictionary<WarehouseItemType, int> missingItems)
    {
        int level = PlayerProfile.CurrentPlayer.Level;
        bool anythingMissing = missingCoins > 0;
        long coinValue = missingCoins;
        // Diamond-priced items are summed as fractions and rounded up once at the end, while each
        // coin-priced item is rounded up on its own before joining the coins.
        float diamonds = 0f;

        if (missingItems != null)
        {
            foreach (KeyValuePair<WarehouseItemType, int> item in missingItems)
            {
                // Counts of zero or less are skipped and do not mark anything as missing.
                if (item.Value <= 0)
                {
                    continue;
                }
                anythingMissing = true;
                float price = WarehouseItemDefinition.GetItemPrice(item.Key) * item.Value;
                if (WarehouseItemDefinition.GetItemCurrency(item.Key) == Currency.Premium)
                {
                    diamonds += price;
                }
                else
                {
                    coinValue += Mathf.CeilToInt(price);
                }
            }
        }

        // Example: 180 missing coins, 3 of a diamond item priced 2 and 2 of a coin item priced
        // 12.5 give 6 diamonds plus GetDiamondValue for 205 coins.
        int cost = Mathf.CeilToInt(diamonds) + (coinValue > 0 ? PremiumShopManager.GetDiamondValue(level, coinValue) : 0);
        // The result can be 0 only when nothing at all is missing.
        if (anythingMissing && cost < 1)
        {
            cost = 1;
        }
        return cost;
    }

    public void ShowMissingResourcesDialog(long coinCost, Dictionary<WarehouseItemType, int> resources, Action onPurchased, string category, string purchaseOrigin, string purchasedItem = "")
    {
        // The shortfall and price are worked out once here and captured by the purchase closure,
        // so the dialog shows and charges the same numbers.
        Dictionary<WarehouseItemType, int> required = resources ?? new Dictionary<WarehouseItemType, int>();
        Dictionary<WarehouseItemType, int> missingItems = GetMissingItems(required);
        long missingCoins = GetMissingCoins(coinCost);
        int diamondCost = GetResourcesDiamondCost(missingCoins, missingItems);

        Action purchase = delegate
        {
            // Without enough diamonds, the missing-currency dialog replaces this one and points
            // the player to the diamond shop.
            if (!PlayerProfile.CurrentPlayer.CanPay(diamondCost, Currency.Premium))
            {
                ShowMissingCurrencyDialog(Currency.Premium);
                return;
            }
            // The coins and items are checked again, since they may have changed while the dialog was open.
            if (GetMissingCoins(coinCost) > missingCoins || !HasAtLeast(required, missingItems))
            {
                // A shortfall that grew reopens the dialog with fresh numbers and a new price; an
                // unchanged or smaller shortfall goes on at the price shown.
                ShowMissingResourcesDialog(coinCost, resources, onPurchased, category, purchaseOrigin, purchasedItem);
                return;
            }

            // The player's own coins cover the cost minus the shortfall: a cost of 500 with 180
            // missing charges 320 coins, and the rest is bought with the diamonds.
            PayResources(coinCost - missingCoins, required, missingItems, diamondCost);
            SendPurchaseEvent(category, purchaseOrigin, purchasedItem, diamondCost, required);
            // The dialog was shown with closeOnConfirm false, so it hides itself only here, after
            // payment; the hide also clears the stored actions before onPurchased runs.
            ToggleVisibility(false);
            if (onPurchased != null)
            {
                onPurchased();
            }
        };

        string text = string.Format(LocalizationManager.GetText("GENERIC_ALERT_PAYUSINGDIAMONDS_TEXT"), diamondCost);
        ShowDialog(text, LocalizationManager.GetText("GENERIC_ALERT_PAYUSINGDIAMONDS_BUTTON"), purchase, AdvisorType.Warning, null, false);
        // Runs after ShowDialog because ShowDialog hides the missing-resources panel.
        RefreshMissingResources(missingCoins, missingItems, diamondCost);
    }

    private void RefreshMissingResources(long missingCoins, Dictionary<WarehouseItemType, int> missingItems, int diamondCost)
    {
        if (MissingResourcesPanel != null)
        {
            MissingResourcesPanel.SetActive(true);
        }
        if (MissingItemsPanel != null)
        {
            MissingItemsPanel.Refresh(missingItems);
        }
        if (MissingCoinsText != null)
        {
            // With no coin shortfall, the coin line is emptied and hidden.
            MissingCoinsText.text = missingCoins > 0 ? missingCoins + " " + UIUtil.GetInlineIcon(UIUtil.IconType.Coin) : string.Empty;
            MissingCoinsText.gameObject.SetActive(missingCoins > 0);
        }
        if (DiamondCostText != null)
        {
            DiamondCostText.text = StringUtil.GetPremiumCostString(diamondCost, true, false);
        }
    }

    /// <summary>
    /// True when each item missing now was missing before by no more than it is now; items that are
    /// no longer missing are ignored. With {A:3} before, {A:2} now passes, while {A:4} or {B:1}
    /// fails.
    /// </summary>
    private static bool HasAtLeast(Dictionary<WarehouseItemType, int> required, Dictionary<WarehouseItemType, int> missingBefore)
    {
        Dictionary<WarehouseItemType, int> missingNow = GetMissingItems(required);
        foreach (KeyValuePair<WarehouseItemType, int> item in missingNow)
        {
            int before;
            if (!missingBefore.TryGetValue(item.Key, out before) || item.Value > before)
            {
                return false;
            }
        }
        return true;
    }

    private static void PayResources(long ownCoins, Dictionary<WarehouseItemType, int> required, Dictionary<WarehouseItemType, int> missingItems, int diamondCost)
    {
        // The UI is told of each spend, as a negative amount, only when Pay reports success.
        if (diamondCost > 0 && PlayerProfile.CurrentPlayer.Pay(diamondCost, Currency.Premium))
        {
            UIController.Instance.PlayerReceivedPremiumMoney(-diamondCost);
        }
        if (ownCoins > 0 && PlayerProfile.CurrentPlayer.Pay(ownCoins, Currency.Regular))
        {
            UIController.Instance.PlayerReceivedMoney(-ownCoins);
        }

        // What the player holds is used up; the missing rest was bought with the diamonds.
        Dictionary<WarehouseItemType, int> owned = new Dictionary<WarehouseItemType, int>();
        foreach (KeyValuePair<WarehouseItemType, int> item in required)
        {
            int lacking;
            // An item absent from missingItems leaves lacking at 0, so its full required count
            // comes from stock; for example, 5 required with 3 missing takes 2.
            missingItems.TryGetValue(item.Key, out lacking);
            int fromStock = item.Value - lacking;
            if (fromStock > 0)
            {
                owned[item.Key] = fromStock;
            }
        }
        if (owned.Count > 0)
        {
            Warehouse.PlayerWarehouse.RemoveItems(owned);
        }
    }

    private static void SendPurchaseEvent(string category, string purchaseOrigin, string purchasedItem, int diamondCost, Dictionary<WarehouseItemType, int> items)
    {
        List<string> costs = new List<string>(EventDefinitions.GetDiamondParams(diamondCost));
        // The logged costs list the diamond params followed by every required item, not only the
        // missing ones.
        costs.AddRange(EventDefinitions.GetWarehouseItemParams(items));
        // A null purchasedItem is logged as an empty string.
        AnalyticsManager.SendAlleTroBalanceChangeEvent(EventDefinitions.CreatePurchaseParams(category, purchaseOrigin, purchasedItem ?? string.Empty, costs.ToArray()));
    }

    #endregion

    #region Buttons and visibility

    public void ConfirmButtonClicked()
    {
        // Copied first because ToggleVisibility(false) clears confirmAction; the action may also
        // open a new dialog that sets fresh actions.
        Action action = confirmAction;
        if (closeOnConfirm)
        {
            ToggleVisibility(false);
        }
        if (action != null)
        {
            action();
        }
    }

    public void CloseButtonClicked()
    {
        // Copied before hiding for the same reason as in ConfirmButtonClicked.
        Action action = cancelAction;
        ToggleVisibility(false);
        if (action != null)
        {
            action();
        }
    }

    public bool IsVisible()
    {
        // Reflects the last ToggleVisibility call, which every ShowDialog makes with true.
        return isShown;
    }

    public void ToggleVisibility(bool flag)
    {
        isShown = flag;
        // Hiding drops both callbacks, so a later click on a hidden dialog runs nothing from an
        // earlier dialog.
        if (!flag)
        {
            confirmAction = null;
            cancelAction = null;
        }
        UIUtil.ShowHideUiElement(DialogElement, flag, false);
    }

    #endregion
}
