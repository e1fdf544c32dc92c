/*
 * Fills a fixed set of effect rows under a parent object with the effects of one warehouse item
 * type. The first Refresh collects the row components and keeps them. Each later call picks one
 * routine by item category, testing the categories in a fixed order. Most routines start a shared
 * index at -1, fill one row for each positive bonus, and then hide every row after the last one
 * filled. A row becomes visible again through its own RefreshEffects, so a row hidden by an
 * earlier refresh comes back when it is reused.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using TMPro;

public class WarehouseItemEffectsPanel : MonoBehaviour 
{
    [SerializeField]
	private GameObject effectItemsParent = null;
    /// <summary>
    /// Stays null until the first Refresh, and null is the signal to collect the rows. Once set,
    /// the list is never rebuilt.
    /// </summary>
    private List<WarehouseItemEffectsUIItem> effectItems = null;

    //*****

    private void FetchUIElements()
    {
        effectItems = new List<WarehouseItemEffectsUIItem>();

        // Without includeInactive, only rows that are active at this moment are collected. Rows
        // hidden later by HideEffects stay in the list because it is never fetched again.
        effectItems.AddRange(effectItemsParent.GetComponentsInChildren<WarehouseItemEffectsUIItem>());
        // Having too few rows only logs an error. The fill routines index rows directly, and only
        // the timed-booster duration row checks the count first.
        if (effectItems.Count < 3)
        {
            Debug.LogError("Expected 3 effect items in the effect panel!");
        }
    }

    public void Refresh(WarehouseItemType itemType)
    {
        // NONE returns before the rows are collected or touched, so the panel keeps showing
        // whatever it showed before.
        if (itemType == WarehouseItemType.NONE)
            return;

        if (effectItems == null)
        {
            FetchUIElements();
        }

        // The first matching branch wins. An item that is both equippable and room-equippable
        // skips this branch and is handled as room equipment in the next one.
        if (WarehouseItemDefinition.IsItemEquippable(itemType) == true && WarehouseItemDefinition.IsItemRoomEquippable(itemType) == false)
        {
            RefreshStaffEquipment(itemType);
        }
        else if (WarehouseItemDefinition.IsItemRoomEquippable(itemType) == true)
        {
            RefreshRoomEquipment(itemType);
        }
        else if (WarehouseItemDefinition.IsItemPatientBoost(itemType) == true)
        {
            RefreshPatientBooster(itemType);
        }
        else if (GlobalBoosterDefinition.IsItemInstantBooster(itemType) == true)
        {
            RefreshGlobalInstantBooster(itemType);
        }
        else if (GlobalBoosterDefinition.IsItemTimedBooster(itemType) == true)
        {
            RefreshGlobalTimedBooster(itemType);
        }
        else if (itemType == WarehouseItemType.Misc_Blueprint)
        {
            RefreshBlueprintEffects();
        }
        else
        {
            // An item that fits no category hides every row.
            HideEffects(0);
        }
    }

    //*****

    private void RefreshRoomEquipment(WarehouseItemType itemType)
    {
        // uiIdx always holds the index of the last row written. For example, an item with only a
        // time bonus and a happiness bonus fills rows 0 and 1, and HideEffects(2) hides the rest.
        int uiIdx = -1;

        float timeBonus = WarehouseItemDefinition.GetItemRoomTimeBonus(itemType);
        if (timeBonus > 0f)
        {
            uiIdx++;
            string name = LocalizationManager.GetText("UI_ROOMSELECT_TIME_TEXT");
            // The time bonus is the only value here prefixed with "-". The other bonuses use "+".
            string value = "-" + StringUtil.GetTimeString(timeBonus);
            effectItems[uiIdx].RefreshEffects(name, value);
        }

        float incomeBonus = WarehouseItemDefinition.GetItemRoomIncomeBonus(itemType);
        if (incomeBonus > 0f)
        {
            uiIdx++;
            string name = LocalizationManager.GetText("UI_ROOMSELECT_INCOME_TEXT");
            string value = string.Format("+{0}", incomeBonus);
            effectItems[uiIdx].RefreshEffects(name, value);
        }

        float healthBonus = WarehouseItemDefinition.GetItemRoomHealthBonus(itemType);
        if (healthBonus > 0f)
        {
            uiIdx++;
            string name = LocalizationManager.GetText("UI_PATIENTHEALTH_TEXT");
            string value = string.Format("+{0}", healthBonus);
            effectItems[uiIdx].RefreshEffects(name, value);
        }

        float happinessBonus = WarehouseItemDefinition.GetItemRoomHappinessBonus(itemType);
        if (happinessBonus > 0f)
        {
            uiIdx++;
            string name = LocalizationManager.GetText("UI_PATIENTHAPPINESS_TEXT");
            string value = string.Format("+{0}", happinessBonus);
            effectItems[uiIdx].RefreshEffects(name, value);
        }

        // This step moves to the first unused row. If no bonus was positive, uiIdx goes from -1 to
        // 0 and every row is hidden.
        uiIdx++;
        HideEffects(uiIdx);
    }

    /// <summary>
    /// Fills up to three rows, for stamina, skill and charisma, in that order. The same index
    /// scheme is used as for room equipment.
    /// </summary>
    private void RefreshStaffEquipment(WarehouseItemType itemType)
    {
        float staminaBonus = WarehouseItemDefinition.GetItemStaminaBonus(itemType);
        int uiIdx = -1;
        if (staminaBonus > 0f)
        {
            uiIdx++;
            string name = LocalizationManager.GetText("STAFF_STATS_STAMINA_NAME");
            string value = string.Format("+{0}", staminaBonus);
            effectItems[uiIdx].RefreshEffects(name, value);
        }

        float skillBonus = WarehouseItemDefinition.GetItemSkillBonus(itemType);
        if (skillBonus > 0f)
        {
            uiIdx++;
            string name = LocalizationManager.GetText("STAFF_STATS_SKILL_NAME");
            string value = string.Format("+{0}", skillBonus);
            effectItems[uiIdx].RefreshEffects(name, value);
        }

        float charismaBonus = WarehouseItemDefinition.GetItemCharismaBonus(itemType);
        if (charismaBonus > 0f)
        {
            uiIdx++;
            string name = LocalizationManager.GetText("STAFF_STATS_CHARISMA_NAME");
            string value = string.Format("+{0}", charismaBonus);
            effectItems[uiIdx].RefreshEffects(name, value);
        }

        uiIdx++;
        HideEffects(uiIdx);
    }

    /// <summary>
    /// Fills up to two rows, for patient health and happiness, and hides the rest.
    /// </summary>
    private void RefreshPatientBooster(WarehouseItemType itemType)
    {
        float healthBoost = WarehouseItemDefinition.GetPatientHealthBonus(itemType);
        int uiIdx = -1;
        if (healthBoost > 0f)
        {
            uiIdx++;
            string name = LocalizationManager.GetText("UI_PATIENTHEALTH_TEXT");
            string value = string.Format("+{0}", healthBoost);
            effectItems[uiIdx].RefreshEffects(name, value);
        }

        float happinessBoost = WarehouseItemDefinition.GetPatientHappinessBonus(itemType);
        if (happinessBoost > 0f)
        {
            uiIdx++;
            string name = LocalizationManager.GetText("UI_PATIENTHAPPINESS_TEXT");
            string value = string.Format("+{0}", happinessBoost);
            effectItems[uiIdx].RefreshEffects(name, value);
        }

        uiIdx++;
        HideEffects(uiIdx);
    }

    private void RefreshGlobalTimedBooster(WarehouseItemType itemType)
    {
        int uiIdx = -1;
        // The booster level from research selects the level-dependent boost values and, for timed
        // boosters, the duration.
        int boosterLevel = ResearchCraftManager.Instance.GetBoosterLevel(itemType);
        float patientHealthBoost = GlobalBoosterDefinition.GetPatientHealthBoost(itemType, boosterLevel);
        if (patientHealthBoost > 0f)
        {
            uiIdx++;
            string name = LocalizationManager.GetText("UI_GLOBAL_BOOSTERS_PER_TREATMENT_TEXT");
            // The "0%" format multiplies by 100 and drops decimals, so 0.25 is shown as "+25%".
            string value = string.Format("+{0:0%}", patientHealthBoost);
            effectItems[uiIdx].RefreshEffects(name, value);
        }

        float patientHappinessBoost = GlobalBoosterDefinition.GetPatientHappinessBoost(itemType, boosterLevel);
        if (patientHappinessBoost > 0f)
        {
            uiIdx++;
            // The health and happiness rows share the same per-treatment label and differ only in
            // their value.
            string name = LocalizationManager.GetText("UI_GLOBAL_BOOSTERS_PER_TREATMENT_TEXT");
            string value = string.Format("+{0:0%}", patientHappinessBoost);
            effectItems[uiIdx].RefreshEffects(name, value);
        }

        bool blocksstaffenergy = GlobalBoosterDefinition.GetDoesBoosterBlockStaffEnergyLoss(itemType);
        if (blocksstaffenergy == true)
        {
            uiIdx++;
            string name = LocalizationManager.GetText("UI_GLOBAL_BOOSTERS_NO_STAFF_ENERGY_LOSS_TEXT");
            // A null value makes the row hide its value element and show only the label.
            string value = null;
            effectItems[uiIdx].RefreshEffects(name, value);
        }

        bool blockspatienthappiness = GlobalBoosterDefinition.GetDoesBoosterBlockPatientHappinessLoss(itemType);
        if (blockspatienthappiness == true)
        {
            uiIdx++;
            string name = LocalizationManager.GetText("UI_GLOBAL_BOOSTERS_NO_PATIENT_HAPPINESS_LOSS_TEXT");
            string value = null;
            effectItems[uiIdx].RefreshEffects(name, value);
        }

        // The duration row always comes after the effect rows. This branch can need up to five
        // rows, so the index is checked before it is used.
        uiIdx++; //showing time
        if (uiIdx >= effectItems.Count)
        {
            Debug.LogError("Cannot display booster duration: not enough ui elements!");
            return;
        }

        string durName = LocalizationManager.GetText("UI_GLOBAL_BOOSTERS_DURATION_TEXT");
        float dur = GlobalBoosterDefinition.GetTimedBoosterDuration(itemType, boosterLevel);
        string durValue = StringUtil.GetTimeString(dur, true);
        effectItems[uiIdx].RefreshEffects(durName, durValue);

        uiIdx++;
        HideEffects(uiIdx);
    }

    private void RefreshGlobalInstantBooster(WarehouseItemType itemType)
    {
        int uiIdx = -1;
        int boosterLevel = ResearchCraftManager.Instance.GetBoosterLevel(itemType);
        float healthBoost = GlobalBoosterDefinition.GetPatientInstantHealthBoost(itemType, boosterLevel);
        if (healthBoost > 0f)
        {
            uiIdx++;
            string name = LocalizationManager.GetText("UI_PATIENTHEALTH_TEXT");
            // The "#.#" format shows at most one decimal and no leading zero: 12 is shown as "12"
            // and 0.5 as ".5".
            string value = string.Format("+{0:#.#}", healthBoost);
            effectItems[uiIdx].RefreshEffects(name, value);
        }

        float happinessBoost = GlobalBoosterDefinition.GetPatientInstantHappinessBoost(itemType, boosterLevel);
        if (happinessBoost > 0f)
        {
            uiIdx++;
            string name = LocalizationManager.GetText("UI_PATIENTHAPPINESS_TEXT");
            string value = string.Format("+{0:#.#}", happinessBoost);
            effectItems[uiIdx].RefreshEffects(name, value);
        }

        uiIdx++; 
        HideEffects(uiIdx);
    }

    private void RefreshBlueprintEffects()
    {
        // string.Empty is not null, so both blueprint rows keep their value element visible but
        // blank.
        string valueString = string.Empty;

        string name = LocalizationManager.GetText("WAREHOUSE_DEF_MISC_BLUEPRINT_USAGE_1");
        // The blueprint case does not depend on bonuses. It always writes rows 0 and 1 and hides
        // rows from 2 on.
        effectItems[0].RefreshEffects(name, valueString);

        name = LocalizationManager.GetText("WAREHOUSE_DEF_MISC_BLUEPRINT_USAGE_2");
        effectItems[1].RefreshEffects(name, valueString);

        HideEffects(2);
    }

    private void HideEffects(int startIndex)
    {
        // Negative start indices are clamped to 0. A start index at or past the row count hides
        // nothing.
        startIndex = Mathf.Max(startIndex, 0);
        for (int i = startIndex; i < effectItems.Count; i++)
        {
            effectItems[i].gameObject.SetActive(false);
        }
    }
}
