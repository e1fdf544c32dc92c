/*
 * Fills the post-purchase dialog that lists what a diamond package gave under the current sale,
 * then shows it. Refresh does nothing unless the package is affected by an active sale. Otherwise
 * it asks PremiumSaleManager for each bonus and hands it to one refresh method per row. A row is
 * hidden by deactivating its label's or sprite's parent when its amount is zero, its type is NONE,
 * or its array is null or empty. Each serialized reference is null-checked, so any of them may be
 * left unassigned.
 */
using DoozyUI;
using TMPro;
using UnityEngine;

public class PremiumSalePurchaseDialog : MonoBehaviour {
  [SerializeField]
  private TextMeshProUGUI BaseDiamondsLabel;

  [SerializeField]
  private TextMeshProUGUI PurchasedPackageName;

  [SerializeField]
  private UnityEngine.UI.Image PurchasedPackageImage;

  [SerializeField]
  private TextMeshProUGUI BonusDiamondsLabel;

  [SerializeField]
  private TextMeshProUGUI BonusBlueprintsLabel;

  [SerializeField]
  private TextMeshProUGUI BonusBoxesLabel;

  [SerializeField]
  private TextMeshProUGUI BonusBoxesNameLabel;

  [SerializeField]
  private UnityEngine.UI.Image BonusBoxesSprite;

  [SerializeField]
  private TMPro.TextMeshProUGUI BonusFloorsLabel;

  [SerializeField]
  private UnityEngine.UI.Image BonusFloorsSprite;

  [SerializeField]
  private TMPro.TextMeshProUGUI BonusOuterWallsLabel;

  [SerializeField]
  private UnityEngine.UI.Image BonusOuterWallsSprite;

  [SerializeField]
  private TMPro.TextMeshProUGUI BonusInnerWallsLabel;

  [SerializeField]
  private UnityEngine.UI.Image BonusInnerWallsSprite;

  public void Refresh(DiamondPackageType packageType) {
    // A one-time sale already completed by PremiumPackagePurchased fails this check, so for such a
    // sale this has to run before that call to show anything.
    if(!PremiumSaleManager.Instance.IsPackageAffectedByCurrentSale(packageType)) {
      return;
    }

    RefreshPurchasedPackageDetails(packageType);

    int blueprintBonus = PremiumSaleManager.Instance.GetBonusSaleBlueprintsCount(packageType);
    RefreshBonusBlueprints(blueprintBonus);

    int diamondBonus = PremiumSaleManager.Instance.GetBonusSaleDiamonds(packageType);
    RefreshBonusDiamonds(diamondBonus);

    int boxAmount = PremiumSaleManager.Instance.GetBonusSaleBoxCount(packageType);
    GiftBoxType boxType = PremiumSaleManager.Instance.GetBonusSaleBoxType(packageType);
    RefreshBonusBoxes(boxType, boxAmount);

    FloorPaintType[] floors = PremiumSaleManager.Instance.GetBonusFloors(packageType);
    RefreshBonusFloors(floors);

    OuterWallPaintType[] outerWalls = PremiumSaleManager.Instance.GetBonusOuterWalls(packageType);
    RefreshBonusOuterWalls(outerWalls);

    InnerWallPaintType[] innerWalls = PremiumSaleManager.Instance.GetBonusInnerWalls(packageType);
    RefreshBonusInnerWalls(innerWalls);

    // The dialog is shown only after every row has been filled.
    ToggleVisibility(true);
  }

  private void RefreshPurchasedPackageDetails(DiamondPackageType packageType) {
    if(BaseDiamondsLabel != null) {
      int diamondValue = PremiumPackageDefinitions.GetDiamondPackage(packageType).DiamondValue;

      // The base row is hidden for a package worth 0 diamonds.
      BaseDiamondsLabel.transform.parent.gameObject.SetActive(diamondValue > 0);
      BaseDiamondsLabel.text = diamondValue.ToString();
    }

    if(PurchasedPackageImage != null) {
      Sprite sprite = ResourcesManager.Instance.GetDiamondPackageIcon(packageType);
      PurchasedPackageImage.sprite = sprite;
    }

    if(PurchasedPackageName != null) {
      string pkgName = PremiumPackageDefinitions.GetDiamondPackage(packageType).Name;
      PurchasedPackageName.text = pkgName;
    }
  }

