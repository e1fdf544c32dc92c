/*
 * Drives the patient overview window. While the window is shown, each FixedUpdate compares the
 * hospital's patient count with the count at the last rebuild and rebuilds the list when they
 * differ. Listed patients come from the instant-boost panel's current targets, or else from all
 * patients in hospital minus those with a special illness. OnShow and OnHide set the flag that
 * gates these refreshes. A booster activation plays gain animations on every list item and then
 * refreshes the panel.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class PatientOverviewUIController : MonoBehaviour
{
    [SerializeField()]
    private PatientListController patientList;
    
    [SerializeField()]
    private GlobalInstantBoostUIPanel instantBoostPanel;

    public int PatientsShown { get; private set; }

    /// <summary>
    /// Patient count at the last rebuild. Only a change in this count triggers a rebuild, so
    /// swapping patients while keeping the count the same does not.
    /// </summary>
    private int lastPatientsInHospital;

    /// <summary>
    /// Names of the UI elements that ToggleVisibility shows or hides together.
    /// </summary>
    private static string[] doozyElements = new string[]
    {
        "patient_overview_window",
        "patient_overview_window_mask"
    };

    [SerializeField()]
    private TextMeshProUGUI LockedUnlockText;

    private bool isVisible;

    private void Start()
    {
        RefreshLocalizedLabels();
    }

    public void Refresh()
    {
        instantBoostPanel.Refresh();
        RefreshLocalizedLabels();
    }

    private void FixedUpdate()
    {
        if (ShouldRefreshPatientList())
        {
            RefreshPatientList();
        }
    }

    private void RefreshLocalizedLabels()
    {
        int reqLvl = PlayerProfile.GetUserDisplayLevel(12);
        LockedUnlockText.text = string.Format(LocalizationManager.GetText("GENERIC_ALERT_LOCKED_REACHLEVEL"), reqLvl);
    }

    public void RefreshPatientList()
    {
        List<Patient> patients = instantBoostPanel.GetCurrentBoosterTargets();
        if (patients == null)
        {
            patients = new List<Patient>();
            for (int i = 0; i < PersonManager.PatientsInHospital.Count; i++)
            {
                patients.Add(PersonManager.PatientsInHospital[i]);
            }

            // Filtering runs only on this fallback copy; booster targets are shown exactly as the
            // panel returned them.
            patients.RemoveAll(patient => patient.IsIllnessSpecial);
        }

        patientList.RefreshList(patients);
        PatientsShown = patients.Count;
        // Stores the hospital count rather than the shown count. Otherwise filtered-out patients
        // would make ShouldRefreshPatientList return true on every tick.
        lastPatientsInHospital = PersonManager.PatientCount;
    }

    private bool ShouldRefreshPatientList()
    {
        if (!GameLoopController.ShouldRunUpdate())
        {
            return false;
        }

        if (!isVisible)
        {
            return false;
        }

        int patientsInHospital = PersonManager.PatientCount;
        return patientsInHospital != lastPatientsInHospital;
    }

    public void BoosterItemActivated(WarehouseItemType boosterType)
    {
        int boosterLevel = ResearchCraftManager.Instance.GetBoosterLevel(boosterType);
        // Each flag is true when the booster, at its current research level, gives a positive
        // boost. Both animations can play on the same item.
        bool increasesHealth = GlobalBoosterDefinition.GetPatientInstantHealthBoost(boosterType, boosterLevel) > 0;
        bool increasesHappiness = GlobalBoosterDefinition.GetPatientInstantHappinessBoost(boosterType, boosterLevel) > 0;
        PatientDetailedListItem[] items = patientList.GetComponentsInChildren<PatientDetailedListItem>();
        for (int i = 0; i < items.Length; i++)
        {
            if (increasesHealth)
            {
                items[i].PlayHealthGainAnim();
            }

            if (increasesHappiness)
            {
                items[i].PlayHappinessGainAnim();
            }
        }
        instantBoostPanel.Refresh();
    }

    public void CraftingUIHidden()
    {
        if (isVisible)
        {
            Refresh();
        }
    }

    public void ToggleVisibility(bool flag)
    {
        for (int i = 0; i < doozyElements.Length; i++)
        {
            UIUtil.ShowHideUiElement(doozyElements[i], flag, false);
        }
    }

    public void OnShow()
    {
        Refresh();
        // Refresh does not rebuild the patient list. That waits for the next FixedUpdate whose
        // count differs from the last rebuild, which starts at 0.
        isVisible = true;
    }

    public void OnHide()
    {
        isVisible = false;
    }
}
