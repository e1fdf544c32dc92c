/*
 * Drives the instant booster tab of the patient overview. A list picks a booster into the shared
 * global instant slot, and this panel shows that booster's health and happiness bonus. The parent
 * controller then refreshes its patient list. Opening selects the first list entry and rebinds the
 * slot; closing unequips it.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GlobalInstantBoostUIPanel : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI patientHealthEffect;
    [SerializeField]
    private TextMeshProUGUI patientHappinessEffect;

    public EquippableItemsListPanel boosterSelectionList;
    [SerializeField]
    private GlobalInstantBoosterSlotUIItem instantBoosterSlot;
    private PatientOverviewUIController parent;
    private void Start()
    {
        // The clicked item type is ignored; the handler re-reads whatever the slot now holds.
        System.Action<WarehouseItemType> action = delegate
        {
            BoosterListItemClicked();
        };
        boosterSelectionList.AddOnClickAction(action);
        parent = GetComponentInParent<PatientOverviewUIController>();
        if (parent == null)
        {
            Debug.LogError("Global instant boost panel couldn't find patient overview controller in parent object!");
        }
    }

    private void LinkToSlot()
    {
        if (instantBoosterSlot != null)
        {
            instantBoosterSlot.Init(HospitalGlobalEffects.Instance.InstantBoosterSlot);
        }
    }

    public void Refresh()
    {
        // The slot UI is rebound to HospitalGlobalEffects.Instance.InstantBoosterSlot on every
        // refresh, before the list and effects read from it.
        LinkToSlot();
        RefreshBoostersList();
        RefreshCurrentBoosterEffects();
        instantBoosterSlot.Refresh();
    }

    private void RefreshBoostersList()
    {
        if (boosterSelectionList == null)
        {
            return;
        }
        boosterSelectionList.Refresh(instantBoosterSlot);
    }
    private void RefreshCurrentBoosterEffects()
    {
        if (instantBoosterSlot == null)
        {
            return;
        }
        if (!instantBoosterSlot.HasEquipment())
        {
            return;
        }
        // Bonuses depend on the booster's research level. The #.# format prints 12.5 as "+12.5 %".
        // A zero bonus would print "+ %", but its row is hidden because only values above zero
        // show.
        int boosterLevel = ResearchCraftManager.Instance.GetBoosterLevel(instantBoosterSlot.GetCurrentEquipment());
        if (patientHealthEffect != null)
        {
            float patientInstantHealthBoost = GlobalBoosterDefinition.GetPatientInstantHealthBoost(instantBoosterSlot.GetCurrentEquipment(), boosterLevel);
            patientHealthEffect.transform.parent.gameObject.SetActive(patientInstantHealthBoost > 0f);
            patientHealthEffect.text = string.Format("+{0:#.#} %", patientInstantHealthBoost);
        }
        if (patientHappinessEffect != null)
        {
            float patientInstantHappinessBoost = GlobalBoosterDefinition.GetPatientInstantHappinessBoost(instantBoosterSlot.GetCurrentEquipment(), boosterLevel);
            patientHappinessEffect.transform.parent.gameObject.SetActive(patientInstantHappinessBoost > 0f);
            patientHappinessEffect.text = string.Format("+{0:#.#} %", patientInstantHappinessBoost);
        }
    }

    public List<Patient> GetCurrentBoosterTargets()
    {
        if (instantBoosterSlot == null || instantBoosterSlot.Slot == null)
        {
            return null;
        }
        WarehouseItemType currentEquipment = instantBoosterSlot.Slot.GetCurrentEquipment();
        if (currentEquipment == WarehouseItemType.NONE)
        {
            return null;
        }
        return HospitalGlobalEffects.Instance.GetInstantBoosterTargetedPatients(currentEquipment);
    }
    public void BoosterListItemClicked()
    {
        instantBoosterSlot.Refresh();
        RefreshCurrentBoosterEffects();
        if (parent != null)
        {
            parent.RefreshPatientList();
            // With no patients listed, the boost button is hidden even if stock remains.
            if (parent.PatientsShown == 0 && instantBoosterSlot != null)
            {
                instantBoosterSlot.ToggleBoostButton(false);
            }
        }
    }
    public void OnShow()
    {
        // Selecting index 0 before Refresh makes the slot show the first booster, and the scroll
        // view is then reset to its left end.
        boosterSelectionList.SelectListItem(0);
        Refresh();
        ScrollRect componentInChildren = boosterSelectionList.GetComponentInChildren<ScrollRect>();
        if (componentInChildren != null)
        {
            componentInChildren.horizontalNormalizedPosition = 0f;
        }
    }
    public void OnHide()
    {
        // Unequipping on close means the patient list is then refreshed with no booster in the
        // slot.
        if (instantBoosterSlot != null && instantBoosterSlot.Slot != null)
        {
            instantBoosterSlot.Slot.UnequipItem();
        }
        parent.RefreshPatientList();
    }
}
