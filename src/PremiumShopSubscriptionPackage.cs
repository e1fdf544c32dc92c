/// <summary>
/// Store package that grants a premium subscription. Name, DiamondValue and Duration are looked up
/// on every read from the PremiumSubDefinition for its PremiumSubType, and the constructor does not
/// set PackageType.
/// </summary>
public class PremiumShopSubscriptionPackage : PremiumPackage
{
    public PremiumSubType PremiumSubType;
    public SubscriptionPackageType PackageType;

    public PremiumShopSubscriptionPackage(string iapID, string iapName, string price, PremiumSubType subscriptionType) : base(iapID, iapName, price)
    {
        PremiumSubType = subscriptionType;
    }

    public string Name
    {
        get { return PremiumSubDefinition.GetPremiumSubDefinition(PremiumSubType).Name; }
    }

    public int DiamondValue
    {
        get { return PremiumSubDefinition.GetPremiumSubDefinition(PremiumSubType).DailyDiamonds; }
    }

    public int Duration
    {
        get { return PremiumSubDefinition.GetPremiumSubDefinition(PremiumSubType).DurationDays; }
    }
}
