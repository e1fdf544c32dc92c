/*
 * Shows pending league reward gifts one at a time. Refresh loads the next gift, and confirming
 * claims that gift, then either shows the next one or hides the panel once none remain.
 */
using DoozyUI;
using UnityEngine;

public class LeagueRewardOpeningPanel : MonoBehaviour
{
    public SupportGiftUIItem RewardsPanel;

    private SupportGiftContainer currentGift;

    public void Refresh()
    {
        currentGift = SupportGiftsManager.GetNextLeagueGift();
        if (currentGift == null)
        {
            return;
        }
        if (RewardsPanel != null)
        {
            RewardsPanel.RefreshRewardsDisplay(currentGift);
        }
    }

    public bool ShouldShow()
    {
        return (SupportGiftsManager.GetNextLeagueGift() != null);
    }

    public void OnConfirmButtonClick()
    {
        // Claims the gift that the last Refresh loaded, so Refresh must have run first.
        SupportGiftsManager.ClaimSupportGift(currentGift);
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
        UIElement uiElement = GetComponent<UIElement>();
        UIUtil.ShowHideUiElement(uiElement, flag, false);
    }

    public void OnShow()
    {
        Refresh();
    }

    public void OnHide()
    {
    }
}
