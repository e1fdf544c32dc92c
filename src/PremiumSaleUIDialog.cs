/*
 * Drives the sale info dialog. Static content (title, description, bonus rows, percentage and buy
 * button text) is filled from the current sale only when ToggleVisibility(true) shows the dialog.
 * FixedUpdate updates the remaining-time label and bar on every physics step while the sale is
 * active. Confirming hands the purchase to the shop UI controller and hides the dialog, and
 * ShouldShowPopupOnLoad tells callers whether to open it at startup.
 */
using DoozyUI;
using TMPro;
using UnityEngine;

public class PremiumSaleUIDialog : UISingleton<PremiumSaleUIDialog> {
  [SerializeField]
  private UIElement SaleInfoDialog;

  [SerializeField]
  private TextMeshProUGUI SaleTitleLabel;

  [SerializeField]
  private TextMeshProUGUI SaleDescLabel;

  [SerializeField]
  private TextMeshProUGUI PanelRemainingTimeLabel;

  [SerializeField]
  private TextMeshProUGUI BonusMoreLabel;

  [SerializeField]
  private TextMeshProUGUI BuyNowButtonText;

  [SerializeField]
  private TMPro.TextMeshProUGUI BonusBlueprintsText;

  [SerializeField]
  private TMPro.TextMeshProUGUI BonusBoxesText;

  [SerializeField]
  private TMPro.TextMeshProUGUI BonusPaintsText;

  [SerializeField]
  private LoaderBar TimeLeftBar;

  [SerializeField]
  private RectTransform BlueprintsButtonRect;

  [SerializeField]
  private RectTransform GiftBoxesButtonRect;

  private void RefreshDialog() {
    PremiumSale sale = PremiumSaleManager.Instance.CurrentSale;
    if(sale == null) { return; }

    RefreshSaleBonuses(sale);
    RefreshBuyNowButton(sale);
    RefreshSaleTitle(sale.SaleTitle);
    RefreshSaleDesc(sale.SaleDesc);
    RefreshSaleBonusText(sale);
  }

  private void RefreshSaleDesc(string desc) {
    if(SaleDescLabel != null) {
      SaleDescLabel.text = desc;
    }
  }

  private void RefreshSaleTitle(string title) {
    if(SaleTitleLabel != null) {
      SaleTitleLabel.text = title;
    }
  }

  private void RefreshSaleBonusText(PremiumSale sale) {
    if(BonusMoreLabel != null) {
      // The percent format multiplies by 100 and rounds to a whole number, e.g. DiamondsBonus 0.25
      // gives "+25%".
      BonusMoreLabel.text = string.Format("+{0:0%}", sale.DiamondsBonus);
    }
  }

  private void RefreshSaleBonuses(PremiumSale sale) {
    if(sale == null) { return; }

    if(BonusBlueprintsText != null) {
      string blueprintsText = sale.BonusBlueprints.ToString() + "x";
      BonusBlueprintsText.text = blueprintsText;

      GameObject parentGO = BonusBlueprintsText.transform.parent.gameObject;
      // The text is set even at zero, but the row is hidden in that case.
      parentGO.SetActive(sale.BonusBlueprints > 0);
    }

    if(BonusBoxesText != null) {
      // PremiumSale's constructor replaces a null BonusBoxes with an empty array, so Length is
      // read directly; e.g. three boxes show "3x".
      string boxesText = sale.BonusBoxes.Length.ToString() + "x";
      BonusBoxesText.text = boxesText;

      GameObject parentGO = BonusBoxesText.transform.parent.gameObject;
      parentGO.SetActive(sale.BonusBoxes.Length > 0);
    }

    if(BonusPaintsText != null) {
      string paintsText = LocalizationManager.GetText("PAINT_SHOP_SPECIAL_PACK");
      BonusPaintsText.text = paintsText;

      GameObject parentGO = BonusPaintsText.transform.parent.gameObject;
      parentGO.SetActive(sale.HasBonusPaints());
    }
  }

  private void RefreshBuyNowButton(PremiumSale sale) {
    if(sale == null) { return; }
    string labelText = LocalizationManager.GetText("BUY_NOW_BUTTON_LABEL");

    // With several target packages there is no single price, so the button keeps only the
    // localized label.
    if(sale.TargetPackages != null && sale.TargetPackages.Count == 1) {
      // Only one target package, so append its price to the button.
      PremiumShopDiamondPackage package = PremiumPackageDefinitions.GetDiamondPackage(sale.TargetPackages[0]);
      // An unknown package returns before the text is set, so the button keeps its previous label.
      if(package == null) { return; }

      if(package.Price != null) {
        labelText += "\n" + package.Price;
      }
    }

    if(BuyNowButtonText != null) {
      BuyNowButtonText.text = labelText;
    }
  }

  private void RefreshRemainingTimeLabels(float remainingTime) {
    string result = StringUtil.GetTimeString(remainingTime, false);

    if(PanelRemainingTimeLabel != null) {
      PanelRemainingTimeLabel.text = result;
    }
  }

  private void RefreshRemainingTimeBar(TimeObject timer) {
    // Fraction of the sale time left, e.g. 6 hours left of 24 fills the bar to 0.25.
    float timeIntervalPercentage = timer.TimeRemaining / timer.Duration;

    if(TimeLeftBar != null) {
      TimeLeftBar.ChangeBarFill(timeIntervalPercentage);
    }
  }

  #region PUBLIC_METHODS

  public void OnBlueprintClick() {
    if(BlueprintsButtonRect != null) {
      string bpText = LocalizationManager.GetText("WAREHOUSE_DEF_MISC_BLUEPRINT_NAME");
      UIPopup.Instance.ShowPopup(BlueprintsButtonRect, bpText, PopupDirection.Up, 0);
    }
  }

  public void OnGiftBoxClick() {
    if(GiftBoxesButtonRect != null) {
      string eGiftText = LocalizationManager.GetText("GIFT_DEF_EPIC_NAME");
      UIPopup.Instance.ShowPopup(GiftBoxesButtonRect, eGiftText, PopupDirection.Up, 0);
    }
  }

  /// <summary>
  /// Runs whether or not the dialog is visible; once the sale ends or is completed, the label and
  /// bar keep their last values.
  /// </summary>
  public void FixedUpdate() {
    PremiumSale sale = PremiumSaleManager.Instance.CurrentSale;
    if(sale == null || !sale.IsActive()) {
      return;
    }

    TimeObject timer = sale.SaleTimer;
    if(timer != null) {
      RefreshRemainingTimeLabels(timer.TimeRemaining);
      RefreshRemainingTimeBar(timer);
    }
  }

  public void OnConfirmButtonClick() {
    UIController.Instance.ShopUIController.BuyPackageOnSaleButtonClicked();
    ToggleVisibility(false);
  }

  public void ToggleVisibility(bool flag) {
    UIUtil.ShowHideUiElement(SaleInfoDialog, flag, false);
    if(flag) {
      RefreshDialog();
    }
  }

  public void OnShow() {
  }

  public void OnHide() {
  }

  #endregion PUBLIC_METHODS

  #region PUBLIC_STATIC_METHODS

  public static bool ShouldShowPopupOnLoad() {
    // The dialog opens on load only when no guided tutorial is running, the level-up screen is not
    // shown and a sale is active.
    return !TutorialManager.Instance.IsGuidedTutorialActive
      && !UIController.Instance.LevelUpUIController.IsShown
      && PremiumSaleManager.Instance.IsCurrentSaleActive()
      ;
  }

  #endregion PUBLIC_STATIC_METHODS
}
