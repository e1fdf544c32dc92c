/*
 * Fills a fixed set of name/value stat rows describing a booster recipe. Init first calls
 * ClearStats, which hides every row and resets the row cursor. It then runs each Refresh method in
 * a fixed order: instant health, instant happiness, timed health, timed happiness, the two
 * loss-blocking flags, and duration. Each shown stat takes the next free row through SetStatText.
 * Green next-level differences appear only when showNextLevel is set and the recipe is discovered
 * and not at max level. Stats beyond the available rows are dropped.
 */
using System.Text;
using TMPro;
using UnityEngine;

public class ResearchBoosterInfoStats : MonoBehaviour
{
    public TextMeshProUGUI[] StatNames;

    public TextMeshProUGUI[] StatValues;

    /// <summary>
    /// The next free row. ClearStats resets it and SetStatText advances it.
    /// </summary>
    private int currentStatIndex;

    private void Awake()
    {
        // Names and values are used in pairs by index. A mismatch is only logged and does not stop
        // the component.
        if (StatNames.Length != StatValues.Length)
        {
            Debug.LogError("Number of booster bonus stat names and stat values must be same!");
        }
    }

    public void Init(CraftingRecipe recipe, bool showNextLevel)
    {
        // Clearing comes first, so rows from a previously shown recipe are hidden even when Init
        // returns early below.
        ClearStats();

        WarehouseItemType boosterToCraft = recipe.Result;
        ResearchCraftType craftType = recipe.RecipeType;

        // An undiscovered booster reports level 0, so its level-0 stats are shown.
        int currentLevel = ResearchCraftManager.Instance.GetBoosterLevel(boosterToCraft);

        bool discovered = ResearchCraftManager.Instance.IsRecipeDiscovered(craftType);
        bool maxLevel = ResearchCraftManager.Instance.IsMaxLevel(craftType);

        GlobalBoosterLevelDefinition currentLevelStats = GlobalBoosterDefinition.GetGlobalBoosterLevelDefinition(boosterToCraft, currentLevel);
        GlobalBoosterLevelDefinition nextLevelStats = null;

        if (showNextLevel && discovered && !maxLevel)
        {
            nextLevelStats = GlobalBoosterDefinition.GetGlobalBoosterLevelDefinition(boosterToCraft, currentLevel + 1);
        }

        GlobalBoosterDefinition boosterDefinition = GlobalBoosterDefinition.GetBoosterEffects(boosterToCraft);

        // Without stats for the current level, every row stays hidden.
        if (currentLevelStats == null)
        {
            return;
        }

        RefreshInstantBonusHealth(currentLevelStats, nextLevelStats, "UI_PATIENTHEALTH_TEXT");
        RefreshInstantBonusHappiness(currentLevelStats, nextLevelStats, "UI_PATIENTHAPPINESS_TEXT");

        RefreshTimedBonusHealth(currentLevelStats, nextLevelStats, "UI_PATIENTHEALTH_TEXT");
        RefreshTimedBonusHappiness(currentLevelStats, nextLevelStats, "UI_PATIENTHAPPINESS_TEXT");

        RefreshBlockPatientHappinessLoss(boosterDefinition, "UI_GLOBAL_BOOSTERS_NO_PATIENT_HAPPINESS_LOSS_TEXT");
        RefreshBlockStaffEnergyLoss(boosterDefinition, "UI_GLOBAL_BOOSTERS_NO_STAFF_ENERGY_LOSS_TEXT");

        RefreshBoosterDuration(currentLevelStats, nextLevelStats);
    }

    /// <summary>
    /// A zero or negative current amount adds no row. A next amount of 0, as when there is no next
    /// level, adds no difference. For example, current 0.1 and next 0.15 with "{0:0%}" show "10%"
    /// followed by a green "+5%".
    /// </summary>
    private void ShowStat(string name, float currentLevelAmount, float nextLevelAmount, string format = "{0}")
    {
        StringBuilder amount = new StringBuilder();

        if (currentLevelAmount > 0f)
        {
            amount.Append(string.Format(format, currentLevelAmount));

            if (nextLevelAmount > 0f)
            {
                float amountDiff = nextLevelAmount - currentLevelAmount;
                amount.Append(UIUtil.GetColoredText(Constants.HexColorGreen, "+" + string.Format(format, amountDiff)));
            }

            SetStatText(name, amount.ToString());
        }
    }

    private void ClearStats()
    {
        for (int i = 0; i < StatNames.Length; i++)
        {
            // The parent object of each name label is treated as the whole row, so hiding it hides
            // both the name and the value.
            StatNames[i].transform.parent.gameObject.SetActive(false);
        }

        currentStatIndex = 0;
    }

