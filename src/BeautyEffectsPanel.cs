/*
 * Fills a panel with the effects of a beauty level. Start writes the localized titles once, and
 * Refresh writes the level's treatment health, happiness and income bonuses as signed percentages.
 * Every label is optional; an unassigned reference is skipped.
 */
using TMPro;
using UnityEngine;

public class BeautyEffectsPanel : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI panelTitle;
    [SerializeField] private TextMeshProUGUI patientHealthEffectTitle;
    [SerializeField] private TextMeshProUGUI patientHealthBonusText;
    [SerializeField] private TextMeshProUGUI patientHappinessEffectTitle;
    [SerializeField] private TextMeshProUGUI patientHappinessBonusText;
    [SerializeField] private TextMeshProUGUI incomeEffectTitle;
    [SerializeField] private TextMeshProUGUI incomeBonusText;

    // Start is called before the first frame update
    void Start()
    {
        RefreshLocalizedLabels();
    }

    /// <summary>
    /// Called only from Start, so the titles are fetched once per panel.
    /// </summary>
    private void RefreshLocalizedLabels()
    {
        if (panelTitle != null)
        {
            string titlePrefix = LocalizationManager.GetText("UI_GLOBAL_EFFECTS_CURRENT_EFFECTS_TITLE");
            panelTitle.text = titlePrefix;
        }

        if (patientHealthEffectTitle != null)
        {
            string patientHealthTitle = LocalizationManager.GetText("UI_GLOBAL_BOOSTERS_PER_TREATMENT_TEXT");
            patientHealthEffectTitle.text = patientHealthTitle;
        }

        if (patientHappinessEffectTitle != null)
        {
            string patientHappinessTitle = LocalizationManager.GetText("UI_GLOBAL_BOOSTERS_PER_TREATMENT_TEXT");
            patientHappinessEffectTitle.text = patientHappinessTitle;
        }

        if (incomeEffectTitle != null)
        {
            string incomeTitle = LocalizationManager.GetText("UI_BEAUTY_BONUS_INCOME_TEXT");
            incomeEffectTitle.text = incomeTitle;
        }
    }

    /// <summary>
    /// The panel does not watch the beauty level itself, so this must be called again whenever the
    /// level changes.
    /// </summary>
    public void Refresh(BeautyQualityLevel beautyLevel)
    {
        RefreshBeautyBonusEffects(beautyLevel);
    }

    /// <summary>
    /// The format has positive, negative and zero sections, and % multiplies by 100: 0.05 shows
    /// "+5.0%", -0.125 shows "-12.5%" and 0 shows "0%". Digits and the percent sign follow the
    /// current culture.
    /// </summary>
    private void RefreshBeautyBonusEffects(BeautyQualityLevel beautyLevel)
    {
        if (patientHealthBonusText != null)
        {
            float ph = beautyLevel.TreatmentHealthBonus;
            string ph_s = ph.ToString("+0.0%;-0.0%;0%");
            patientHealthBonusText.text = ph_s;
        }

        if (patientHappinessBonusText != null)
        {
            float ph = beautyLevel.TreatmentHappinessBonus;
            string ph_s = ph.ToString("+0.0%;-0.0%;0%");
            patientHappinessBonusText.text = ph_s;
        }

        if (incomeBonusText != null)
        {
            float nominal = beautyLevel.TreatmentIncomeBonus;
            string nominal_s = nominal.ToString("+0.0%;-0.0%;0%");
            incomeBonusText.text = nominal_s;
        }
    }
}
