/*
 * Scroller row showing one illness's name together with its admitted, cured, died and success-rate
 * figures, read fresh from PlayerStatsManager on each refresh.
 */
using UnityEngine;
using TMPro;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

public class IllnessStatsListItem : EnhancedScrollerCellView {
  public TextMeshProUGUI IllnessNameText;
  public TextMeshProUGUI AdmittedText;
  public TextMeshProUGUI CuredText;
  public TextMeshProUGUI DiedText;
  public TextMeshProUGUI SuccessRate;

  private IllnessListData data;

  private void RefreshIllnessName()
  {
    if (data == null)
      return;

    if (IllnessNameText != null)
    {
      IllnessNameText.text = IllnessManager.GetIllnessByType(data.IllnessType).Name;
    }
  }

  public void Refresh(IllnessListData data)
  {
    this.data = data;
    RefreshIllnessName();
    ToggleVisibility();

    // The name is set even without stats; when stats are unavailable, for example before
    // PlayerStatsManager is initialized, the counter texts keep their previous values.
    var stats = GetStats();
    if (stats == null)
      return;

    RefreshAdmittedText();
    RefreshCuredText();
    RefreshDiedText();
    RefreshSuccessPercentageText();
  }

  private void RefreshAdmittedText()
  {
    if (AdmittedText != null)
    {
      var stats = GetStats();
      // Shows admitted minus the patients of this illness who are still uncured, not the raw
      // admitted count.
      AdmittedText.text = stats.GetTotalAdmittedNotPresent().ToString();
    }
  }

  private void RefreshCuredText()
  {
    if (CuredText != null)
    {
      var stats = GetStats();
      CuredText.text = stats.PatientsCured.ToString();
    }
  }

  private void RefreshDiedText()
  {
    if (DiedText != null)
    {
      var stats = GetStats();
      DiedText.text = stats.PatientsDied.ToString();
    }
  }

  private void RefreshSuccessPercentageText()
  {
    if (SuccessRate != null)
    {
      var stats = GetStats();
      float successRate = stats.GetSuccessRate();

      // P0 rounds to a whole percent, so 0.756 shows as 76 percent. NaN shows N/A but still falls
      // through to red, because every comparison with NaN is false.
      string rateText = float.IsNaN(successRate) ? "N/A" : successRate.ToString("P0");

      string hexColor = Constants.HexColorRed;

      // The colour bands are: 0.8 and up green, 0.45 to under 0.8 white, 0.2 to under 0.45 yellow,
      // and below 0.2 red; for example, 0.5 is white.
      if (successRate >= 0.8f)
        hexColor = Constants.HexColorGreen;
      else if (successRate >= 0.45f)
        hexColor = Constants.HexColorWhite;
      else if (successRate >= 0.20f)
        hexColor = Constants.HexColorYellow;
      else
        hexColor = Constants.HexColorRed;

      SuccessRate.text = UIUtil.GetColoredText(hexColor, rateText);
    }
  }
  
  /// <summary>
  /// Returns null when there is no row data or the stats manager is not ready; the refresh methods
  /// rely on Refresh having checked this first.
  /// </summary>
  public IllnessStats GetStats()
  {
    if (data == null)
      return null;

    if (!PlayerStatsManager.Initialized)
      return null;

    return PlayerStatsManager.GetIllnessStats(data.IllnessType);
  }



  public void ToggleVisibility()
  {
  }
}
