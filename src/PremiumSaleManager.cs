/// <summary>
/// Keeps the single current premium sale and answers, per diamond package, what extra a purchase
/// would give. Each per-package query first checks that a sale exists, is active and targets the
/// package, and otherwise returns a neutral value (0, NONE or null). After a purchase,
/// PremiumPackagePurchased grants the non-diamond bonuses and, for a one-time sale, marks it
/// completed so later queries fall back to the neutral answers. Clear drops the sale.
/// </summary>
public class PremiumSaleManager {
  /// <summary>
  /// Created on first access to Instance; Clear resets only the sale, not this instance.
  /// </summary>
  private static PremiumSaleManager instance = null;
  public PremiumSale CurrentSale;

  public static PremiumSaleManager Instance {
    get {
      if(instance == null) {
        instance = new PremiumSaleManager();
      }
      return instance;
    }
  }

  public void GameLoadingCompleted() {
    // No sale info is requested in local play or while visiting a hospital, so CurrentSale stays
    // as it was.
    if (GameStateManager.LocalPlay || GameStateManager.IsVisitingHospital) {
      return;
    }
    ServerCommunicator.Instance.RequestSaleInfo();
  }

  public void Clear() {
    CurrentSale = null;
  }

  /// <summary>
  /// Base diamonds plus the sale bonus when it applies, e.g. a 500-diamond package with
  /// DiamondsBonus 0.2 returns 600.
  /// </summary>
  public int GetPremiumPurchaseAmount(DiamondPackageType type) {
    int result = PremiumPackageDefinitions.GetDiamondPackage(type).DiamondValue;

    if(CurrentSale == null || !CurrentSale.IsActive()) {
      return result;
    }

    if(CurrentSale.TargetPackages.Contains(type)) {
      int saleBonus = GetBonusSaleDiamonds(type);
      result += saleBonus;
    }

    return result;
  }

  public void PremiumPackagePurchased(DiamondPackageType type) {
    if(!IsPackageAffectedByCurrentSale(type)) { return; }

  // Completing the sale before granting does not block this purchase, because the guard has
  // already passed; the flag only stops later purchases from earning bonuses.
  if(CurrentSale.IsOneTimeSale) {
      CurrentSale.IsCompleted = true;
    }

    // The diamond bonus is not granted here; it is part of the amount from
    // GetPremiumPurchaseAmount.
    if(CurrentSale.BonusBlueprints > 0) {
      Warehouse.PlayerWarehouse.AddItem(WarehouseItemType.Misc_Blueprint, CurrentSale.BonusBlueprints);
    }

    if(CurrentSale.BonusBoxes != null) {
      for(int i = 0; i < CurrentSale.BonusBoxes.Length; i++) {
        GiftManager.Instance.AddGiftBox(CurrentSale.BonusBoxes[i]);
      }
    }

    if(CurrentSale.BonusOuterWalls != null) {
      for(int i = 0; i < CurrentSale.BonusOuterWalls.Length; i++) {
        PaintShop.Instance.BuyOuterWallPaint(CurrentSale.BonusOuterWalls[i], false);
      }
    }

    if(CurrentSale.BonusInnerWalls != null) {
      for(int i = 0; i < CurrentSale.BonusInnerWalls.Length; i++) {
        PaintShop.Instance.BuyInnerWallPaint(CurrentSale.BonusInnerWalls[i], false);
      }
    }

    if(CurrentSale.BonusFloors != null) {
      for(int i = 0; i < CurrentSale.BonusFloors.Length; i++) {
        PaintShop.Instance.BuyFloorPaint(CurrentSale.BonusFloors[i], false);
      }
    }

    LogPersonalSaleEvent(type, CurrentSale.SaleType);
  }

  private void LogPersonalSaleEvent(DiamondPackageType packageType, PremiumSaleType saleType) {
    if (HossimSettings.IsTesting || HossimSettings.IsDebug) { return; }
  }

  public GiftBoxType GetBonusSaleBoxType(DiamondPackageType type) {
    if(CurrentSale == null || !CurrentSale.IsActive() || ListExtensions.IsEmpty<GiftBoxType>(CurrentSale.BonusBoxes) || !CurrentSale.TargetPackages.Contains(type)) {
      return GiftBoxType.NONE;
    }

    // Only the first box's type is reported, while GetBonusSaleBoxCount counts all boxes, so mixed
    // box types display as the first type.
    return CurrentSale.BonusBoxes[0];
  }

  public int GetBonusSaleBoxCount(DiamondPackageType type) {
    if(CurrentSale == null || !CurrentSale.IsActive() || ListExtensions.IsEmpty<GiftBoxType>(CurrentSale.BonusBoxes) || !CurrentSale.TargetPackages.Contains(type)) {
      return 0;
    }

    return CurrentSale.BonusBoxes.Length;
  }

  public int GetBonusSaleBlueprintsCount(DiamondPackageType type) {
    if(CurrentSale == null || !CurrentSale.IsActive() || !CurrentSale.TargetPackages.Contains(type)) {
      return 0;
    }

    return CurrentSale.BonusBlueprints;
  }

  public FloorPaintType[] GetBonusFloors(DiamondPackageType type) {
    if(CurrentSale == null || !CurrentSale.IsActive() || !CurrentSale.TargetPackages.Contains(type)) {
      // Returns null rather than an empty array when the sale does not apply; the purchase dialog
      // hides the row in both cases.
      return null;
    }

    return CurrentSale.BonusFloors;
  }

  public InnerWallPaintType[] GetBonusInnerWalls(DiamondPackageType type) {
    if(CurrentSale == null || !CurrentSale.IsActive() || !CurrentSale.TargetPackages.Contains(type)) {
      return null;
    }

    return CurrentSale.BonusInnerWalls;
  }

  public OuterWallPaintType[] GetBonusOuterWalls(DiamondPackageType type) {
    if(CurrentSale == null || !CurrentSale.IsActive() || !CurrentSale.TargetPackages.Contains(type)) {
      return null;
    }

    return CurrentSale.BonusOuterWalls;
  }

  public int GetBonusSaleDiamonds(DiamondPackageType type) {
    if(CurrentSale == null || !CurrentSale.IsActive() || !CurrentSale.TargetPackages.Contains(type)) {
      return 0;
    }

    int diamondValue = PremiumPackageDefinitions.GetDiamondPackage(type).DiamondValue;
    // The product is truncated toward zero, e.g. 333 diamonds at 0.1 gives 33.
    return (int)(diamondValue * CurrentSale.DiamondsBonus);
  }

  public bool IsPackageAffectedByCurrentSale(DiamondPackageType type) {
    return CurrentSale != null && CurrentSale.IsActive() && CurrentSale.TargetPackages != null && CurrentSale.TargetPackages.Contains(type);
  }

  public bool IsCurrentSaleActive() {
    return CurrentSale != null && CurrentSale.IsActive();
  }
}
