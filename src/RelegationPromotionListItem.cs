/*
 * The divider row in a league group list that marks where the promotion zone ends (true) or the
 * relegation zone begins (false).
 */
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;

public class RelegationPromotionListItem : EnhancedScrollerCellView
{
    public TextMeshProUGUI ZoneText;
    public GameObject PromotionDisplay;
    public GameObject RelegationDisplay;

    public void Refresh(bool isPromotion)
    {
        if (ZoneText != null)
        {
            ZoneText.text = LocalizationManager.GetText(isPromotion ? "UI_LEAGUES_PROMOTION_ZONE_TEXT" : "UI_LEAGUES_RELEGATION_ZONE_TEXT");
        }
        if (PromotionDisplay != null)
        {
            PromotionDisplay.SetActive(isPromotion);
        }
        if (RelegationDisplay != null)
        {
            RelegationDisplay.SetActive(!isPromotion);
        }
    }
}
