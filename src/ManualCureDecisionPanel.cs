/*
 * The decision step of a manual cure: the illnesses that still fit what was found (the real one
 * among them, listed in illness order so its place gives nothing away). Choosing one diagnoses the
 * patient (Patient.Diagnose): the right illness keeps the patient for treatment, a wrong one sends
 * the patient home. The finish panel then tells the player how it went.
 */
using System.Collections.Generic;
using DoozyUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ManualCureDecisionPanel : MonoBehaviour
{
    public UIElement PanelElement;
    public TextMeshProUGUI HeadlineText;
    public TextMeshProUGUI AdvisorTitleText;
    public TextMeshProUGUI AdvisorBodyText;
    public GameObject DecisionCardsParent;
    public ManualCureFinishPanel FinishPanel;

    /// <summary>
    /// Cards are pooled. They are created only when more are needed, reused on later refreshes, and
    /// never destroyed here.
    /// </summary>
    private readonly List<GameObject> decisionCards = new List<GameObject>();
    /// <summary>
    /// This list is parallel to the cards by index: card i stands for shownIllnesses[i].
    /// </summary>
    private readonly List<IllnessType> shownIllnesses = new List<IllnessType>();
    /// <summary>
    /// Cleared once a choice is made, so further clicks do nothing until the next
    /// RefreshDecisionPanel.
    /// </summary>
    private Patient currentPatient;

    public void RefreshDecisionPanel(Patient patient)
    {
        if (patient == null || !patient.IsIllnessSpecial)
        {
            return;
        }
        currentPatient = patient;

        List<Illness> illnesses = SpecialIllness.GetIllnessDecisionSelection(patient.Illness, patient.SpecialSymptoms, patient.TreatmentsReceived);
        // Sorting compares IllnessType enum values, so the order of the list does not depend on
        // which illness is the real one.
        illnesses.Sort((i1, i2) => i1.IllnessType.CompareTo(i2.IllnessType));
        shownIllnesses.Clear();
        for (int i = 0; i < illnesses.Count; i++)
        {
            shownIllnesses.Add(illnesses[i].IllnessType);
        }

        if (HeadlineText != null)
        {
            HeadlineText.text = LocalizationManager.GetText("MANUALCURE_POSSIBLE_DIAGNOSES_HEADLINE");
        }
        if (AdvisorTitleText != null)
        {
            AdvisorTitleText.text = LocalizationManager.GetText("MANUALCURE_UI_DECISION_ADVISOR_TITLE_TEXT");
        }
        if (AdvisorBodyText != null)
        {
            bool anyFound = patient.SpecialSymptoms.Count > 0;
            // The advisor text depends on whether at least one symptom has been found.
            AdvisorBodyText.text = LocalizationManager.GetText(anyFound ? "MANUALCURE_UI_DECISION_ADVISOR_BODY_SYMPTOMS_TEXT" : "MANUALCURE_UI_DECISION_ADVISOR_BODY_NO_SYMPTOMS_TEXT");
        }

        RefreshCards(illnesses);
        ToggleVisibility(true);
    }

    private void RefreshCards(List<Illness> illnesses)
    {
        // The pool only grows. For example, with 3 cards and 5 illnesses, cards 3 and 4 are
        // created; if the next refresh has 2 illnesses, cards 2 to 4 are hidden. With no parent,
        // no cards are created.
        while (decisionCards.Count < illnesses.Count && DecisionCardsParent != null)
        {
            decisionCards.Add(CreateCard(decisionCards.Count));
        }
        for (int i = 0; i < decisionCards.Count; i++)
        {
            bool used = i < illnesses.Count;
            if (used)
            {
                TextMeshProUGUI label = decisionCards[i].GetComponentInChildren<TextMeshProUGUI>(true);
                if (label != null)
                {
                    label.text = illnesses[i].Name;
                }
            }
            // Cards without an illness are hidden rather than removed, so they can be reused
            // later.
            decisionCards[i].SetActive(used);
        }
    }

    private GameObject CreateCard(int index)
    {
        GameObject card = Instantiate(ResourcesManager.Instance.ManualCureDecisionButtonPrefab, DecisionCardsParent.transform, false);
        Button button = card.GetComponentInChildren<Button>(true);
        if (button != null)
        {
            // Each card keeps its creation index. Because that index goes through shownIllnesses,
            // a reused card picks whatever illness is currently at its position.
            button.onClick.AddListener(() => DecisionCardClicked(index));
        }
        return card;
    }

    public void DecisionCardClicked(int cardIndex)
    {
        // Indexes outside the current list are ignored.
        if (cardIndex >= 0 && cardIndex < shownIllnesses.Count)
        {
            IllnessChosen(shownIllnesses[cardIndex]);
        }
    }

    public void IllnessChosen(IllnessType illnessType)
    {
        Patient patient = currentPatient;
        // Only illnesses listed on the last refresh are accepted, including when this method is
        // called directly.
        if (patient == null || !shownIllnesses.Contains(illnessType))
        {
            return;
        }
        // Clearing the patient before Diagnose makes a repeated click return early.
        currentPatient = null;

        // The result of Diagnose decides what the finish panel reports.
        bool success = patient.Diagnose(illnessType);
        // The whole manual cure window is hidden before the finish panel is filled in.
        UIController.Instance.ManualCureUIController.ToggleVisibility(false);
        if (FinishPanel != null)
        {
            FinishPanel.Refresh(patient, success);
        }
        // The tutorial is told about the decision last, after the finish panel.
        TutorialActionManager.ManualCureDecisionMade(patient);
    }

    public void ToggleVisibility(bool flag)
    {
        UIUtil.ShowHideUiElement(PanelElement, flag, false);
    }
}
