/*
 * Shop card that sells a coin package for diamonds. The package definition supplies the name and
 * the diamond price, and the coin amount is recomputed from the player's current level each time
 * it is shown or bought. Refresh stores the package type and writes the coin amount. TryToPurchase
 * checks diamonds and opens a confirmation dialog whose callback, PlayerConfirmedPurchase, charges
 * diamonds, credits coins, updates both counters, sends analytics and plays a jingle. Each method
 * looks the package up again.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ShopCardMoneyPackage : ShopCard
{
    /// <summary>
    /// Key for every PremiumPackageDefinitions lookup; set by Refresh.
    /// </summary>
    public CoinPackageType PackageType;
    public TextMeshProUGUI PackageMoneyValue;


    public void Refresh(CoinPackageListData listData)
    {
        if (listData == null)
        {
            return;
        }

        PackageType = listData.PackageType;

        base.Refresh();

        // the display value changes depending on player level
        PremiumShopCoinPackage coinPackage = PremiumPackageDefinitions.GetCoinPackage(PackageType);
        // Coin value comes from the level and the package's diamond price cast to int. A missing
        // definition or label leaves the text as it was.
        if (coinPackage != null && PackageMoneyValue != null)
        {
            int playerLevel = PlayerProfile.CurrentPlayer.Level;
            PackageMoneyValue.text = PremiumShopManager.GetCoinValue(playerLevel, (int)coinPackage.Price).ToString();
        }
    }

    override protected string GetName()
    {
        PremiumShopCoinPackage coinPackage = PremiumPackageDefinitions.GetCoinPackage(PackageType);
        if (coinPackage != null)
        {
            return coinPackage.Name;
        }
        // A missing definition gives an empty name here and a price of 0 in GetPrice.
        return string.Empty;
    }

    override protected long GetPrice()
    {
        PremiumShopCoinPackage coinPackage = PremiumPackageDefinitions.GetCoinPackage(PackageType);
        if (coinPackage != null)
        {
            return coinPackage.Price;
        }
        return 0;
    }

    override protected Sprite GetSprite()
    {
        return PremiumShopManager.GetCoinPackageSprite(PackageType);
    }

    override protected bool TryToPurchase()
    {
        PremiumShopCoinPackage coinPackage = PremiumPackageDefinitions.GetCoinPackage(PackageType);
        if (coinPackage == null)
        {
            return false;
        }
        // when buying coins, player spends diamonds
        bool canPay = PlayerProfile.CurrentPlayer.CanPay(GetPrice(), GetCurrency());
        // If the diamond check fails, the no-money message is shown and false is returned without
        // opening the dialog.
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

        int level = PlayerProfile.CurrentPlayer.Level;
        // Format slots in order: coin amount for the current level, coin icon, diamond price,
        // diamond icon, so the text reads as coins bought for diamonds spent.
        string dialogText = string.Format(LocalizationManager.GetText("DIALOG_PURCHASE_X_FOR_Y_TEXT"),
                                           PremiumShopManager.GetCoinValue(level, (int)coinPackage.Price), 
                                           UIUtil.GetInlineIcon(UIUtil.IconType.Coin), 
                                           coinPackage.Price, 
                                           UIUtil.GetInlineIcon(UIUtil.IconType.Diamond));

        GenericOptionDialog.ShowDialog(LocalizationManager.GetText("DIALOG_CONFIRM_PURCHASE_TEXT"), dialogText, confirmAction, null, true);

        // True only means the dialog is open; nothing is charged until the player confirms.
        return true;
    }

    private void PlayerConfirmedPurchase()
    {
        PremiumShopCoinPackage coinPackage = PremiumPackageDefinitions.GetCoinPackage(PackageType);
        if (coinPackage == null)
        {
            return;
        }

        long price = GetPrice();

        // The Pay result is checked again at confirm time; on failure the no-money message is
        // shown and no coins are granted.
        bool res = PlayerProfile.CurrentPlayer.Pay(price, GetCurrency());
        if (res)
        {
            int level = PlayerProfile.CurrentPlayer.Level;
            // Coin value is recomputed with the level at confirmation, so it follows the current
            // level rather than the figure shown in the dialog.
            int value = PremiumShopManager.GetCoinValue(level, (int)coinPackage.Price);

            PlayerProfile.CurrentPlayer.ReceiveMoney(value);
            // Diamond counter moves by -price and the coin counter by +value, matching what Pay
            // and ReceiveMoney changed.
            UIController.Instance.PlayerReceivedPremiumMoney(-price);
            UIController.Instance.PlayerReceivedMoney(value);

            AnalyticsManager.SendOnlineAnalytics("D_CoinsPurchased", AnalyticsManager.DiamondCostDictionary((int)GetPrice()));

            // lab analytics event - player currency increase
            Dictionary<string, Dictionary<string, string>> parameters = AlleTro.Analytics.EventDefinitions.CreatePurchaseParams("Shop", "MoneyPackagePurchase", PackageType.ToString(), AlleTro.Analytics.EventDefinitions.GetCurrencyParams(price, GetCurrency()));
            AnalyticsManager.SendAlleTroBalanceChangeEvent(parameters);

            // play purchase sound
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.CoinJingle, -1);
        }
        else
        {
            string noMoneyMessage = LocalizationManager.GetText("NO_MONEY_INFO_TEXT");
            UIController.Instance.ShowInfoMessage(noMoneyMessage);
        }
    }

    /// <summary>
    /// Always premium: coin packages are paid in diamonds, and CanPay, Pay and the balance
    /// analytics all rely on that.
    /// </summary>
    override protected Currency GetCurrency()
    {
        return Currency.Premium;
    }
}
