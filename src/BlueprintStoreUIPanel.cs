/*
 * Shows the daily blueprint trade. While nothing has been bought today it shows the offer panel
 * with the blueprint and the items asked for; otherwise it hides the panel and swaps the advisor
 * text. Refresh runs on the store's refresh event, when the refresh timer finishes, and after a
 * successful purchase. FixedUpdate keeps the countdown bar current. All state is read from
 * BlueprintStore.Instance, and stock only changes through TryToPurchase.
 */
using System.Collections.Generic;
using UnityEngine;
using DoozyUI;
using TMPro;

public class BlueprintStoreUIPanel : MonoBehaviour
{
    public UIElement MainOfferPanel;
    public WarehouseUIItemWithCount OfferedItem;

    public List<WarehouseUIItemWithCount> RequiredItems;

    public LoaderBar RefreshTimerBar;

    public TextMeshProUGUI AdvisorText;

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means a hidden panel does not react to
        // store refreshes.
        BlueprintStore.Instance.OnBlueprintStoreRefresh += Refresh;
    }

    void OnDisable()
    {
        BlueprintStore.Instance.OnBlueprintStoreRefresh -= Refresh;
    }

    public void Refresh()
    {
        // Skips all UI work while the game loop is not running or in testing mode.
        if (!GameLoopController.ShouldRunUpdate() || HossimSettings.IsTesting)
        {
            return;
        }

        bool isOffering = !BlueprintStore.Instance.HasPurchasedToday;

        UIUtil.ShowHideUiElement(MainOfferPanel, isOffering);
        RefreshAdvisorText();

        if (isOffering)
        {
            RefreshRequiredItems();
            RefreshOfferedItem();
        }
    }

    void FixedUpdate()
    {
        RefreshTimer();
    }

    void RefreshOfferedItem()
    {
        if (OfferedItem != null)
        {
            OfferedItem.Init(WarehouseItemType.Misc_Blueprint);
            OfferedItem.RefreshItemCount(1, -1);
        }
    }

    void RefreshRequiredItems()
    {
        int refreshIndex = 0;
        // Fills slots in the order the price entries enumerate, so entries beyond the slot count
        // are not shown; for example, three prices and two slots shows only the first two.
        foreach (var priceEntry in BlueprintStore.Instance.ItemPrice)
        {
            if (refreshIndex >= RequiredItems.Count)
            {
                break;
            }
            RequiredItems[refreshIndex].Init(priceEntry.Key);
            int playerStock = Warehouse.PlayerWarehouse.GetItemStocks(priceEntry.Key);
            // Each slot shows held stock against the required amount, for example 4 held of 6
            // needed.
            RequiredItems[refreshIndex].RefreshItemCount(playerStock, priceEntry.Value);
            RequiredItems[refreshIndex].gameObject.SetActive(true);
            ++refreshIndex;
        }

        // Hides slots left over from an earlier, longer price list.
        for (; refreshIndex < RequiredItems.Count; ++refreshIndex)
        {
            RequiredItems[refreshIndex].gameObject.SetActive(false);
        }
    }

    void RefreshTimer()
    {
        if (BlueprintStore.Instance.RefreshTimer == null)
        {
            return;
        }

        var remainingTimeString = StringUtil.GetTimeString(BlueprintStore.Instance.RefreshTimer.TimeRemaining);
        // Fraction of time remaining, falling toward 0 as the timer runs; for example, 6 hours
        // left of 24 gives a quarter-filled bar.
        var barFillPercent = BlueprintStore.Instance.RefreshTimer.TimeRemaining / BlueprintStore.Instance.RefreshTimer.Duration;
        if (RefreshTimerBar != null)
        {
			RefreshTimerBar.ChangeText(remainingTimeString);
			RefreshTimerBar.ChangeBarFill(barFillPercent);
        }

        // This check runs every fixed step, so Refresh repeats for as long as HasFinished stays
        // true.
        if(BlueprintStore.Instance.RefreshTimer.HasFinished)
        {
            Refresh();
        }
    }

    void RefreshAdvisorText()
    {
        string advisorTextKey = string.Empty;
        if (BlueprintStore.Instance.HasPurchasedToday)
        {
            advisorTextKey = "TRADE_OFFER_UI_NO_OFFER_TEXT";
        }
        else
        {
            advisorTextKey = "TRADE_OFFER_UI_OFFER_TEXT";
        }

        if(AdvisorText != null)
        {
            AdvisorText.text = LocalizationManager.GetText(advisorTextKey);
        }
    }

    public void OnPurchaseButtonClick()
    {
        bool isPurchased = BlueprintStore.Instance.TryToPurchase();
        if (isPurchased)
        {
            Refresh();
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
        }
        else
        {
            var infoText = string.Empty;
            // Payment is checked first, so a player lacking both items and storage space sees the
            // not-enough-items message.
            if (!BlueprintStore.Instance.CanPay())
            {
                infoText = LocalizationManager.GetText("INFOMESSAGES_STORE_NOTENOUGHITEMS_TEXT");
            }
            else if (!BlueprintStore.Instance.CanPurchase())
            {
                infoText = LocalizationManager.GetText("INFOMESSAGES_CRAFTING_INSUFFICIENT_STORAGE_TEXT");
            }

            UIController.Instance.ShowInfoMessage(infoText);
        }
    }

    public void OnShow()
    {
    }

    public void OnHide()
    {
    }

    public void ToggleVisibility(bool flag)
    {
        var uiElement = GetComponent<UIElement>();
        UIUtil.ShowHideUiElement(uiElement, flag);
    }
}
