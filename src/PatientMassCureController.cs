/*
 * Shows or hides the mass-cure panel. When shown, it displays either the locked-boosters panel or
 * the patient overview, depending on whether instant boosters are unlocked.
 */
using DoozyUI;
using UnityEngine;

public class PatientMassCureController : MonoBehaviour
{
    public GameObject WorldButton;
    public PatientOverviewUIController PatientOverviewUIController;
    public GameObject BoostersLockedPanel;

    public void ToggleVisibility(bool flag)
    {
        if (flag)
        {
            // If the research tutorial starts, the method returns before touching any panel or
            // this UIElement.
            if(TutorialActionManager.CheckResearchTutorialStart())
            {
                return;
            }

            if (!HospitalGlobalEffects.Instance.AreInstantBoostersUnlocked())
            {
                this.BoostersLockedPanel.SetActive(true);
                this.PatientOverviewUIController.ToggleVisibility(false);
            }
            else
            {
                this.BoostersLockedPanel.SetActive(false);
                this.PatientOverviewUIController.ToggleVisibility(true);                
            }
        }
        else
        {
            // When hiding, both the locked panel and the patient overview are turned off.
            this.BoostersLockedPanel.SetActive(flag);
            this.PatientOverviewUIController.ToggleVisibility(flag);
        }

        UIUtil.ShowHideUiElement(this.GetComponent<UIElement>(), flag);
    }
}