  public void RefreshBonusDiamonds(int amount) {
    if(BonusDiamondsLabel == null) { return; }

    BonusDiamondsLabel.transform.parent.gameObject.SetActive(amount > 0);
    BonusDiamondsLabel.text = amount.ToString();
  }

  public void RefreshBonusBlueprints(int amount) {
    if(BonusBlueprintsLabel == null) { return; }

    BonusBlueprintsLabel.transform.parent.gameObject.SetActive(amount > 0);
    // At zero the row is hidden and its old text is left unchanged.
    if(amount > 0) {
      BonusBlueprintsLabel.text = amount.ToString();
    }
  }

  public void RefreshBonusBoxes(GiftBoxType boxType, int amount) {
    if(BonusBoxesSprite != null) {
      // The sprite row follows the box type and the count row follows the amount; the manager
      // returns NONE and 0 under the same conditions.
      BonusBoxesSprite.transform.parent.gameObject.SetActive(boxType != GiftBoxType.NONE);
      BonusBoxesSprite.sprite = GiftManager.GetGiftBoxSprite(boxType);
    }

    if(BonusBoxesLabel != null) {
      BonusBoxesLabel.text = amount.ToString();
      BonusBoxesLabel.transform.parent.gameObject.SetActive(amount > 0);
    }

    if(BonusBoxesNameLabel != null) {
      BonusBoxesNameLabel.text = GiftManager.GetGiftBoxName(boxType);
    }
  }

  public void RefreshBonusFloors(FloorPaintType[] floors) {
    // The manager returns null when the sale does not apply and an empty array when the sale has
    // no floors; both hide the row. Only the first floor's name and sprite are shown.
    if(floors == null || floors.Length == 0) {
      if(BonusFloorsLabel != null) {
        BonusFloorsLabel.transform.parent.gameObject.SetActive(false);
      }
      return;
    }

    if(BonusFloorsLabel != null) {
      BonusFloorsLabel.transform.parent.gameObject.SetActive(true);
      BonusFloorsLabel.text = PaintDefinition.GetFloorDefinition(floors[0]).GetName();
    }

    if(BonusFloorsSprite != null) {
      BonusFloorsSprite.sprite = PaintDefinition.GetFloorDefinition(floors[0]).GetSprite();
    }
  }

  public void RefreshBonusOuterWalls(OuterWallPaintType[] walls) {
    // Same rule as for floors: null or empty hides the row, and only the first outer wall is
    // shown.
    if(walls == null || walls.Length == 0) {
      if(BonusOuterWallsLabel != null) {
        BonusOuterWallsLabel.transform.parent.gameObject.SetActive(false);
      }
      return;
    }

    if(BonusOuterWallsLabel != null) {
      BonusOuterWallsLabel.transform.parent.gameObject.SetActive(true);
      BonusOuterWallsLabel.text = PaintDefinition.GetOuterWallDefinition(walls[0]).GetName();
    }

    if(BonusOuterWallsSprite != null) {
      BonusOuterWallsSprite.sprite = PaintDefinition.GetOuterWallDefinition(walls[0]).GetSprite();
    }
  }

  public void RefreshBonusInnerWalls(InnerWallPaintType[] walls) {
    // Same rule as for floors: null or empty hides the row, and only the first inner wall is
    // shown.
    if(walls == null || walls.Length == 0) {
      if(BonusInnerWallsLabel != null) {
        BonusInnerWallsLabel.transform.parent.gameObject.SetActive(false);
      }
      return;
    }

    if(BonusInnerWallsLabel != null) {
      BonusInnerWallsLabel.transform.parent.gameObject.SetActive(true);
      BonusInnerWallsLabel.text = PaintDefinition.GetInnerWallDefinition(walls[0]).GetName();
    }

    if(BonusInnerWallsSprite != null) {
      BonusInnerWallsSprite.sprite = PaintDefinition.GetInnerWallDefinition(walls[0]).GetSprite();
    }
  }

  public void ToggleVisibility(bool flag) {
    UIElement uiElement = GetComponent<UIElement>();
    UIUtil.ShowHideUiElement(uiElement, flag, false);
  }

  public void OnShow() {
  }

  public void OnHide() {
  }
}
