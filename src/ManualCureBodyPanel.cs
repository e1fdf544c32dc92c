/*
 * The body view of the manual cure window: one node per symptom of the patient's special illness,
 * lit and ticked once the symptom is found, grey while it is unknown. Tapping a node opens the
 * diagnosis choices for that symptom; the decide button (shown once something is found) opens the
 * list of possible illnesses.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ManualCureBodyPanel : MonoBehaviour
{
    public TextMeshProUGUI TitleText;
    public GameObject SymptomNodesParent;
    public GameObject DecideButton;
    public TextMeshProUGUI DecideButtonText;

    private Patient currentPatient;

    private List<SpecialSymptomNode> GetNodes()
    {
        List<SpecialSymptomNode> nodes = new List<SpecialSymptomNode>();
        if (SymptomNodesParent != null)
        {
            nodes.AddRange(SymptomNodesParent.GetComponentsInChildren<SpecialSymptomNode>(true));
        }
        return nodes;
    }

    public void Refresh(Patient patient)
    {
        currentPatient = patient;
        SpecialIllness illness = patient != null ? patient.Illness as SpecialIllness : null;
        if (illness == null)
        {
            return;
        }

        if (TitleText != null)
        {
            TitleText.text = LocalizationManager.GetText("MANUALCURE_UI_PANEL_TITLE");
        }

        List<SpecialSymptomNode> nodes = GetNodes();
        int i = 0;
        for (; i < nodes.Count && i < illness.SpecialSymptoms.Count; i++)
        {
            SpecialSymptomType symptom = illness.SpecialSymptoms[i];
            bool found = patient.SpecialSymptoms.Contains(symptom);
            nodes[i].Init(i, patient);
            nodes[i].ChangeName(found ? SpecialSymptomManager.GetSymptomName(symptom) : "?");
            nodes[i].ChangeCheckmarkStatus(found, false);
            nodes[i].ToggleVisibility(true);
        }
        for (; i < nodes.Count; i++)
        {
            nodes[i].ToggleVisibility(false);
        }

        if (DecideButtonText != null)
        {
            DecideButtonText.text = LocalizationManager.GetText("MANUALCURE_UI_DECIDE_BUTTON_TEXT");
        }
        if (DecideButton != null)
        {
            DecideButton.SetActive(patient.SpecialSymptoms.Count > 0);
        }
    }

    /// <summary>
    /// Tap on a symptom node (its index in the illness's symptom list).
    /// </summary>
    public void SymptomNodeClicked(int symptomIndex)
    {
        UIController.Instance.ManualCureUIController.BodySymptomClicked(symptomIndex);
    }

    public void SelectNodeWithSymptom(SpecialSymptomType symptom)
    {
        SpecialIllness illness = currentPatient != null ? currentPatient.Illness as SpecialIllness : null;
        if (illness == null)
        {
            return;
        }
        int index = illness.SpecialSymptoms.IndexOf(symptom);
        if (index >= 0)
        {
            SymptomNodeClicked(index);
        }
    }

    public void DecideButtonClicked()
    {
        UIController.Instance.ManualCureUIController.DecisionButtonClicked();
    }
}
