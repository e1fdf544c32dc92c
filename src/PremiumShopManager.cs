/*
 * Grants purchased store products and supplies currency conversions and shop helpers. A purchase
 * enters through PlayerPurchasedPremiumPackage, which looks up the product ID first as a
 * subscription package and then as a diamond package. A subscription replaces the current
 * PremiumSubManager subscription and pays any due bonus, while a diamond pack credits the player,
 * shows a confirmation and tells the sale manager. Afterwards the game is auto-saved, the premium
 * shop UI is refreshed and the purchase is reported to analytics. An unknown ID is logged and
 * stops the flow before any of this.
 */
using DoozyUI;
using UnityEngine;

public class PremiumShopManager
{
    /// <summary>
    /// Converts diamonds to coins at a flat 200 each, so 5 diamonds give 1000 coins; playerLevel
    /// does not change the result.
    /// </summary>
    public static int GetCoinValue(int playerLevel, int diamondAmount)
    {
        return diamondAmount * 200;
    }

    /// <summary>
    /// Divides coins by (10 + level) * 11.5 and rounds; at level 10 the divisor is 230, so 2300
    /// coins give 10 diamonds.
    /// </summary>
    public static int GetDiamondValue(int playerLevel, long coins)
    {
        float denominator = (10 + playerLevel) * 11.5f;
        return Mathf.RoundToInt(coins / denominator);
    }

    /// <summary>
    /// Called by UnityShopHandler when a consumable item is purchased.
    /// </summary>    
    /// <param name="product">The IapProduct that was purchased.</param>
    public static void PlayerPurchasedPremiumPackage(IapProduct product)
    {
        string productId = product.id;
        string productName = product.name;

        PremiumPackage package;
        // Check if the purchased product ID is for a Premium Sub package
        PremiumShopSubscriptionPackage sub = PremiumPackageDefinitions.GetSubscriptionPackageByID(productId);
        // Subscription IDs are checked first; only IDs that are not subscriptions are looked up as
        // diamond packages.
        if (sub != null)
        {
            HandleSubscriptionPackagePurchase(sub);
            package = (PremiumPackage)sub;
        }
        else
        {
            // If its not a subscription then its a normal diamond package
            PremiumShopDiamondPackage diamondPackage = PremiumPackageDefinitions.GetDiamondPackageByID(productId);
            if (diamondPackage == null)
            {
                // An unknown ID returns here, so nothing is granted, saved or reported to
                // analytics.
                CrashManager.LogException("InvalidPurchase", "Could not find package with ID " + productId + ",named " + productName);
                return;
            }

            package = (PremiumPackage)diamondPackage;
            HandleDiamondPackagePurchase(diamondPackage);
        }

        // trigger a save
        if (GameLoopController.Instance != null)
            GameLoopController.Instance.AutoSaveGame(true, true);
        
        // The UI refresh and analytics run only after the package has been granted and the save
        // triggered.
        RefreshShopUI();
        LogPurchaseEvent(package, product.priceValue, product.currencyCode);
    }

    private static void HandleSubscriptionPackagePurchase(PremiumShopSubscriptionPackage package)
    {
        PremiumSubDefinition subDef = PremiumSubDefinition.GetPremiumSubDefinition(package.PremiumSubType);
        if (subDef != null)
        {
            PremiumSubscription subData = subDef.CreateSubscription();
            // Overwrites any existing subscription; CheckSubBonuses then pays the first daily
            // bonus at once, because CreateSubscription sets LastBonusDate a day in the past.
            PremiumSubManager.CurrentSubData = subData;
            PremiumSubManager.CheckSubBonuses();
        }
        else
        {
            Debug.LogError("could not create subscription : no def found for " + package.PremiumSubType);
        }
    }

