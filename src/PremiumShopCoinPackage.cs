/*
 * Describes a coin package by its price and a localization key, with the display name looked up on
 * each read of Name.
 */
using UnityEngine;

public class PremiumShopCoinPackage {
  public int Price;
  public CoinPackageType PackageType;

  private string nameKey;
  public string Name {
    get { return LocalizationManager.GetText(nameKey); }
  }

  public PremiumShopCoinPackage(string nameKey, int price) {
    this.nameKey = nameKey;
    this.Price = price;
  }
}
