/// <summary>
/// Data object for PremiumSubListController
/// </summary>
public class PremiumSubListData
{
    public SubscriptionPackageType PremiumSubPackageType;

    /// <summary>
    /// Create a list data element specifying the premium sub package it should contain
    /// </summary>
    /// <param name="subPackageType">The premium sub package the list cell view will contain.</param>
    public PremiumSubListData(SubscriptionPackageType subPackageType)
    {
        PremiumSubPackageType = subPackageType;
    }
}
