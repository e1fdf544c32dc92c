/*
 * Describes a purchasable diamond package: the store identifiers and price passed to
 * PremiumPackage, the diamonds it grants, and a localization key that is resolved to a name on
 * each read of Name.
 */
using UnityEngine;

public class PremiumShopDiamondPackage : PremiumPackage {
  public int DiamondValue;

  public DiamondPackageType PackageType;

  public string Name {
    get { return LocalizationManager.GetText(NameKey); }
  }

  public string NameKey {
    get; private set;
  }

  public PremiumShopDiamondPackage(string iapID, string iapName, string price, int diamondValue, string nameKey) : base(iapID, iapName, price) {
    IapID = iapID;
    IapName = iapName;
    Price = price;

    DiamondValue = diamondValue;
    NameKey = nameKey;
  }

}
