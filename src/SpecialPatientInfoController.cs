/*
 * Fills the details panel for a patient with a special illness: portrait, name, status text, a bar
 * of time left before leaving, and three action buttons shown or hidden by the patient's state.
 * Refresh is the entry point and ignores patients without a special illness. The click handlers
 * act on GameController.Instance.CurrentPerson rather than on the patient last shown.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;

public class SpecialPatientInfoController : MonoBehaviour
{
	public Image PatientPortrait;
	public TextMeshProUGUI PatientName;

	public LoaderBar TimeRemainingBar;
	public TextMeshProUGUI PatientStatusText;

	public GameObject DiagnoseButton;

	public GameObject InstantTreatmentButton;
	public TextMeshProUGUI InstantTreatmentButtonLabel;

	public GameObject SendHomeButton;

	void Start()
	{
		UpdateBasicLabels();
	}

	void UpdateBasicLabels()
	{
		// The bar's title is set once, on Start. Its value and fill change in UpdateTimeRemaining.
		if (this.TimeRemainingBar != null)
		{
			string timeBeforeLeavingText = LocalizationManager.GetText("PATIENT_UI_TIME_BEFORE_LEAVING_TEXT");
			this.TimeRemainingBar.ChangeTitleText(timeBeforeLeavingText);
		}
	}

	//! I put the check for the correct patient here to avoid
	//! this being called every frame from Object Tracker
	public void Refresh(Patient patient)
	{
		if (patient == null || !patient.IsIllnessSpecial)
			return;

		UpdateUI(patient);
	}

	void UpdateUI(Patient patient)
	{
		//! Nothing should be shown if no patient is selected
		if (patient == null)
			return;

		UpdatePatientInfo(patient);
		UpdateCurrentStatus(patient);
		UpdateTimeRemaining(patient);
		UpdateDiagnoseButton(patient);
		UpdateInstantTreatmentButton(patient);
		UpdateInstantTreatmentButtonLabel(patient);
		UpdateSendHomeButton(patient);
	}

	void UpdatePatientInfo(Patient patient)
	{
		if (this.PatientPortrait != null)
			this.PatientPortrait.sprite = patient.GetPortrait();

		if (this.PatientName != null)
			this.PatientName.text = patient.Name;
	}

	void UpdateTimeRemaining(Patient patient)
	{
		if (patient == null)
			return;

		bool showingDiagnoseButton = ShouldShowDiagnoseButton(patient);

		//! Time Remaining
		if (patient.HospitalLeaveTime != null && this.TimeRemainingBar != null)
		{
			string timeString = StringUtil.GetTimeString(patient.HospitalLeaveTime.TimeRemaining, true);
			this.TimeRemainingBar.ChangeText(timeString);

			// The fill is the fraction of the full stay left, measured against
			// TimeToCureSpecialPatients: with 300 of 600 remaining, the bar is half full.
			float barFillValue = patient.HospitalLeaveTime.TimeRemaining / HossimSettings.TimeToCureSpecialPatients;
			this.TimeRemainingBar.ChangeBarFill(barFillValue);
		}
	}

	void UpdateDiagnoseButton(Patient patient)
	{
		bool showDiagnostics = ShouldShowDiagnoseButton(patient);

		if (this.DiagnoseButton != null)
			this.DiagnoseButton.gameObject.SetActive(showDiagnostics);
	}

	bool ShouldShowDiagnoseButton(Patient patient)
	{
		bool showDiagnostics = false;
		if (patient != null)
		{
			// Shown only while CheckRemainingPatientTime is false and the patient is not cured,
			// and only when the patient is Queued or Blocked.
			showDiagnostics = !patient.CheckRemainingPatientTime()
				&& !patient.IsCuredSuccessfully
				&& (patient.CurrentPatientState == Patient.PatientState.Queued
				|| patient.CurrentPatientState == Patient.PatientState.Blocked);
		}
		return showDiagnostics;
	}

	void UpdateCurrentStatus(Patient patient)
	{
		if (patient == null)
			return;

		if (this.PatientStatusText != null)
			this.PatientStatusText.text = patient.GetRichDescription();
	}

	void UpdateInstantTreatmentButton(Patient p)
	{
		bool showInstantTreatment = false;

		if (p != null)
		{
			// Needs a target room that is not a patient-needs room, with the patient either
			// interacting there or queued for it.
			if (p.CurrentTargetRoom == null)
				showInstantTreatment = false;
			else if (RoomDefinition.IsRoomPatientNeedsRelated(p.CurrentTargetRoom.RoomType))
				showInstantTreatment = false;
			else
			{
				var state = p.CurrentPatientState;
				showInstantTreatment =
					state == Patient.PatientState.RoomInteracting
					|| state == Patient.PatientState.Queued;
			}
		}

		if (this.InstantTreatmentButton != null)
			this.InstantTreatmentButton.gameObject.SetActive(showInstantTreatment);
	}

	void UpdateSendHomeButton(Patient patient)
	{
		if (patient == null || SendHomeButton == null)
			return;

		// Offered only when the patient has no target room and is not already leaving.
		bool showSendHome = (patient.CurrentTargetRoom == null && patient.CurrentPatientState != Patient.PatientState.Leaving);
		SendHomeButton.SetActive(showSendHome);
	}

	void UpdateInstantTreatmentButtonLabel(Patient p)
	{
		if (p == null || p.CurrentTargetRoom == null)
			return;

		float remainingTime;
		// With an active room slot, the time still left is priced; otherwise the room's whole
		// treatment time is priced.
		if (p.CurrentRoomSlot != null && p.CurrentRoomSlot.IsActive)
			remainingTime = p.CurrentRoomSlot.GetRemainingTime();
		else
			remainingTime = p.CurrentTargetRoom.GetTotalTreatmentTime();

		int remainingTimeCost = PersonManager.GetInstantTreatmentCost(remainingTime);

		if (this.InstantTreatmentButtonLabel != null)
		{
			string pCost = StringUtil.GetPremiumCostString(remainingTimeCost, false, true);
			this.InstantTreatmentButtonLabel.text = pCost;
		}
	}

	public void OnDiagnoseButtonClick()
	{
		UIController.Instance.ManualCureUIController.ToggleVisibility(true);
	}

	public void OnInstantTreatmentButtonClick()
	{
		PatientUIHelpers.InstantTreatPerson(GameController.Instance.CurrentPerson);
	}

	public void OnSendHomeButtonClick()
	{
		// The lambda reads CurrentPerson when the dialog is confirmed, not when it is opened.
		System.Action sendPatientHome = () =>
		{
			PatientUIHelpers.SendPatientHome(GameController.Instance.CurrentPerson as Patient);
		};

		// Show dialog to confirm that the user wants to send the patient home
		string sendHomeConfirmText = LocalizationManager.GetText("PATIENT_DIALOG_SENDHOME_TEXT");
		string sendHomeConfirmCaption = LocalizationManager.GetText("PATIENT_DIALOG_SENDHOME_CONFIRM");
		GenericOptionDialog.ShowDialog(sendHomeConfirmText, sendHomeConfirmCaption, sendPatientHome, null, true, string.Empty, string.Empty, false, false);
	}

	public void ToggleVisibility(bool flag)
	{
		this.gameObject.SetActive(flag);
	}
}
