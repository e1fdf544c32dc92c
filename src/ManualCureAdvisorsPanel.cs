/*
 * The two advisors of the manual cure window. The free advisor points at a body area where a
 * symptom is still unknown (or says everything is found). The specialist names the real illness
 * for HossimSettings.ManualCurePremiumAdvisorCost diamonds; once paid for a patient, the answer
 * stays shown for that patient.
 */
using System.Collections.Generic;
using AlleTro.Analytics;
using TMPro;
using UnityEngine;

public class ManualCureAdvisorsPanel : MonoBehaviour
{
    public TextMeshProUGUI TitleText;
    public TextMeshProUGUI AdvisorNameText;
    public TextMeshProUGUI AdvisorText;
    public TextMeshProUGUI SpecialistNameText;
    public TextMeshProUGUI SpecialistText;
    public GameObject SpecialistButton;
    public TextMeshProUGUI SpecialistCostText;

    /// <summary>
    /// Refresh sets this before checking the illness, so it changes even for a null patient or one
    /// without a special illness.
    /// </summary>
    private Patient currentPatient;
    /// <summary>
    /// Only one paid patient is remembered. Paying for another patient replaces it, so going back
    /// to the first shows the button and price again.
    /// </summary>
    private Patient specialistPaidFor;

    /// <summary>
    /// Hint wordings for each body group. General has a single key, so it always gets that one. A
    /// group missing from the map gets the useless-advice text instead.
    /// </summary>
    private static readonly Dictionary<SpecialSymptomGroup, string[]> BodyHintKeys = new Dictionary<SpecialSymptomGroup, string[]>
    {
        { SpecialSymptomGroup.Head, new[] { "MANUALCURE_ADVISOR_BODY_HEAD_01_TEXT", "MANUALCURE_ADVISOR_BODY_HEAD_02_TEXT" } },
        { SpecialSymptomGroup.Lab, new[] { "MANUALCURE_ADVISOR_BODY_LAB_01_TEXT", "MANUALCURE_ADVISOR_BODY_LAB_02_TEXT" } },
        { SpecialSymptomGroup.Chest, new[] { "MANUALCURE_ADVISOR_BODY_CHEST_01_TEXT", "MANUALCURE_ADVISOR_BODY_CHEST_02_TEXT" } },
        { SpecialSymptomGroup.General, new[] { "MANUALCURE_ADVISOR_BODY_GENERAL_01_TEXT" } },
        { SpecialSymptomGroup.Abdomen, new[] { "MANUALCURE_ADVISOR_BODY_ABDOMEN_01_TEXT", "MANUALCURE_ADVISOR_BODY_ABDOMEN_02_TEXT" } },
        { SpecialSymptomGroup.Temperature, new[] { "MANUALCURE_ADVISOR_BODY_TEMP_01_TEXT", "MANUALCURE_ADVISOR_BODY_TEMP_02_TEXT" } },
        { SpecialSymptomGroup.Throat, new[] { "MANUALCURE_ADVISOR_BODY_THROAT_01_TEXT", "MANUALCURE_ADVISOR_BODY_THROAT_02_TEXT" } },
    };

    public void Refresh(Patient patient)
    {
        currentPatient = patient;
        // Only a special illness fills the labels. For any other patient the labels keep their
        // previous texts.
        SpecialIllness illness = patient != null ? patient.Illness as SpecialIllness : null;
        if (illness == null)
        {
            return;
        }

        SetText(TitleText, LocalizationManager.GetText("MANUALCURE_UI_ADVISORS_TITLE"));
        SetText(AdvisorNameText, LocalizationManager.GetText("MANUALCURE_UI_ADVISORS_NAME_ADVISOR"));
        SetText(SpecialistNameText, LocalizationManager.GetText("MANUALCURE_UI_ADVISORS_NAME_SPECIALIST"));
        SetText(AdvisorText, GetAdvisorHint(patient, illness));
        // RefreshSpecialist reads currentPatient, so it has to run after the assignment above.
        RefreshSpecialist();
    }

