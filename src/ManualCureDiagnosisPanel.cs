/*
 * The examination choices for one symptom of a special patient: three treatments that examine
 * symptoms of the same body group, one of them the right one (TreatmentManager.GetPossibleTreatments).
 * Choosing one sends the patient to the best room for it; the patient's findings come back when the
 * examination is done. Once the symptom is found, the panel shows it instead of the choices.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ManualCureDiagnosisPanel : MonoBehaviour
{
    public GameObject TreatmentButtonsParent;
    public GameObject FoundSymptomPanel;
    public SpecialSymptomNode FoundSymptomNode;
    public TextMeshProUGUI FoundSymptomText;

    private Patient currentPatient;
    private int currentSymptomIndex;

    private List<ManualCureTreatmentButton> GetButtons()
    {
        List<ManualCureTreatmentButton> buttons = new List<ManualCureTreatmentButton>();
        if (TreatmentButtonsParent != null)
        {
            buttons.AddRange(TreatmentButtonsParent.GetComponentsInChildren<ManualCureTreatmentButton>(true));
        }
        return buttons;
    }

    public void Refresh(Patient patient, int symptomIndex)
    {
        SpecialIllness illness = patient != null ? patient.Illness as SpecialIllness : null;
        if (illness == null || symptomIndex < 0 || symptomIndex >= illness.SpecialSymptoms.Count)
        {
            return;
        }
        currentPatient = patient;
        currentSymptomIndex = symptomIndex;

        if (FoundSymptomPanel != null)
        {
            FoundSymptomPanel.SetActive(false);
        }
        if (TreatmentButtonsParent != null)
        {
            TreatmentButtonsParent.SetActive(true);
        }
        gameObject.SetActive(true);

        List<TreatmentType> treatments = TreatmentManager.GetPossibleTreatments(illness, symptomIndex);
        List<ManualCureTreatmentButton> buttons = GetButtons();
        int i = 0;
        for (; i < buttons.Count && i < treatments.Count; i++)
        {
            buttons[i].InitButton(treatments[i], this);
            buttons[i].gameObject.SetActive(true);
            buttons[i].Refresh(patient);
        }
        for (; i < buttons.Count; i++)
        {
            buttons[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A treatment button reports that its examination found the symptom.
    /// </summary>
    public void RefreshFoundSymptom(bool found, TreatmentType treatment)
    {
        if (!found)
        {
            return;
        }
        if (TreatmentButtonsParent != null)
        {
            TreatmentButtonsParent.SetActive(false);
        }
        if (FoundSymptomPanel != null)
        {
            FoundSymptomPanel.SetActive(true);
        }

        List<SpecialSymptomType> examined = TreatmentManager.GetTreatmentExaminedSymptoms(treatment);
        if (examined == null || examined.Count == 0)
        {
            return;
        }
        SpecialSymptomType symptom = examined[0];
        if (FoundSymptomNode != null)
        {
            FoundSymptomNode.ChangeIcon(SpecialSymptomManager.GetSymptomSprite(symptom));
            FoundSymptomNode.ChangeName(SpecialSymptomManager.GetSymptomName(symptom));
            FoundSymptomNode.ChangeCheckmarkStatus(true, false);
        }
        if (FoundSymptomText != null)
        {
            FoundSymptomText.text = string.Format(LocalizationManager.GetText("MANUALCURE_UI_SYMPTOMFOUND_TEXT"), SpecialSymptomManager.GetSymptomName(symptom));
        }
    }

    /// <summary>
    /// Sends the patient to be examined. Where no room can take the patient but the manual cure
    /// tutorial lets this examination be skipped, its result is applied at once.
    /// </summary>
    public void TreatmentButtonClicked(TreatmentType treatment)
    {
        Patient patient = currentPatient;
        if (patient == null || treatment == TreatmentType.None || patient.TreatmentsReceived.Contains(treatment))
        {
            return;
        }
        if (patient.CurrentTreatment != TreatmentType.None && patient.CurrentTargetRoom != null)
        {
            // Already on the way to another examination.
            return;
        }

        if (!TreatmentManager.TryToEnqueuePatientForTreatment(treatment, patient))
        {
            if (!TutorialActionManager.CanSkipManualCureDiagnosis(treatment))
            {
                return;
            }
            TreatmentManager.ApplyTreatmentToPatient(treatment, patient);
        }

        UIController.Instance.ManualCureUIController.Refresh();
        Refresh(patient, currentSymptomIndex);
    }
}
