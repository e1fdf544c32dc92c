/*
 * Drives the ambulance or helicopter panel for one patient class. Awake collects the child slot UI
 * items and gives each one GeneratorType, and Start fills in the locked-panel level text. The
 * generator is fetched only in HospitalLoadingFinished, so FixedUpdate does nothing until that
 * call. After it, every tick syncs the world vehicle objects and, while the generator is unlocked,
 * passes each generator slot to its UI item along with the flag that OnShow and OnHide set.
 */
using DoozyUI;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class AmbulancePanelController : MonoBehaviour {
    private List<AmbulanceSlotUIItem> ambulanceSlots;
    public UIElement BlackMask;
    public UIElement LockedPanel;
    public TextMeshProUGUI LockedPanelRequiredLevelText;
    public UIElement ContentsPanel;
    public GameObject AmbulanceSlotsParent;

    private bool isVisible;

    public GameObject[] Ambulances;
    public GameObject[] CoveredAmbulances;

    private SpecialPatientGenerator patientGenerator;
    public PatientClass GeneratorType;

    // UNITY INSPECTOR / LIFECYCLE
    private void Awake() {
        if (AmbulanceSlotsParent != null) {
            ambulanceSlots = new List<AmbulanceSlotUIItem>();
            AmbulanceSlotUIItem[] items = AmbulanceSlotsParent.GetComponentsInChildren<AmbulanceSlotUIItem>();
            ambulanceSlots.AddRange(items);
        }

        if (ambulanceSlots != null)
            for (int i = 0; i < ambulanceSlots.Count; i++)
                if (ambulanceSlots[i] != null)
                    ambulanceSlots[i].SetSlotType(GeneratorType);
    }

    private void Start() {
        UpdateBasicLabels();
    }

    private void UpdateBasicLabels() {
        UpdateLockedLevelRequiredText();
    }

    private void UpdateLockedLevelRequiredText() {
        if (LockedPanelRequiredLevelText != null) {
            string formattedText = string.Empty;
            string formatText = LocalizationManager.GetText("GENERIC_ALERT_LOCKED_REACHLEVEL");
            // Special uses the ambulance unlock level; any other class, such as Vip, falls through
            // to the helicopter unlock level.
            int leveLRequired = GeneratorType == PatientClass.Special
                ? PlayerProfile.GetUserDisplayLevel(HossimSettings.AmbulanceUnlockLevel)
                : PlayerProfile.GetUserDisplayLevel(HossimSettings.HelicopterUnlockLevel);

            formattedText = string.Format(formatText, leveLRequired);

            LockedPanelRequiredLevelText.text = formattedText;
        }
    }

    // PUBLIC API
    public void HospitalLoadingFinished() {
        patientGenerator = SpecialPatientGenerator.GetGenerator(GeneratorType);
    }

    public void FixedUpdate() {
        if (!GameLoopController.ShouldRunUpdate() || patientGenerator == null)
            return;
        // World objects are synced before the lock check, so a locked generator still shows its
        // covered vehicles.
        bool generatorLocked = patientGenerator.IsGeneratorLocked();

        UpdateAmbulanceWorldObjects();

        if (generatorLocked)
            return;

        UpdateListItems();
    }

    public void UpdateAmbulanceWorldObjects() {
        //slots
        int i = 0;
        // The index is shared by both loops. Entries below the slot count show the uncovered
        // vehicle, and the rest, up to CoveredAmbulances.Length, show the covered one. For
        // example, 2 slots and 4 objects give indices 0 and 1 uncovered and 2 and 3 covered.
        for (; i < patientGenerator.GetAmbulanceSlotsCount(); i++)
            if (i < Ambulances.Length && Ambulances[i] != null && CoveredAmbulances[i] != null) {
                Ambulances[i].gameObject.SetActive(true);
                CoveredAmbulances[i].gameObject.SetActive(false);
            }

        //locked slots
        for (; i < CoveredAmbulances.Length; i++)
            if (Ambulances[i] != null && CoveredAmbulances[i] != null) {
                Ambulances[i].gameObject.SetActive(false);
                CoveredAmbulances[i].gameObject.SetActive(true);
            }
    }

    public void UpdateListItems() {
        if (ambulanceSlots != null)
            for (int i = 0; i < ambulanceSlots.Count; i++) {
                // UI item i is bound to generator slot i. The UI item draws a null slot as locked.
                AmbulanceSlot slot = patientGenerator.GetAmbulanceSlot(i);
                ambulanceSlots[i].UpdateStep(slot, isVisible);
            }
    }

    public void UnlockNewSlotClicked() {
        int cost = patientGenerator.TryUnlockNewSlot();

        // Analytics are sent only for a positive cost; a zero or negative result sends nothing.
        if (cost > 0)
            AnalyticsManager.SendOnlineAnalytics("D_AmbulanceSlotUnlocked",
                AnalyticsManager.DiamondCostDictionary(cost));
    }

    public void GoToMapButtonClicked() {
        UIController.Instance.CityUIController.ShowCityButtonClicked();
    }

    public void ToggleVisibility(bool flag) {
        // While the VIP tutorial check returns true, opening the VIP panel is skipped entirely and
        // the main buttons are left unchanged.
        if (flag && GeneratorType == PatientClass.Vip && TutorialActionManager.CheckVIPTutorialStart())
            return;

        UIUtil.ShowHideUiElement(BlackMask, flag);

        if (flag) {
            bool generatorLocked = patientGenerator.IsGeneratorLocked();

            UIUtil.ShowHideUiElement(LockedPanel, generatorLocked);
            UIUtil.ShowHideUiElement(ContentsPanel, !generatorLocked);
        }
        else {
            UIUtil.ShowHideUiElement(LockedPanel, false);
            UIUtil.ShowHideUiElement(ContentsPanel, false);
        }

        // The main left and right buttons are hidden while the panel is open and restored when it
        // closes.
        UIController.Instance.ToggleMainLeftRightButtons(!flag);
    }

    public void OnShow() {
        // The flag is passed to each UI item's UpdateStep. While it is false, items only refresh
        // the vehicle animation.
        isVisible = true;
    }

    public void OnHide() {
        isVisible = false;
    }
}