    private static string GetAdvisorHint(Patient patient, SpecialIllness illness)
    {
        List<SpecialSymptomType> undiscovered = illness.GetUndiscoveredSymptoms(patient.SpecialSymptoms);
        if (undiscovered.Count == 0)
        {
            return LocalizationManager.GetText("MANUALCURE_ADVISOR_DISCOVERED_TEXT");
        }
        // The hint always points at the first undiscovered symptom, in the order
        // GetUndiscoveredSymptoms returns them.
        SpecialSymptomGroup group = SpecialSymptomManager.GetSymptomGroup(undiscovered[0]);
        string[] keys;
        if (!BodyHintKeys.TryGetValue(group, out keys))
        {
            return LocalizationManager.GetText("MANUALCURE_ADVISOR_USELESS_01_TEXT");
        }
        // The same patient always gets the same wording.
        int seed = PatientManager.GetDialogSeedFromPatient(patient.Name);
        // Abs keeps a negative seed a valid index. For example, seed -5 with two keys gives 5 % 2
        // = 1, which picks the second wording.
        return LocalizationManager.GetText(keys[Mathf.Abs(seed) % keys.Length]);
    }

    /// <summary>
    /// Lets outside callers redraw only the specialist part, using the patient from the last
    /// Refresh.
    /// </summary>
    public void ResetPremiumAdvisorText()
    {
        RefreshSpecialist();
    }

    private void RefreshSpecialist()
    {
        // This compares references, so only the exact patient object paid for counts as paid.
        bool paid = currentPatient != null && specialistPaidFor == currentPatient;
        if (SpecialistButton != null)
        {
            // The button is hidden once paid, which keeps a second payment for the same patient
            // from starting here.
            SpecialistButton.SetActive(!paid);
        }
        SetText(SpecialistCostText, StringUtil.GetPremiumCostString(HossimSettings.ManualCurePremiumAdvisorCost, true, false));
        if (paid)
        {
            // The paid answer formats the real illness name into the localized sentence.
            SetText(SpecialistText, string.Format(LocalizationManager.GetText("MANUALCURE_ADVISOR_ILLNESS_IS_TEXT"), currentPatient.Illness.Name));
        }
        else
        {
            SetText(SpecialistText, string.Format(LocalizationManager.GetText("MANUALCURE_ADVISOR_CALLSPECIALIST_TEXT"), HossimSettings.ManualCurePremiumAdvisorCost));
        }
    }

    public void SpecialistButtonClicked()
    {
        // These guards stop any charge when there is no patient, the illness is not special, or
        // this patient was already paid for.
        if (currentPatient == null || !currentPatient.IsIllnessSpecial || specialistPaidFor == currentPatient)
        {
            return;
        }
        int cost = HossimSettings.ManualCurePremiumAdvisorCost;
        // When Pay fails, nothing is recorded and no analytics are sent.
        if (!PlayerProfile.CurrentPlayer.Pay(cost, Currency.Premium))
        {
            // Pay has already offered the way to get more diamonds.
            return;
        }
        UIController.Instance.PlayerReceivedPremiumMoney(-cost);
        // Marking the patient as paid before RefreshSpecialist is what makes that refresh hide the
        // button and show the answer.
        specialistPaidFor = currentPatient;

        AnalyticsManager.SendOnlineAnalytics(AnalyticsManager.ManualCureAdviceEvent, AnalyticsManager.DiamondCostDictionary(cost));
        // The purchase event is tagged with the patient's illness type as text.
        AnalyticsManager.SendAlleTroBalanceChangeEvent(EventDefinitions.CreatePurchaseParams(EventDefinitions.CategoryManualCure,
            EventDefinitions.SubCatManualCureAdvisor, currentPatient.Illness.IllnessType.ToString(), EventDefinitions.GetDiamondParams(cost)));
        RefreshSpecialist();
    }

    /// <summary>
    /// Null labels are skipped, so the panel works with any subset of them wired.
    /// </summary>
    private static void SetText(TextMeshProUGUI label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }
}
