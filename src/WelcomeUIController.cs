/*
 * Drives the welcome-back dialog, which sums up the time away, the patients admitted, cured and
 * failed, the reputation gained and lost, and the current reputation, plus an optional claim-all
 * video panel. The figures are read from HospitalTimeSimulator and the player profile at the
 * moment Refresh runs. ToggleVisibility shows or hides the mask and panel together and refreshes
 * them on show. Only the first show in this component's lifetime goes through. The DoozyUI hide
 * event then reports back to UIController.
 */
using TMPro;
using UnityEngine;

public class WelcomeUIController : MonoBehaviour {

    public TextMeshProUGUI AwayText;
    public TextMeshProUGUI PatientStatVisitsNumber;
    public TextMeshProUGUI PatientStatCuredNumber;
    public TextMeshProUGUI PatientStatFailedNumber;
    public TextMeshProUGUI ReputationStatGainedNumber;
    public TextMeshProUGUI ReputationStatLostNumber;
    public TextMeshProUGUI ReputationStatReputationNumber;
    public DoozyUI.UIElement WelcomeMaskElement;
    public DoozyUI.UIElement WelcomePanelElement;
    public ClaimAllVideoPanel ClaimAllPanel;

    /// <summary>
    /// Set by any ToggleVisibility call, so after the first call, whether it showed or hid the
    /// dialog, later show requests are ignored.
    /// </summary>
    private bool welcomeDialogShown = false;

    public void Refresh() {
        RefreshAwayText();
        RefreshPatientStatsText();
        RefreshReputationStatsText();
        RefreshClaimAllPanel();
    }

    private void RefreshClaimAllPanel() {
        var availableVideos = MobusiImplementation.Instance.GetAvailableRv(RewardVideoType.ClaimAll);

        // Shown only when the claim-all video feature is on and at least one such video is
        // available; with zero videos the panel is hidden.
        var showClaimAllPanel = RewardVideoDefinition.ClaimAllRVEnabled && (availableVideos > 0);

        if (ClaimAllPanel != null) {
            ClaimAllPanel.gameObject.SetActive(showClaimAllPanel);
            if (showClaimAllPanel) ClaimAllPanel.Refresh();
        }
    }

    private void RefreshPatientStatsText() {
        // The whole stats group is skipped if any of its labels is unassigned, rather than filling
        // the labels that exist.
        if (PatientStatVisitsNumber == null || PatientStatCuredNumber == null ||
            PatientStatFailedNumber == null)
            return;

        var entryCount = HospitalTimeSimulator.PatientsAdmitted;
        var curedCount = HospitalTimeSimulator.PatientsCured;
        var failedCount = HospitalTimeSimulator.PatientsCureFailed;

        PatientStatVisitsNumber.text = entryCount.ToString();
        PatientStatCuredNumber.text = curedCount.ToString();
        PatientStatFailedNumber.text = failedCount.ToString();
    }

    private void RefreshReputationStatsText() {
        if (ReputationStatGainedNumber == null || ReputationStatLostNumber == null ||
            ReputationStatReputationNumber == null)
            return;

        var gainedCount = HospitalTimeSimulator.ReputationGained;
        var lostCount = HospitalTimeSimulator.ReputationLost;
        var repCount = PlayerProfile.CurrentPlayer.Reputation;

        ReputationStatGainedNumber.text = gainedCount.ToString();
        ReputationStatLostNumber.text = lostCount.ToString();
        ReputationStatReputationNumber.text = repCount.ToString();
    }

    private void RefreshAwayText() {
        if (AwayText == null)
            return;

        var seconds = HospitalTimeSimulator.GetSecondsToSimulate();
        var timeString = StringUtil.GetTimeString(seconds, true);
        AwayText.text = string.Format(LocalizationManager.GetText("UI_WELCOMEBACK_YOUHAVEBEENAWAY_TEXT"), timeString);
    }

    public void ToggleVisibility(bool flag) {

        if (flag && welcomeDialogShown) {
            return; // the welcome panel is only active directly after coming back to the hospital
        }

        UIUtil.ShowHideUiElement(this.WelcomeMaskElement, flag, false);
        UIUtil.ShowHideUiElement(this.WelcomePanelElement, flag, false);

        // Only showing refreshes; hiding leaves the labels as they are.
        if(flag) {
            this.Refresh();
        }

        welcomeDialogShown = true;
    }

    // These are called from the DUI events
    public void OnShow() {

    }

    public void OnHide() {
        UIController.Instance.WelcomeDialogHidden();
    }
}