    /// <summary>
    /// Both arguments default to empty strings, so the flag stats can show a row with only a label.
    /// </summary>
    private void SetStatText(string statName = "", string statValue = "")
    {
        // Once all rows are used, further stats are silently skipped.
        if (currentStatIndex >= StatNames.Length)
        {
            return;
        }

        StatNames[currentStatIndex].text = statName;
        StatValues[currentStatIndex].text = statValue;
        StatNames[currentStatIndex].transform.parent.gameObject.SetActive(true);
        currentStatIndex++;
    }

    private void RefreshInstantBonusHealth(GlobalBoosterLevelDefinition boosterLevelDefinition, GlobalBoosterLevelDefinition nextBoosterLevelDefinition, string localizationKey)
    {
        ShowStat(LocalizationManager.GetText(localizationKey), boosterLevelDefinition.PatientHealthInstantBoost, nextBoosterLevelDefinition == null ? 0f : nextBoosterLevelDefinition.PatientHealthInstantBoost);
    }

    private void RefreshInstantBonusHappiness(GlobalBoosterLevelDefinition boosterLevelDefinition, GlobalBoosterLevelDefinition nextBoosterLevelDefinition, string localizationKey)
    {
        ShowStat(LocalizationManager.GetText(localizationKey), boosterLevelDefinition.PatientHappinessInstantBoost, nextBoosterLevelDefinition == null ? 0f : nextBoosterLevelDefinition.PatientHappinessInstantBoost);
    }

    private void RefreshTimedBonusHappiness(GlobalBoosterLevelDefinition boosterLevelDefinition, GlobalBoosterLevelDefinition nextBoosterLevelDefinition, string localizationKey)
    {
        // Timed boosts are fractions shown as percentages, while the instant boosts above use the
        // plain "{0}" format.
        ShowStat(LocalizationManager.GetText(localizationKey), boosterLevelDefinition.PatientHappinessTimedBoost, nextBoosterLevelDefinition == null ? 0f : nextBoosterLevelDefinition.PatientHappinessTimedBoost, "{0:0%}");
    }

    private void RefreshTimedBonusHealth(GlobalBoosterLevelDefinition boosterLevelDefinition, GlobalBoosterLevelDefinition nextBoosterLevelDefinition, string localizationKey)
    {
        ShowStat(LocalizationManager.GetText(localizationKey), boosterLevelDefinition.PatientHealthTimedBoost, nextBoosterLevelDefinition == null ? 0f : nextBoosterLevelDefinition.PatientHealthTimedBoost, "{0:0%}");
    }

    /// <summary>
    /// Loss-blocking flags come from the booster-wide definition, not from the level, so they carry
    /// no next-level difference.
    /// </summary>
    private void RefreshBlockPatientHappinessLoss(GlobalBoosterDefinition boosterDefinition, string localizationKey)
    {
        if (boosterDefinition.BlockPatientHappinessLoss)
        {
            SetStatText(LocalizationManager.GetText(localizationKey));
        }
    }

    private void RefreshBlockStaffEnergyLoss(GlobalBoosterDefinition boosterDefinition, string localizationKey)
    {
        if (boosterDefinition.BlockStaffEnergyLoss)
        {
            SetStatText(LocalizationManager.GetText(localizationKey));
        }
    }

    /// <summary>
    /// Always adds exactly one row. A positive duration shows its time, plus a difference whenever
    /// a next level exists, even a zero difference. Otherwise the row shows the instant-action
    /// label.
    /// </summary>
    private void RefreshBoosterDuration(GlobalBoosterLevelDefinition boosterLevelDefinition, GlobalBoosterLevelDefinition nextBoosterLevelDefinition)
    {
        string amount = string.Empty;

        if (boosterLevelDefinition.TimedBoosterDuration > 0f)
        {
            amount = StringUtil.GetTimeString(boosterLevelDefinition.TimedBoosterDuration, true);

            if (nextBoosterLevelDefinition != null)
            {
                float amountDiff = nextBoosterLevelDefinition.TimedBoosterDuration - boosterLevelDefinition.TimedBoosterDuration;
                amount += UIUtil.GetColoredText(Constants.HexColorGreen, "+" + StringUtil.GetTimeString(amountDiff, true));
            }

            SetStatText(LocalizationManager.GetText("UI_GLOBAL_BOOSTERS_DURATION_TEXT"), amount);
        }
        else
        {
            SetStatText(LocalizationManager.GetText("GENERIC_INFO_INSTANT_ACTION_INFO"));
        }
    }
}
