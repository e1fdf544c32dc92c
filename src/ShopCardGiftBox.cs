/*
 * Shop card for one gift box type. Refresh copies the type from the list data, lets the base card
 * redraw, then sets the currency icon and the item-count label. Name, price, sprite, currency and
 * chance text all come from GiftManager by GiftBoxType, so that field must be set before anything
 * reads them. Buying takes two steps: TryToPurchase checks funds and opens a confirmation dialog,
 * and only its confirm callback, PlayerConfirmedPurchase, takes payment, adds the box, updates the
 * counters and sends analytics.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShopCardGiftBox : ShopCard
{
    /// <summary>
    /// Key for every GiftManager lookup on this card; Refresh overwrites it from the list data.
    /// </summary>
    public GiftBoxType GiftBoxType;
    public Image CurrencyImage;
    public TextMeshProUGUI GiftBoxItemsCountLabel;


    public void Refresh(GiftBoxListData listData)
    {
        // Null list data leaves the card unchanged, including its previous GiftBoxType.
        if (listData == null)
        {
            return;
        }

        // Set before base.Refresh so any of this card's overridden getters called during the
        // redraw read the new type.
        GiftBoxType = listData.GiftBoxType;

        base.Refresh();

        if (CurrencyImage != null)
        {
            Currency currency = GiftManager.GetGiftBoxCurrency(GiftBoxType);
            // Only Currency.Regular gets the coin sprite; every other currency shows the diamond.
            if (currency == Currency.Regular)
            {
                CurrencyImage.sprite = ResourcesManager.Instance.CoinSprite;
            }
            else
            {
                CurrencyImage.sprite = ResourcesManager.Instance.DiamondSprite;
            }
        }

        RefreshGiftBoxDesc();
    }

    private void RefreshGiftBoxDesc()
    {
        if (GiftBoxItemsCountLabel != null)
        {
            // The localized text is used as a format string, with the box's item count as its
            // single format argument.
            string format = LocalizationManager.GetText("GIFT_DEF_ITEMS_COUNT");

            string display = string.Format(format, GiftManager.GetGiftBoxItemsCount(GiftBoxType));
            GiftBoxItemsCountLabel.text = display;
        }
    }



    override protected string GetName()
    {
        return GiftManager.GetGiftBoxName(GiftBoxType);
    }

    override protected long GetPrice()
    {
        return GiftManager.GetGiftBoxPrice(GiftBoxType);
    }

    override protected Sprite GetSprite()
    {
        return GiftManager.GetGiftBoxSprite(GiftBoxType);
    }

    override protected Currency GetCurrency()
    {
        return GiftManager.GetGiftBoxCurrency(GiftBoxType);
    }

    override protected bool TryToPurchase()
    {
        // check money
        long price = GetPrice();
        bool canPay = PlayerProfile.CurrentPlayer.CanPay(price, GetCurrency());
        // Funds are checked before the dialog opens, so an unaffordable box shows the no-money
        // message, returns false and charges nothing.
        if (!canPay)
        {
            string noMoneyMessage = LocalizationManager.GetText("NO_MONEY_INFO_TEXT");
            UIController.Instance.ShowInfoMessage(noMoneyMessage);
            return false;
        }

        System.Action confirmAction = () => 
        {
            PlayerConfirmedPurchase();
        };

        string currencyIcon;
        // Premium maps to the diamond icon and anything else to the coin icon, the opposite test
        // to Refresh, which checks for Regular.
        if (GetCurrency() == Currency.Premium)
        {
            currencyIcon = UIUtil.GetInlineIcon(UIUtil.IconType.Diamond);
        }
        else
        {
            currencyIcon = UIUtil.GetInlineIcon(UIUtil.IconType.Coin);
        }
        string textFormat = LocalizationManager.GetText("DIALOG_PURCHASE_X_FOR_Y_TEXT");
        // Arguments fill the format slots in order: quantity 1, box name, price, then the inline
        // currency icon. A 500-coin box gives 1, its name, 500 and the coin icon.
        string dialogText = string.Format(textFormat, new object[]{1, GetName(), price, currencyIcon});

        GenericOptionDialog.ShowDialog(LocalizationManager.GetText("DIALOG_CONFIRM_PURCHASE_TEXT"), dialogText, confirmAction, null, true);

        // True means only that the dialog was shown; the purchase happens later in
        // PlayerConfirmedPurchase, or never if the player does not confirm.
        return true;
    }

    private void PlayerConfirmedPurchase()
    {
        long price = GetPrice();

        // Payment is taken here and its result checked again, because the earlier CanPay ran
        // before the dialog opened; on failure no box is added.
        bool res = PlayerProfile.CurrentPlayer.Pay(price, GetCurrency());
        if (res)
        {
            GiftManager.Instance.AddGiftBox(GiftBoxType);
            if (GetCurrency() == Currency.Regular)
            {
                // The counter change is negative, e.g. -500 for a 500-coin box, and goes to the
                // counter that matches the box's currency.
                UIController.Instance.PlayerReceivedMoney(-price);
            }
            else
            {
                UIController.Instance.PlayerReceivedPremiumMoney(-price);
            }

            // play purchase sound
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip, -1);

            string purchaseEventName = AnalyticsManager.GetGiftBoxPurchasedEvent(GiftBoxType);
            UnityEngine.Analytics.Analytics.CustomEvent(purchaseEventName);

            // Balance-change event records the shop source, the box type and the amount and
            // currency spent.
            Dictionary<string, Dictionary<string, string>> parameters = AlleTro.Analytics.EventDefinitions.CreatePurchaseParams("Shop", "GiftBoxPurchase", GiftBoxType.ToString(), AlleTro.Analytics.EventDefinitions.GetCurrencyParams(price, GetCurrency()));
            AnalyticsManager.SendAlleTroBalanceChangeEvent(parameters);
        }
        else
        {
            string noMoneyMessage = LocalizationManager.GetText("NO_MONEY_INFO_TEXT");
            UIController.Instance.ShowInfoMessage(noMoneyMessage);
        }
    }

    override protected string GetInfoPopupText()
    {
        return GiftManager.GetGiftBoxChancesDesc(GiftBoxType);
    }

    public override void InfoButtonClicked()
    {
        // Only Epic boxes show the chance description popup to the left of InfoPopupPosition;
        // other types use the base behaviour.
        if (GiftBoxType == GiftBoxType.Epic)
        {
            string text = GetInfoPopupText();
            UIPopup.Instance.ShowPopup(InfoPopupPosition, text, PopupDirection.Left);
        }
        else
        {
            base.InfoButtonClicked();
        }
    }
}
