using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ManualCurePatientInfoPanel : MonoBehaviour {

    //Fields
    public TextMeshProUGUI PatientNameText;

    //Holds display icons for patient's revealed symptoms
    public GameObject FoundSymptomNodesParent;
    private List<SpecialSymptomNode> foundSymptomNodes;

    //Shows possible and actual rewards for the patient
    public RewardsPanel RewardsPanel;

    //MonoBehaviour
	private void Awake(){
		foundSymptomNodes = new List<SpecialSymptomNode>();
		foundSymptomNodes.AddRange (FoundSymptomNodesParent.GetComponentsInChildren<SpecialSymptomNode>());
	}

    //Refresh, sets patient info if any special illness.
	public void Refresh(Patient patient){
		if(patient == null || !patient.IsIllnessSpecial){
			return;
		}
		RefreshSymptoms (patient.SpecialSymptoms);
		RefreshPatientInfo (patient);
		RefreshRewards (patient);
	}

	//Refresh Helpers
    //Refreshes symptom nodes' depending on how many active symptoms there are currently.
	private void RefreshSymptoms(List<SpecialSymptomType> foundSymptoms){
		//First turn off all nodes
		for(int i=0;i<foundSymptomNodes.Count;i++){
			foundSymptomNodes[i].gameObject.SetActive(false);
		}
		if(foundSymptoms == null){
			return;
		}
		for(int i=0;i<foundSymptomNodes.Count && i<foundSymptoms.Count;i++){
			SpecialSymptomNode node = foundSymptomNodes[i];
			node.ChangeIcon (SpecialSymptomManager.GetSymptomSprite (foundSymptoms[i]));
			node.ChangeName(SpecialSymptomManager.GetSymptomName(foundSymptoms[i]));
			foundSymptomNodes[i].gameObject.SetActive(true);
		}
	}

    //Refreshes patient name
	private void RefreshPatientInfo(Patient patient){
		if(patient == null){
			return;
		}
		if(PatientNameText!=null){
			PatientNameText.text = patient.GetName();
		}
	}

    //Refreshes rewards panel
	private void RefreshRewards(Patient patient){
		PatientDialogBlocker dialog = PatientDialogBlocker.GetRandomDialog(patient);
		if(dialog==null || dialog.Rewards==null){
			return;
		}
		if (this.RewardsPanel != null) {
			this.RewardsPanel.RefreshRewardDisplay (dialog.Rewards);
		}
	}
}
