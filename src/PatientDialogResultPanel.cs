/*
 * Shows the outcome of a patient dialog: a failure panel with a text, or a success panel with
 * rewards and extra effect elements.
 */
using DoozyUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class PatientDialogResultPanel : MonoBehaviour {

    public UIElement FailureResultPanel;
    public UIElement SuccessResultPanel;

    public TextMeshProUGUI FailureDescText;

    public RewardsPanel ResultRewardsPanel;
    public UIElement[] SuccessUIElements;

    public void ShowFailurePanel(string text)
    {
        if (FailureDescText != null)
        {
            FailureDescText.text = text;
        }
        UIUtil.ShowHideUiElement(FailureResultPanel, true, false);
    }

    public void ShowSuccessPanel(RewardItem rewards)
    {
        ResultRewardsPanel.RefreshRewardDisplay(rewards);
        // The third argument, named instantFlag in ToggleVisibility, is true here only for the
        // success panel and false for the effect elements.
        UIUtil.ShowHideUiElement(SuccessResultPanel, true, true);
        // Toggle extra effect UIElements
        for (int e = 0; e < SuccessUIElements.Length; e++)
        {
            UIElement element = SuccessUIElements[e];
            UIUtil.ShowHideUiElement(element, true, false);
        }
    }

    /// <summary>
    /// Both result panels follow showFlag, but this method only ever hides the effect elements and
    /// never shows them.
    /// </summary>
    public void ToggleVisibility(bool showFlag, bool instantFlag)
    {
        UIUtil.ShowHideUiElement(FailureResultPanel, showFlag, instantFlag);
        UIUtil.ShowHideUiElement(SuccessResultPanel, showFlag, instantFlag);

        if (!showFlag)
        {
            // Toggle extra effect UIElements
            for (int e = 0; e < SuccessUIElements.Length; e++)
            {
                UIElement element = SuccessUIElements[e];
                UIUtil.ShowHideUiElement(element, showFlag, false);
            }
        }
    }

}
