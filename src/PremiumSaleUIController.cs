/*
 * Shows the sale button and its countdown while the current sale is active, checking on every
 * physics step in FixedUpdate; clicking the button opens PremiumSaleUIDialog.
 */
using TMPro;
using UnityEngine;

public class PremiumSaleUIController : MonoBehaviour {
  [SerializeField]
  private GameObject SaleDialogButton;

  [SerializeField]
  private TextMeshProUGUI RemainingTimeLabel;

  private void ToggleSaleButton(bool showButton) {
    if(SaleDialogButton != null) {
      SaleDialogButton.SetActive(showButton);
    }
  }

  private void RefreshRemainingTimeLabels(float remainingTime) {
    string result = StringUtil.GetTimeString(remainingTime, false);

    if(RemainingTimeLabel != null) {
      RemainingTimeLabel.text = result;
    }
  }

  public void FixedUpdate() {
    PremiumSale currentSale = PremiumSaleManager.Instance.CurrentSale;
    // Without an active sale the button is hidden and the label keeps its last text.
    if(currentSale == null || !currentSale.IsActive()) {
      ToggleSaleButton(false);
    } else {
      TimeObject timer = currentSale.SaleTimer;

      bool showSalesButton = (timer != null) && (!timer.HasFinished);
      ToggleSaleButton(showSalesButton);
      if(showSalesButton) {
        // The label is updated only while the button is visible.
        RefreshRemainingTimeLabels(timer.TimeRemaining);
      }
    }
  }

  public void PremiumSaleButtonClicked() {
    PremiumSaleUIDialog.Instance.ToggleVisibility(true);
  }
}
