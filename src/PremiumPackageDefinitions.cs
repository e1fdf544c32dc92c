/*
 * A static catalogue of in-app purchase offers: coin packages, diamond packages and a weekly
 * diamond subscription. Diamond and subscription packages are built from a store product id, a
 * display name and a default price string. Lookup tables map each package enum to its object, and
 * the static constructor stamps each package with its own enum key. The getters return these
 * shared objects, so a price update changes what every caller sees.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class PremiumPackage
{
    /// <summary>
    /// Store product id; GetDiamondPackageByID and GetSubscriptionPackageByID match on it.
    /// </summary>
    public string IapID;
    public string IapName;
    /// <summary>
    /// The price is kept as display text rather than a number, and UpdateDiamondPackageShownPrice
    /// overwrites it.
    /// </summary>
    public string Price;

    public PremiumPackage(string iapID, string iapName, string price)
    {
        IapID = iapID;
        IapName = iapName;
        Price = price;
    }
}

public class PremiumPackageDefinitions
{
    /// <summary>
    /// Static field initializers run in declaration order, so these package fields must stay above
    /// the dictionaries that reference them. If moved below, the dictionaries would hold nulls.
    /// </summary>
    private static PremiumShopCoinPackage SmallMoneyPackage = new PremiumShopCoinPackage("PREMIUM_SHOP_MONEY_PACKAGE_SMALL_NAME", 10);
    private static PremiumShopCoinPackage MediumMoneyPackage = new PremiumShopCoinPackage("PREMIUM_SHOP_MONEY_PACKAGE_MEDIUM_NAME", 20);
    private static PremiumShopCoinPackage LargeMoneyPackage = new PremiumShopCoinPackage("PREMIUM_SHOP_MONEY_PACKAGE_LARGE_NAME", 40);

    /// <summary>
    /// The id getters are static methods, so calling them from a field initializer works wherever
    /// they sit in the class.
    /// </summary>
    private static PremiumShopDiamondPackage SmallDiamondPackage = new PremiumShopDiamondPackage(GetSmallDiamondPackageIapId(), "Small Pack of Diamonds", "1.99", 100, "PREMIUM_SHOP_DIAMOND_PACKAGE_SMALL_NAME");
    private static PremiumShopDiamondPackage MediumDiamondPackage = new PremiumShopDiamondPackage(GetMediumDiamondPackageIapId(), "Medium Pack of Diamonds", "4.99", 300, "PREMIUM_SHOP_DIAMOND_PACKAGE_MEDIUM_NAME");
    private static PremiumShopDiamondPackage LargeDiamondPackage = new PremiumShopDiamondPackage(GetLargeDiamondPackageIapId(), "Large Pack of Diamonds", "9.99", 750, "PREMIUM_SHOP_DIAMOND_PACKAGE_LARGE_NAME");
    private static PremiumShopDiamondPackage VeryLargeDiamondPackage = new PremiumShopDiamondPackage(GetVeryLargeDiamondPackageIapId(), "Very Large Pack of Diamonds", "19.99", 1600, "PREMIUM_SHOP_DIAMOND_PACKAGE_VERYLARGE_NAME");
    private static PremiumShopDiamondPackage XLDiamondPackage = new PremiumShopDiamondPackage(GetXLDiamondPackageIapId(), "XL Pack of Diamonds", "49.99", 4250, "PREMIUM_SHOP_DIAMOND_PACKAGE_XL_NAME");
    private static PremiumShopDiamondPackage XXXLDiamondPackage = new PremiumShopDiamondPackage(GetXXXLDiamondPackageIapId(), "XXXL Pack of Diamonds", "99.99", 9000, "PREMIUM_SHOP_DIAMOND_PACKAGE_XXXL_NAME");

    private static PremiumShopSubscriptionPackage WeeklyDiamondsSubscription = new PremiumShopSubscriptionPackage(GetWeeklyDiamondSubPackageIapID(), "Weekly Diamond Subscription", "4.99", PremiumSubType.WeeklyDiamonds);

    /// <summary>
    /// Only the keys listed here resolve in GetCoinPackage; any other CoinPackageType logs an error
    /// and returns null.
    /// </summary>
    private static Dictionary<CoinPackageType, PremiumShopCoinPackage> CoinPackages = new Dictionary<CoinPackageType, PremiumShopCoinPackage>()
    {
        { CoinPackageType.CoinSmall, SmallMoneyPackage },
        { CoinPackageType.CoinMedium, MediumMoneyPackage }        
    };

    private static Dictionary<DiamondPackageType, PremiumShopDiamondPackage> DiamondPackages = new Dictionary<DiamondPackageType, PremiumShopDiamondPackage>()
    {
        { DiamondPackageType.DiamondSmall, SmallDiamondPackage },
        { DiamondPackageType.DiamondMedium, MediumDiamondPackage },
        { DiamondPackageType.DiamondLarge, LargeDiamondPackage },
        { DiamondPackageType.DiamondVeryLarge, VeryLargeDiamondPackage },
        { DiamondPackageType.DiamondXL, XLDiamondPackage },
        { DiamondPackageType.DiamondXXXL, XXXLDiamondPackage },
    };

    private static Dictionary<SubscriptionPackageType, PremiumShopSubscriptionPackage> SubscriptionPackages = new Dictionary<SubscriptionPackageType, PremiumShopSubscriptionPackage>()
    {
        { SubscriptionPackageType.WeeklyDiamonds, WeeklyDiamondsSubscription }
    };

    /// <summary>
    /// Runs after all field initializers, so the dictionaries are already filled when each package
    /// gets its own enum key. Setting PackageType while iterating Keys is allowed because only the
    /// package object changes, not the dictionary.
    /// </summary>
    static PremiumPackageDefinitions()
    {
        foreach (CoinPackageType packageType in CoinPackages.Keys)
        {
            CoinPackages[packageType].PackageType = packageType;
        }

        foreach (DiamondPackageType diamondType in DiamondPackages.Keys)
        {
            DiamondPackages[diamondType].PackageType = diamondType;
        }

        foreach (SubscriptionPackageType packageType in SubscriptionPackages.Keys)
        {
            SubscriptionPackages[packageType].PackageType = packageType;
        }
    }

    /// <summary>
    /// The returned id is what GetDiamondPackageByID, and through it
    /// UpdateDiamondPackageShownPrice, compares against.
    /// </summary>
    public static string GetSmallDiamondPackageIapId()
    {
        return "dreamhospital.products.diamond_pack_01";
    }

    public static string GetMediumDiamondPackageIapId()
    {
        return "dreamhospital.products.diamond_pack_02";
    }

    public static string GetLargeDiamondPackageIapId()
    {
        return "dreamhospital.products.diamond_pack_03";
    }

    public static string GetVeryLargeDiamondPackageIapId()
    {
        return "dreamhospital.products.diamond_pack_04";
    }

    public static string GetXLDiamondPackageIapId()
    {
        return "dreamhospital.products.diamond_pack_05";
    }

    public static string GetXXXLDiamondPackageIapId()
    {
        return "dreamhospital.products.diamond_pack_06";
    }

    public static string GetWeeklyDiamondSubPackageIapID()
    {
        return "com.pu.dream.hospital.diamond_sub_01";
    }

    /// <summary>
    /// Returns the shared instance, not a copy, so a change made through it is seen by every
    /// caller.
    /// </summary>
    public static PremiumShopCoinPackage GetCoinPackage(CoinPackageType packageType)
    {
        if (CoinPackages.ContainsKey(packageType))
        {
            return CoinPackages[packageType];
        }

        Debug.LogError("No coin package defined for " + packageType);

        return null;
    }

    public static PremiumShopDiamondPackage GetDiamondPackage(DiamondPackageType packageType)
    {
        if (DiamondPackages.ContainsKey(packageType))
        {
            return DiamondPackages[packageType];
        }

        Debug.LogError("No Diamond package defined for " + packageType);

        return null;
    }

    public static PremiumShopSubscriptionPackage GetPremiumSubPackage(SubscriptionPackageType subType)
    {
        if (SubscriptionPackages.ContainsKey(subType))
        {
            return SubscriptionPackages[subType];
        }

        Debug.LogError("No premium sub package defined for " + subType);

        return null;
    }

    /// <summary>
    /// Subscriptions are checked first, then diamond packages. Coin packages are not looked up, so
    /// an id matching neither table logs an error and changes no price.
    /// </summary>
    public static void UpdateDiamondPackageShownPrice(string iapID, string iapName, string price)
    {
        //For subscriptions
        PremiumShopSubscriptionPackage subscriptionPackage = GetSubscriptionPackageByID(iapID);
        if (subscriptionPackage != null)
        {
            subscriptionPackage.Price = price;
            return;
        }

        //For regular iap objects
        PremiumShopDiamondPackage package = GetDiamondPackageByID(iapID);

        if (package == null)
        {
            Debug.LogError("No package defined with name " + iapName);
            return;
        }

        package.Price = price;
    }

    public static PremiumShopDiamondPackage GetDiamondPackageByID(string iapID)
    {
        PremiumShopDiamondPackage package = null;

        foreach (PremiumShopDiamondPackage currentPackage in DiamondPackages.Values)
        {
            // string.Compare here is case-sensitive and culture-aware, and equal ids give 0. The
            // scan stops at the first match and leaves null when nothing matches.
            if (string.Compare(currentPackage.IapID, iapID) == 0)
            {
                package = currentPackage;
                break;
            }
        }

        return package;
    }

    public static PremiumShopSubscriptionPackage GetSubscriptionPackageByID(string iapID)
    {
        PremiumShopSubscriptionPackage package = null;

        foreach (PremiumShopSubscriptionPackage curpackage in SubscriptionPackages.Values)
        {
            if (string.Compare(curpackage.IapID, iapID) == 0)
            {
                package = curpackage;
                break;
            }
        }

        return package;
    }
}
