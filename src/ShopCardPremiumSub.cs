/*
 * Shop card for the premium subscription. Refresh picks the subscription package for the list
 * data, stores its type, switches between the subscribed and unsubscribed panels, and fills the
 * daily diamond bonus and weekly cost labels. The card sells nothing directly. A click opens the
 * subscription purchase dialog for the stored package, unless the connection is lost or a
 * subscription is already active.
 */
using TMPro;
using UnityEngine;

public class ShopCardPremiumSub : ShopCard
{
    [SerializeField]
    private GameObject UnsubscribedPanel;
    [SerializeField]
    private GameObject SubscribedPanel;
    [SerializeField]
    private TextMeshProUGUI DailyBonusLabel;
    [SerializeField]
    private TextMeshProUGUI WeeklyCostLabel;

    /// <summary>
    /// Set only by Refresh; Clicked passes it to the purchase dialog.
    /// </summary>
    private SubscriptionPackageType packageType;

    public void Refresh(PremiumSubListData listData)
    {
        base.Refresh();

        PremiumShopSubscriptionPackage coinPackage = PremiumPackageDefinitions.GetPremiumSubPackage(listData.PremiumSubPackageType);
        // An unknown package returns early, leaving packageType and the panels as they were.
        if (coinPackage == null)
        {
            return;
        }

        packageType = coinPackage.PackageType;

        PremiumSubType subType = coinPackage.PremiumSubType;

        bool isSubscribed = PremiumSubManager.IsPremiumSubActive();

        RefreshSubDisplay(isSubscribed);
        RefreshDailyBonus(subType);
        RefreshWeklyCostLabel(coinPackage.Price);
    }

    private void RefreshSubDisplay(bool isSubscribed)
    {
        if (SubscribedPanel != null)
        {
            // Exactly one of the two panels ends up active; each is toggled only if assigned.
            SubscribedPanel.SetActive(isSubscribed);
        }
        if (UnsubscribedPanel != null)
        { 
            UnsubscribedPanel.SetActive(!isSubscribed);
        }
    }

    private void RefreshDailyBonus(PremiumSubType subType)
    {
        if (DailyBonusLabel != null)
        {
            PremiumSubDefinition definition = PremiumSubDefinition.GetPremiumSubDefinition(subType);
            int dailyDiamonds = definition.DailyDiamonds;
            string dailyBonusText = dailyDiamonds.ToString() + " " + LocalizationManager.GetText("PREMIUM_SUB_DAILY_TEXT");
            DailyBonusLabel.text = dailyBonusText;
        }
    }

    private void RefreshWeklyCostLabel(string price)
    {
        if (WeeklyCostLabel != null)
        {
            // Price arrives as a ready-made string and is shown as the price, " / ", then the
            // localized week text.
            string priceText = price+" / "+ LocalizationManager.GetText("PREMIUM_SUB_WEEK_TEXT");
            WeeklyCostLabel.text = priceText;
        }
    }

    override protected string GetName()
    {
        return LocalizationManager.GetText("PREMIUM_SUB_NAME");
    }

    override protected long GetPrice()
    {
        // No in-game price: the subscription is bought through the dialog opened in Clicked, and
        // TryToPurchase always returns false.
        return 0;
    }

    override protected Sprite GetSprite()
    {
        return PremiumShopManager.GetDiamondPackageSprite(DiamondPackageType.DiamondXL);
    }

    override protected void Clicked()
    {
        // Nothing happens while the connection is lost or while a subscription is already active.
        if (GameLoopController.Instance.CheckConnectionLoss())
        {
            return;
        }

        bool isSubscribed = PremiumSubManager.IsPremiumSubActive();
        if (isSubscribed)
        {
            return;
        }

        UIController.Instance.ShopUIController.SubscriptionPurchaseDialog.Refresh(packageType);
    }

    override protected bool TryToPurchase()
    {

        return false;
    }
}
