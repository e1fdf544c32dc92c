/*
 * Shows a short-lived popup for the current sale's bonus paint pack, with the summed paint value
 * and one image per paint kind. OnShow fills it from PremiumSaleManager.Instance.CurrentSale,
 * which must be non-null, and schedules the popup to hide itself after five seconds.
 */
using DoozyUI;
using System.Collections;
using TMPro;
using UnityEngine;

public class PremiumSalePaintPackPopup : MonoBehaviour {
  [SerializeField]
  private TextMeshProUGUI TotalValueLabel;

  [SerializeField]
  private UnityEngine.UI.Image FloorImage;

  [SerializeField]
  private UnityEngine.UI.Image InnerWallImage;

  [SerializeField]
  private UnityEngine.UI.Image OuterWallImage;

  private Coroutine hidePopupCoroutine;

  private void Refresh() {
    PremiumSale sale = PremiumSaleManager.Instance.CurrentSale;
    RefreshLabels(sale);
    RefreshPackImages(sale);
  }

  private void RefreshLabels(PremiumSale sale) {
    if(TotalValueLabel != null) {
      int totalValue = sale.GetBonusPaintsValue();

      string coinsDescription = LocalizationManager.GetText("DOUBLE_VALUE_TEXT");
      // A total of 1500 gives "1500" followed by a space and the localized text.
      TotalValueLabel.text = totalValue + " " + coinsDescription;
    }
  }

  private void RefreshPackImages(PremiumSale sale) {
    // Only the first paint of each kind is shown; an empty array leaves that image's previous
    // sprite in place.
    if(FloorImage != null && sale.BonusFloors.Length > 0) {
      Sprite sprite = PaintDefinition.GetFloorDefinition(sale.BonusFloors[0]).GetSprite();
      FloorImage.sprite = sprite;
    }

    if(InnerWallImage != null && sale.BonusInnerWalls.Length > 0) {
      Sprite sprite = PaintDefinition.GetInnerWallDefinition(sale.BonusInnerWalls[0]).GetSprite();
      InnerWallImage.sprite = sprite;
    }

    if(OuterWallImage != null && sale.BonusOuterWalls.Length > 0) {
      Sprite sprite = PaintDefinition.GetOuterWallDefinition(sale.BonusOuterWalls[0]).GetSprite();
      OuterWallImage.sprite = sprite;
    }
  }

  public void ToggleVisibility(bool flag) {
    UIElement uiElement = GetComponent<UIElement>();
    UIUtil.ShowHideUiElement(uiElement, flag, false);
  }

  public void OnShow() {
    Refresh();
    // Stopping the earlier timer means a repeated show restarts the full five seconds instead of
    // hiding early.
    if(hidePopupCoroutine != null) {
      StopCoroutine(hidePopupCoroutine);
      hidePopupCoroutine = null;
    }
    hidePopupCoroutine = StartCoroutine(HideDialogDelay(5));
  }

  private IEnumerator HideDialogDelay(float delay) {
    yield return new WaitForSeconds(delay);
    ToggleVisibility(false);
  }

  public void OnHide() {
  }
}