    private static void HandleDiamondPackagePurchase(PremiumShopDiamondPackage package)
    {
        if (package == null)
            return;

        // The amount comes from the sale manager, so a running sale can change how many diamonds
        // the pack gives.
        int packContents = PremiumSaleManager.Instance.GetPremiumPurchaseAmount(package.PackageType);
        PlayerProfile.CurrentPlayer.ReceivePremiumMoney(packContents);
        // trigger flying diamond particles
        if (UIController.Instance != null)
            UIController.Instance.PlayerReceivedPremiumMoney(packContents);
        // The display and the sale check run before PremiumPackagePurchased records the purchase,
        // so they read the sale state from before it is recorded.
        DisplayPremiumPurchaseInfo(package.PackageType, packContents);

        bool wasOnSale = PremiumSaleManager.Instance.IsPackageAffectedByCurrentSale(package.PackageType);
        PremiumSaleManager.Instance.PremiumPackagePurchased(package.PackageType);
    }

    /// <summary>
    /// Logs the purchase event to the analytics services.
    /// </summary>
    /// <param name="package">The premium shop package that was selected for purchase.</param>
    private static void LogPurchaseEvent(PremiumPackage package, float priceValue, string currencyCode)
    {
        // A missing currency code is reported as USD.
        if (currencyCode == null)
            currencyCode = "USD";

        FabricAnswersManager.LogPurchaseEvent(priceValue, package.IapName, currencyCode, true);
        FacebookManager.LogFBPurchaseEvent(package.Price, priceValue, package.IapName, currencyCode, true);

        AnalyticsManager.SendUnityAnalytics("IAPurchase", null);

        // App flyers        
        string afContentType = string.Empty;
        // The content type stays empty for package classes other than diamond and subscription
        // packages.
        if (package is PremiumShopDiamondPackage)
            afContentType = "premium_diamond_package";
        else if (package is PremiumShopSubscriptionPackage)
            afContentType = "premium_subscription";
        System.Collections.Generic.Dictionary<string, string> eventParams = new System.Collections.Generic.Dictionary<string, string>()
            {
                {"af_content_id", package.IapID},
                {"af_content_type", afContentType},
                {"af_revenue", priceValue.ToString()},
                {"af_price", priceValue.ToString()},
                {"af_currency", currencyCode},
            };
        AnalyticsManager.SendAppsFlyerAnalytics("af_purchase", eventParams);
    }

    private static void DisplayPremiumPurchaseInfo(DiamondPackageType packageType, int amount)
    {
        // Testing mode shows no purchase feedback.
        if (HossimSettings.IsTesting)
            return;

        bool isPackageOnSale = PremiumSaleManager.Instance.IsPackageAffectedByCurrentSale(packageType);
        // for packages on sale show a different purchase completed dialog
        if (isPackageOnSale && UIController.Instance != null)
        {
            PremiumSalePurchaseDialog dlg = UIController.Instance.ShopUIController.SalePurchaseDialog;
            dlg.Refresh(packageType);
        }
        else if (UIController.Instance != null)
        {
            string notificationPost = LocalizationManager.GetText("INFOMESSAGES_DIAMOND_PURCHASE_COMPLETED_TEXT");
            notificationPost = string.Format(notificationPost, amount);
            UIController.Instance.ShowInfoMessage(notificationPost);
        }
    }

    private static void RefreshShopUI()
    {
        if (!HossimSettings.IsTesting && UIController.Instance != null && UIController.Instance.ShopUIController != null) {
            UIController.Instance.ShopUIController.RefreshPremiumShop();
        }
    }

    public static Sprite GetCoinPackageSprite(CoinPackageType packageType)
    {
        return ResourcesManager.Instance.GetCoinPackageIcon(packageType);
    }

    public static Sprite GetDiamondPackageSprite(DiamondPackageType packageType)
    {
        return ResourcesManager.Instance.GetDiamondPackageIcon(packageType);
    }

    public static bool ArePremiumSubsEnabled()
    {
        // Subscriptions are offered only in the editor or in debug builds.
        return Application.isEditor || HossimSettings.IsDebug;
    }
}
