using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using DG.Tweening;

public class ManualCureDiagnosisResultCard : MonoBehaviour {

    //Fields
    public TextMeshProUGUI IllnessNameText;
    public GameObject SymptomNodesParent;
    private List<SpecialSymptomNode> symptomNodes;
	public GameObject RedXMark;

    private void Awake(){
		symptomNodes = new List<SpecialSymptomNode>();
		symptomNodes.AddRange (SymptomNodesParent.GetComponentsInChildren<SpecialSymptomNode>());
	}
    /////REFRESH FUNCTIONS///////
    //Confirmed: found all examined symptoms, show full list of correct Symptoms
    public void RefreshConfirmed(IllnessType illness, List<SpecialSymptomType> foundSymptoms){
	 	RefreshIllnessName(illness);
	 	RefreshSymptoms(illness, foundSymptoms, true);
		ToggleXMark(false);
	}

    //Discarded: Did not find all examined symptoms, activate X mark and show missing symptoms from list
    public void RefreshDiscarded(IllnessType illness){
		RefreshIllnessName(illness);
		RefreshSymptoms(illness, null, false);
		ToggleXMark(true);
	}

    //Unchanged: did not find all examined symptoms, did not discard
	public void RefreshUnchanged(IllnessType illness){
		RefreshIllnessName(illness);
		RefreshSymptoms(illness, null, false);
		ToggleXMark(false);
	}
	//Helpers for Refresh
    //Refreshes illness name text
	private void RefreshIllnessName(IllnessType illness){
		if (illness == IllnessType.None){
			return;
		}
		String illnessName = IllnessManager.GetIllnessByType(illness).Name;
		if(IllnessNameText != null){
			IllnessNameText.text = illnessName;
		}
	}

    //Refreshes symptom nodes with the symptoms of the illness
	private void RefreshSymptoms(IllnessType illness, List<SpecialSymptomType> foundSymptoms, bool markFound){
		if(!IllnessManager.IsIllnessTypeSpecial(illness)){
			return;
		}
		SpecialIllness sillness = IllnessManager.GetIllnessByType(illness) as SpecialIllness;
		if(sillness == null){
			return;
		}
		for(int i=0;i<sillness.SpecialSymptoms.Count && i<symptomNodes.Count;i++){
			SpecialSymptomType symptom = sillness.SpecialSymptoms[i];
			symptomNodes[i].ChangeIcon(SpecialSymptomManager.GetSymptomSprite(symptom));
			bool symptomFound = false;
			if(markFound && foundSymptoms!=null){
				symptomFound = foundSymptoms.Contains(symptom);
			}
			symptomNodes[i].ChangeCheckmarkStatus(symptomFound, false);
		}
	}

    //Changes X Mark activity as intended, animates it if activated
	private void ToggleXMark(bool flag){
        if(RedXMark != null){
            RedXMark.gameObject.SetActive(flag); //Not using UIUtil, as no other special UI handling needed
            if(flag){
                AnimateXMark();
            }
        }
	}

	//ANIMATIONS
    //X Mark animates pop-in, bounce and alpha change
	public void AnimateXMark(){
		DOTweenAnimation[] tweenAnimations = RedXMark.GetComponents<DOTweenAnimation> ();
		if(tweenAnimations != null){
			foreach(DOTweenAnimation anim in tweenAnimations){
				UIUtil.StartStopDoTweenAnim (anim, true);
			}
		}
	}

    //MATCHING SYMPTOMS AND GROUPS
    //True matching requires group comparison, as some groups can have multiple symptoms but will be treated
    //the same in decision-making. This is a helper to match the correct symptoms in the examination. 
	private int GetMatchingGroupSymptom(SpecialSymptomType symptom, List<SpecialSymptomType> symptomsList){
		SpecialSymptomGroup group = SpecialSymptomManager.GetSymptomGroup(symptom);
		for (int i = 0; i < symptomsList.Count; i++) {
			SpecialSymptomGroup currentGroup = SpecialSymptomManager.GetSymptomGroup(symptomsList[i]);
			if(group == currentGroup){
				return i;
			}
		}
		return -1;
	}
}
