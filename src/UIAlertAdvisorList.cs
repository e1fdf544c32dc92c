/*
 * Shows the badge while the advisor UI controller reports at least one alert, and hides it when
 * that controller is missing.
 */
using DoozyUI;
using UnityEngine;

public class UIAlertAdvisorList : UIAlertIcon
{
    protected override bool ShouldShow()
    {
        if(UIController.Instance.AdvisorUIController != null)
        {
            int totalAlerts = UIController.Instance.AdvisorUIController.TotalAlertsCount;

            return (totalAlerts > 0);
        }

        return false;
    }

    protected override void ToggleDisplay(bool flag)
    {
        // Adds nothing to the base behaviour.
        base.ToggleDisplay(flag);
    }
}
