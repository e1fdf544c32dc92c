/*
 * Each physics step, shows or hides the reward icon to match whether a daily login reward can
 * currently be claimed.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardAvailableUICheck : MonoBehaviour
{
    public DoozyUI.UIElement RewardAvailableIcon;

    private void FixedUpdate()
    {
        UIUtil.ShowHideUiElement(RewardAvailableIcon, DailyLoginManager.Instance.IsRewardAvailableForClaiming, false);
    }
}
