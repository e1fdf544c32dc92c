using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ManualCureTreatmentButton : MonoBehaviour {

    //Standart, always shown texts at the button's left
    public TextMeshProUGUI TreatmentNameText;
    public TextMeshProUGUI InconclusiveTreatmentNameText;
    public TextMeshProUGUI DiagnosingTreatmentNameText;
    public TextMeshProUGUI NoRoomTreatmentNameText;

    //Game objects for current stage of the treatment displays
    public GameObject Inconclusive;
    public GameObject Diagnosing;
	public GameObject RequiredRoom;

	public TextMeshProUGUI InstantTreatmentButtonLabel;
	public TextMeshProUGUI RequiredRoomText;
    //Example Nodes for current type of treatment
	public SpecialSymptomNode[] SymptomNodes;

    //Treatment associated with this button
    public TreatmentType TreatmentType;

	public TextMeshProUGUI RoomDoctorNameText;
	private ManualCureDiagnosisPanel parent;
	private Patient currentPatient; //Patient received upon refresh

	//Properties
	public bool IsTreatmentPossible{
		get{
			return TreatmentManager.IsTreatmentPossible (this.TreatmentType);
		}
	}


	//MonoBehaviour
	private void Start(){
	}
	//Init - needed due to prefab nature of the button
	public void InitButton(TreatmentType type, ManualCureDiagnosisPanel parent){
		this.parent = parent;
		this.TreatmentType = type;
	}

	//Refresh
	public void Refresh(Patient patient){
		if(patient == null){
			return;
		}
		currentPatient = patient;
		bool received = currentPatient.TreatmentsReceived.Contains (this.TreatmentType);
		bool wasEffective = TreatmentManager.WasTreatmentEffective (this.TreatmentType, currentPatient.SpecialSymptoms);
		RoomType roomType = TreatmentManager.GetTreatmentRoomType (this.TreatmentType);
		if (wasEffective) {
			parent.RefreshFoundSymptom (wasEffective, this.TreatmentType);
			return;
		}

		RefreshTreatmentName(roomType);
		RefreshRequiredRoomText (roomType, IsTreatmentPossible, received);
		RefreshTreatmentRoomInfo ();
		RefreshDiagnosingWindow ();
		RefreshTreatmentDisplay (IsTreatmentPossible, received);

		Room bestRoom = RoomManager.GetMaxLeveledRoom (roomType);
		//Refresh symptom icons
		RefreshDiscoverableSymptomIcons ();
	}
	//Refresh Helpers
	//Refreshes texts for name of treatment and symptom discovered by it
	private void RefreshTreatmentName(RoomType roomType){
		String treatmentName = String.Empty;
		if (TreatmentNameText != null) {
			treatmentName = TreatmentManager.GetTreatmentName(this.TreatmentType);
			TreatmentNameText.text = treatmentName;
		}
		if (NoRoomTreatmentNameText != null) {
			NoRoomTreatmentNameText.text = treatmentName;
		}
		if (DiagnosingTreatmentNameText != null) {
			DiagnosingTreatmentNameText.text = treatmentName;
		}
		if (InconclusiveTreatmentNameText != null) {
			SpecialSymptomType symptom = TreatmentManager.GetTreatmentExaminedSymptoms (this.TreatmentType)[0];
			InconclusiveTreatmentNameText.text = SpecialSymptomManager.GetSymptomName (symptom);
		}
	}

	//Refreshes required room text
	private void RefreshRequiredRoomText(RoomType roomType, bool available, bool received){
		String requiredRoomString = String.Empty;
		if (!available) {
			requiredRoomString = String.Format(LocalizationManager.GetText("MANUALCURE_UI_REQUIRES_TEXT"), RoomDefinition.GetRoomName (roomType));
		} 
		if (RequiredRoomText != null) {
			RequiredRoomText.text = requiredRoomString;
		}
	}

    //Shows proper room doctor info
	private void RefreshTreatmentRoomInfo(){
		Room room = TreatmentManager.GetBestRoomForTreatment (this.TreatmentType, currentPatient);
		String text = string.Empty;
		if (room != null && room.CurrentDoctor != null) {
			text = room.CurrentDoctor.GetName();
		}
		if(RoomDoctorNameText != null){
			RoomDoctorNameText.text = text;
		}
    }
	//Refreshes required stage of doctor
	public void RefreshTreatmentDisplay(bool available, bool received){
		if (Inconclusive != null) {
			Inconclusive.gameObject.SetActive(received);
		}
		if (RequiredRoom != null) {
			RequiredRoom.gameObject.SetActive(!available);
		}
	}

    //Discoverable symptom icons shown in example button row
	private void RefreshDiscoverableSymptomIcons(){
		List<SpecialSymptomType> examinedSymptoms = TreatmentManager.GetTreatmentExaminedSymptoms (this.TreatmentType);
		if(examinedSymptoms==null || examinedSymptoms.IsEmpty()){
			return;
		}
		SpecialSymptomType symptom = examinedSymptoms[0];
		Sprite symptomIcon = SpecialSymptomManager.GetSymptomSprite (symptom);
		for(int i=0;i<SymptomNodes.Length;i++){
			SymptomNodes [i].ChangeIcon (symptomIcon); 
		}

	}
	//Displays proper info on the Diagnosing window
	private void RefreshDiagnosingWindow(){
		bool diagnosingTreatment = currentPatient.CurrentTreatment == this.TreatmentType;
		Diagnosing.SetActive (diagnosingTreatment);
		UpdateInstantTreatmentButtonLabel(); //Instant treatment is enabled
	}

	///<summary>
	///Called via an external button, Instantly treats person, refreshes details and info panel.
	///</summary>
	public void InstantTreatmentButtonClicked(){
		PatientUIHelpers.InstantTreatPerson(this.currentPatient);
        Refresh(this.currentPatient);
		UIController.Instance.ManualCureUIController.Refresh();
	}

    //Updates label to show cost of instant treatment
	private void UpdateInstantTreatmentButtonLabel(){
		if(currentPatient == null || currentPatient.CurrentTargetRoom==null){
			return;
		}
		float time;
		if (currentPatient.CurrentRoomSlot!=null && currentPatient.CurrentRoomSlot.IsActive) {
			time = currentPatient.CurrentRoomSlot.GetRemainingTime ();
		} else {
			time = currentPatient.CurrentTargetRoom.GetTotalTreatmentTime ();
		}
		int cost = PersonManager.GetInstantTreatmentCost (time);
		if(InstantTreatmentButtonLabel!=null){
			string premiumString = StringUtil.GetPremiumCostString(cost, true, false);
			InstantTreatmentButtonLabel.text = premiumString;
		}
    }
    //BUTTON
    //Delegates button click to parent
    public void OnButtonClick(){
		RoomType roomType = TreatmentManager.GetTreatmentRoomType (this.TreatmentType);
		if (!TreatmentManager.IsTreatmentPossible (this.TreatmentType)) {
			return;
		}
		if (parent != null) {
			parent.TreatmentButtonClicked (this.TreatmentType);
		}
		RefreshDiagnosingWindow ();
	}

}
