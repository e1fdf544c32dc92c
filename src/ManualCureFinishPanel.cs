/*
 * Shows the end-of-manual-cure result screen for one patient. Refresh stores the patient and the
 * success flag, writes a localized message with the illness name colored light blue on success or
 * yellow on failure, sets the portrait, and shows the panel with its black mask. OnButtonClick
 * reads those same stored fields, so Refresh must run before the click. On success it opens the
 * patient dialog only when the patient's current blocker is a PatientDialogBlocker; on failure it
 * returns the game to idle. Either way it then hides the panel.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ManualCureFinishPanel : MonoBehaviour {

	//Fields
	public TextMeshProUGUI InfoText;
	public Image PatientImage;

	//Class specific
	private static string[] ShowingUIElements = { "manual_cure_finish_panel", "manual_cure_finish_black_mask" };
	private bool success; 
	private Patient currentPatient;

	//Refresh
	public void Refresh(Patient patient, bool success){
		this.success = success;
		currentPatient = patient;
		RefreshInfoText ();
		ToggleVisibility (true);
	}

	//Refresh helpers
    //Must show information about recovery or illness
	private void RefreshInfoText(){
		if (currentPatient == null || InfoText==null) {
			return;
		} 
		String text = string.Empty;
		if (success) {
			text = string.Format(LocalizationManager.GetText("MANUALCURE_DECIDED_GREATWORK_TEXT"),
			                     currentPatient.GetName(),
			                     UIUtil.GetColoredText(Constants.HexColorLightBlue, new string[]{currentPatient.Illness.Name}));
		} else {
			// The failure text takes the illness first and the patient name second, the reverse of
			// the success text, so each localized string must place its placeholders in that
			// order.
			text = string.Format(LocalizationManager.GetText("MANUALCURE_DECIDED_OHNO_TEXT"),
			                     UIUtil.GetColoredText(Constants.HexColorYellow, new string[]{currentPatient.Illness.Name}),
			                     currentPatient.GetName());
		}
		if(InfoText!=null){
			InfoText.text = text;
		}
		//Image
		if (PatientImage != null) {
			PatientImage.sprite = currentPatient.GetPortrait ();
		}
	}

	//BUTTONS
    //If successful, show info for patient, else revert to idle
	public void OnButtonClick(){
		if (success) {
			if (currentPatient.CurrentBlocker != null && currentPatient.CurrentBlocker is PatientDialogBlocker) {
				UIController.Instance.PatientDialogPanel.Refresh (currentPatient);
				UIController.Instance.PatientInfoController.ToggleVisibility (false);
				GameController.Instance.DetailsTapped (currentPatient);
            }
		} else {
			GameController.Instance.RevertToIdle ();
			UIController.Instance.UpdateUIState ();
		}
		ToggleVisibility (false);
	}

	//Standart Visibility/Interaction Interface

	public void ToggleVisibility(bool flag){
		for(int i=0;i<ShowingUIElements.Length;i++){
			UIUtil.ShowHideUiElement (ShowingUIElements[i], flag, false);
		}
	}
}
