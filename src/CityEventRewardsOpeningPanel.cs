/*
 * Hands out finished events' reward gifts one at a time, like the league reward panel: it shows
 * the next unclaimed event gift with the event's name, and confirming claims it, then shows the
 * next one or closes when none remain.
 */
using DoozyUI;
using TMPro;
using UnityEngine;

public class CityEventRewardsOpeningPanel : MonoBehaviour
{
    public UIElement PanelElement;
    public TextMeshProUGUI TitleText;
    public TextMeshProUGUI SubtitleText;
    public SupportGiftUIItem RewardsDisplay;

    private SupportGiftContainer currentGift;

    public bool ShouldShow()
    {
        return SupportGiftsManager.GetNextEventGift() != null;
    }

    public void Refresh()
    {
        currentGift = SupportGiftsManager.GetNextEventGift();
        if (currentGift == null)
        {
            return;
        }
        if (TitleText != null)
        {
            TitleText.text = LocalizationManager.GetText("UI_EVENT_REWARDS_TITLE_TEXT");
        }
        if (SubtitleText != null)
        {
            string subtitle = LocalizationManager.GetText("UI_EVENT_REWARDS_SUBTITLE_TEXT");
            SubtitleText.text = string.IsNullOrEmpty(currentGift.EventName) ? subtitle : subtitle + " " + currentGift.EventName;
        }
        if (RewardsDisplay != null)
        {
            RewardsDisplay.RefreshRewardsDisplay(currentGift);
        }
    }

    public void OnConfirmButtonClick()
    {
        if (currentGift != null)
        {
            SupportGiftsManager.ClaimSupportGift(currentGift);
            currentGift = null;
        }
        if (ShouldShow())
        {
            Refresh();
        }
        else
        {
            ToggleVisibility(false);
        }
    }

    public void ToggleVisibility(bool flag)
    {
        if (flag)
        {
            Refresh();
        }
        UIUtil.ShowHideUiElement(PanelElement, flag, false);
    }
}
