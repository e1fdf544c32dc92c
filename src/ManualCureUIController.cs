 using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class ManualCureUIController : MonoBehaviour {

	//PANELS
	public ManualCureBodyPanel BodyPanel;
	public ManualCureDiagnosisPanel DiagnosisPanel;
	public ManualCureDecisionPanel DecisionPanel;
	public ManualCurePatientInfoPanel PatientInfoPanel;
	public ManualCureDiagnosisResultsPanel DiagnosisResultsPanel;
	public ManualCureAdvisorsPanel AdvisorsPanel;

    //CLASS FIELDS
	private static string[] ShowingUIElements = { "manual_cure_panel", "manual_cure_black_mask" };
    private Patient currentPatient;

    //MonoBehaviour
	private void FixedUpdate(){
		//Continuously check patient time
		if (currentPatient != null) {
			if(currentPatient.CheckRemainingPatientTime()){
				ToggleVisibility (false); //Exit, as action cannot be taken since over time
				return;
			}
		}
	}

    /////STANDART VISIBILITY INTERFACE///////
	public void ToggleVisibility(bool flag){
		//Show both panel and black mask
		for(int i=0;i<ShowingUIElements.Length;i++){
			UIUtil.ShowHideUiElement (ShowingUIElements[i], flag, false);
		}
		if (this.DecisionPanel != null) { //Make sure the extra window is closed, if not it will leave a weird blank spot
			DecisionPanel.ToggleVisibility(false);
		}
		if (DiagnosisResultsPanel != null) {
			DiagnosisResultsPanel.ToggleVisibility (false);
		}
	}
	public void OnHide(){

	}

	//Called after window open animation is completed, also refreshed
	public void OnShow(){
		Refresh ();
		if (AdvisorsPanel != null) {
			AdvisorsPanel.ResetPremiumAdvisorText(); //Some animations are done in an open-dependent mode, hard to restart
		}
	}

	//MAIN REFRESH FUNCTION
    //Refreshes Every UI element of the panel
	public void Refresh(){
		if (GameController.Instance.CurrentPerson == null) {
			return;
		}
		currentPatient = GameController.Instance.CurrentPerson as Patient;
		if (currentPatient == null) {
			return;
		}
		BodyPanel.Refresh (currentPatient);
		if (PatientInfoPanel != null) {
			PatientInfoPanel.Refresh(currentPatient);
		}

		if (currentPatient.CurrentTreatment != TreatmentType.None && currentPatient.CurrentTargetRoom==null) {
			//Means that currently patient completed a non-discovering treatment
			if (DiagnosisResultsPanel != null) {
				DiagnosisResultsPanel.Refresh (currentPatient, currentPatient.CurrentTreatment);
			}
			//Reached treatments (after panel is opened) are reset back to none
			currentPatient.CurrentTreatment = TreatmentType.None;
		}
		if (AdvisorsPanel != null) {
			AdvisorsPanel.Refresh (currentPatient);
		}
	}

    //SYMPTOMS
	public void BodySymptomClicked(int symptomIndex){
		DiagnosisPanel.Refresh (currentPatient, symptomIndex);
	}

	//LAST STEP BUTTON
	public void DecisionButtonClicked(){
		if (DecisionPanel != null) {
			DecisionPanel.RefreshDecisionPanel(currentPatient);
		}
	}

}
