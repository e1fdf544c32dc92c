/*
 * Holds one premium sale's live state and the JSON shapes it is received in. PremiumSale turns a
 * Unix end timestamp into a countdown that starts at construction. It replaces missing lists and
 * arrays with defaults so none of them is null, and it reports whether the sale is still running.
 * PremiumSaleManager reads it and sets IsCompleted. PremiumSaleBonusContainer and
 * PremiumSaleContainer carry the same kinds of values under snake_case JSON keys, with the bonus
 * fields nested under "sale_bonuses".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public class PremiumSale {
  public TimeObject SaleTimer;
  public List<DiamondPackageType> TargetPackages;
  /// <summary>
  /// Fraction of a package's base diamonds given as extra, e.g. 0.2 on a 500-diamond package adds
  /// 100.
  /// </summary>
  public float DiamondsBonus;

  public int BonusBlueprints;
  public GiftBoxType[] BonusBoxes;
  public InnerWallPaintType[] BonusInnerWalls;
  public OuterWallPaintType[] BonusOuterWalls;
  public FloorPaintType[] BonusFloors;

  public string SaleTitle;
  public string SaleDesc;

  public bool IsOneTimeSale;
  /// <summary>
  /// Starts false and is set to true once a one-time sale has been used, which makes IsActive false
  /// even while the timer still runs.
  /// </summary>
  public bool IsCompleted;

  public PremiumSaleType SaleType;

  public PremiumSale(
      long saleTimer,
      List<DiamondPackageType> targetPackages,
    float diamondBonus,
    int bonusBlueprints,

    GiftBoxType[] bonusBoxes,
    InnerWallPaintType[] bonusInnerWalls,
      OuterWallPaintType[] bonusOuterWalls,
      FloorPaintType[] bonusFloors,
      bool isOneTime,

    string saleTitle,
    string saleDesc,
    PremiumSaleType saleType = PremiumSaleType.General
    ) {

    // The countdown runs from the moment of construction to the given Unix end timestamp.
    SaleTimer = new TimeObject(TimeManager.Now, TimeManager.UnixTimeStampToDateTime(saleTimer));

    TargetPackages = targetPackages;
    // A null or empty target list means the sale covers every DiamondPackageType value.
    if (TargetPackages == null || TargetPackages.IsEmpty()) {
      TargetPackages = new List<DiamondPackageType>(EnumUtil.GetValues<DiamondPackageType>());
    }

    SaleType = saleType;
    DiamondsBonus = diamondBonus;
    BonusBlueprints = bonusBlueprints;

    BonusBoxes = bonusBoxes;
    // Null bonus arrays become empty ones, so Length checks here and in the UI classes need no
    // null test.
    if (BonusBoxes == null) { BonusBoxes = new GiftBoxType[0]; }

    BonusOuterWalls = bonusOuterWalls;
    if (BonusOuterWalls == null) { BonusOuterWalls = new OuterWallPaintType[0]; }

    BonusInnerWalls = bonusInnerWalls;
    if (BonusInnerWalls == null) { BonusInnerWalls = new InnerWallPaintType[0]; }

    BonusFloors = bonusFloors;
    if (BonusFloors == null) {
      BonusFloors = new FloorPaintType[0];
    }

    SaleTitle = saleTitle;
    SaleDesc = saleDesc;

    IsOneTimeSale = isOneTime;
    IsCompleted = false;
  }

  public bool IsActive() {
    // Active only while the timer exists and has not run out, and the sale has not been marked
    // completed.
    return SaleTimer != null && !SaleTimer.HasFinished && !IsCompleted;
  }

  public bool HasBonusPaints() {
    return BonusInnerWalls.Length > 0 || BonusOuterWalls.Length > 0 || BonusFloors.Length > 0;
  }

  /// <summary>
  /// Sums the price of every bonus paint across the three arrays; a paint listed twice counts
  /// twice, and all-empty arrays give 0.
  /// </summary>
  public int GetBonusPaintsValue() {
    int result = 0;

    for(int i = 0; i < BonusInnerWalls.Length; i++) {
      result += PaintDefinition.GetInnerWallDefinition(BonusInnerWalls[i]).GetPrice();
    }

    for(int i = 0; i < BonusOuterWalls.Length; i++) {
      result += PaintDefinition.GetOuterWallDefinition(BonusOuterWalls[i]).GetPrice();
    }

    for(int i = 0; i < BonusFloors.Length; i++) {
      result += PaintDefinition.GetFloorDefinition(BonusFloors[i]).GetPrice();
    }

    return result;
  }
}

public class PremiumSaleBonusContainer : DataContainer {
  [JsonProperty("bonus_diamonds")]
  public float BonusDiamonds;

  [JsonProperty("bonus_boxes")]
  public GiftBoxType[] BonusBoxes;

  [JsonProperty("bonus_blueprints")]
  public int BonusBlueprints;

  [JsonProperty("bonus_inner_walls")]
  public InnerWallPaintType[] BonusInnerWalls;

  [JsonProperty("bonus_outer_walls")]
  public OuterWallPaintType[] BonusOuterWalls;

  [JsonProperty("bonus_floors")]
  public FloorPaintType[] BonusFloors;

  public PremiumSaleBonusContainer() { }
}

public class PremiumSaleContainer {
  [JsonProperty("end_date")]
  public long EndTime;

  [JsonProperty("target_packages")]
  public List<DiamondPackageType> TargetPackages;

  [JsonProperty("title")]
  public string SaleTitle;

  [JsonProperty("desc")]
  public string SaleDescription;

  [JsonProperty("sale_bonuses")]
  public PremiumSaleBonusContainer SaleBonuses;

  [JsonProperty("is_one_time")]
  public bool IsOneTimeSale;

  [JsonProperty("sale_type")]
  public PremiumSaleType SaleType;

  [JsonConstructor]
  public PremiumSaleContainer() {
    // Newtonsoft leaves a field untouched when its key is absent, so a missing "sale_type" keeps
    // General.
    SaleType = PremiumSaleType.General;
  }
}
