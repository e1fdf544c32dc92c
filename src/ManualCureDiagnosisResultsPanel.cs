using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ManualCureDiagnosisResultsPanel : MonoBehaviour {

    //Fields
    //Shows which symptom was examined by the treatment selected
    public SpecialSymptomNode ExaminedSymptomNode;

    //Holds the result cards
    public GameObject ResultCardsParent;
    private List<ManualCureDiagnosisResultCard> resultCards;

    //Class specifics
    private static string[] ShowingUIElements = {"manual_cure_diag_results", "manual_cure_diag_results_black_mask"};

	private void Awake(){
		resultCards = new List<ManualCureDiagnosisResultCard>();
		resultCards.AddRange (ResultCardsParent.GetComponentsInChildren<ManualCureDiagnosisResultCard>());
	}

	//BIG REFRESH, called manually
    //Gets the patient, shows examined symptom and result cards
	public void Refresh(Patient patient, TreatmentType receivedTreatment){
		if(patient==null || receivedTreatment == TreatmentType.None){
			return;
		}
		RefreshExaminedSymptomIcon (patient, receivedTreatment);
		RefreshResultCards (patient, receivedTreatment);
		ToggleVisibility (true);
	}

	//Refresh helpers
    //Sets examined symptom node's icon
	private void RefreshExaminedSymptomIcon(Patient patient, TreatmentType treatment){
		if(treatment == TreatmentType.None || ExaminedSymptomNode == null || patient==null){
			return;
		}
		SpecialSymptomType symptom = TreatmentManager.GetTreatmentExaminedSymptoms (treatment)[0];
		Sprite symptomIcon = SpecialSymptomManager.GetSymptomSprite (symptom);
		ExaminedSymptomNode.ChangeIcon (symptomIcon);
		bool symptomFound = patient.SpecialSymptoms.Contains (symptom); //Can only check found status for the Examined symptom
		ExaminedSymptomNode.ChangeCheckmarkStatus (symptomFound, !symptomFound);
	}

    //Sets and refreshes result cards depending on examination outcome
	private void RefreshResultCards(Patient patient, TreatmentType treatment){
		if(patient==null || treatment == TreatmentType.None){
			return;
		}
		//Deactivate all cards first
		for(int i=0;i<resultCards.Count;i++){
			resultCards[i].gameObject.SetActive(false);
		}
		//Must make temporary copies of both existing and remaining symptoms, as we will be working with them

		//Setting up symptom lists
		List<SpecialSymptomType> currentSymptoms = new List<SpecialSymptomType>();
		currentSymptoms.AddRange(patient.SpecialSymptoms);

		List<SpecialSymptomType> examinedSymptoms = TreatmentManager.GetTreatmentExaminedSymptoms(treatment);
		//to find out remaining symptoms, remove those examined from existing symptoms
		for(int i=0;i<examinedSymptoms.Count;i++){
			currentSymptoms.Remove(examinedSymptoms[i]);
		}

		//Treatments received is also needed in computing possible illnesses
		//Although the current treatment was received, it's not received ideally yet, so it cannot count towards illnesses
		List<TreatmentType> currentTreatments = new List<TreatmentType>();
		currentTreatments.AddRange(patient.TreatmentsReceived);
		currentTreatments.Remove(treatment);

		//Need a list of illnesses before treatment received (to figure out discarded illnesses)
		List<Illness> illnessesBeforeTreatment = SpecialIllness.GetIllnessDecisionSelection(patient.Illness, currentSymptoms, currentTreatments);

		//Current list of illnesses after treatment received (regardless of if it's ineffective)
		List<Illness> currentIllnesses = SpecialIllness.GetIllnessDecisionSelection(patient.Illness, patient.SpecialSymptoms, patient.TreatmentsReceived);

		//Need to know if the illness was effectively diagnosed (it may possibly be here, but not effective)
		bool wasTreatmentEffective = TreatmentManager.WasTreatmentEffective(treatment, patient.SpecialSymptoms);

		//Sorting: Results are shown by specialillness type order
		illnessesBeforeTreatment.Sort((Illness i1, Illness i2) => i1.IllnessType.CompareTo(i2.IllnessType));

		//Need to map illness before list items to the ones shown and refresh accordingly
		for(int resultsIterator = 0, illnessIterator=0;resultsIterator<resultCards.Count && illnessIterator<illnessesBeforeTreatment.Count;resultsIterator++, illnessIterator++){
            Illness illness = illnessesBeforeTreatment[illnessIterator];
			bool wasPossibleBefore = illnessesBeforeTreatment.Contains(illness);
			bool isStillPossible = currentIllnesses.Contains(illness);
			bool diagnosed = wasTreatmentEffective && isStillPossible;
			bool discarded = wasPossibleBefore && !isStillPossible;

			if(diagnosed){
				resultCards[resultsIterator].RefreshConfirmed(illnessesBeforeTreatment[illnessIterator].IllnessType, examinedSymptoms);
			}else if(discarded){
				resultCards[resultsIterator].RefreshDiscarded(illnessesBeforeTreatment[illnessIterator].IllnessType);
			}else{
				resultCards[resultsIterator].RefreshUnchanged(illnessesBeforeTreatment[illnessIterator].IllnessType);
			}
			resultCards [resultsIterator].gameObject.SetActive (true);
		}
	}

	///<summary>
	///Returns if illness is one of ideally displayed illnesses from a treatment,
	///Based on illness type
	///</summary>
	private bool ShouldShowIllnessInResults(Illness illness, TreatmentType treatment){
		if(illness == null || treatment==TreatmentType.None){
			return false;
		}
		SpecialIllness sillness = illness as SpecialIllness;
		if(sillness == null){
			return false;
		}
		List<SpecialSymptomType> examinedSymptoms = TreatmentManager.GetTreatmentExaminedSymptoms(treatment);
		for(int i=0;i<examinedSymptoms.Count;i++){
			if(sillness.HasSymptomGroup(examinedSymptoms[i])){
				return true;
			}
		}
		return false;
	}

    //STANDART VISIBILITY INTERFACE
	public void ToggleVisibility(bool flag){
		//Show both panel and black mask
		for(int i=0;i<ShowingUIElements.Length;i++){
			UIUtil.ShowHideUiElement (ShowingUIElements[i], flag, false);
		}
	}
	//Should be called right after menu opens
	public void OnShow(){
		//Animate result cards (and their contained elements)
		for(int i=0;i<resultCards.Count;i++){
			resultCards[i].AnimateXMark ();
		}
	}
}
