using System.Collections.Generic;
using AlleTro.Analytics;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///     AmbulanceSlotUIItem class main purpose is providing an ambulance (or helicopter at a later stage of development) UI
///     element (UnityEngine.MonoBehaviour attached) state handling, data manipulation (ambulance or helicopter image,
///     timer handling and so forth) and its animation (initiation, power off, etc.)
/// </summary>
public class AmbulanceSlotUIItem : MonoBehaviour {
    /// <summary>
    ///     The sole purpose of this prefab element is showing whether ambulance or helicopter slot is purchased.
    ///     If LockedPanel.active = true, ambulance or helicopter slot is locked and on a click provides further user input
    ///     for unlocking one
    /// </summary>
    public GameObject LockedPanel; //ambulance or helicopter locked slot panel button

    /// <summary>
    ///     Contains current ambulance or helicopter slot price (if unlocked) for unlocking a next slot
    /// </summary>
    public TextMeshProUGUI AmbulanceLockedButtonLabel; // ambulance or helicopter locked slot cost label

    /// <summary>
    ///     The sole purpose of this prefab element is showing whether ambulance or helicopter slot is available
    ///     for dispatching.
    ///     If ReadyPanel.active = true, ambulance or helicopter slot is available and able to fulfill a given patient's
    ///     request
    /// </summary>
    public GameObject ReadyPanel; // ambulance or helicopter ready slot panel button

    /// <summary>
    ///     The sole purpose of this prefab element is showing whether ambulance or helicopter slot is performing a
    ///     task (returning from a mission)
    /// </summary>
    public GameObject OnAssignmentPanel; // ambulance or helicopter on assignment slot panel button

    /// <summary>
    ///     Predominantely used object for ambulance's return timer display. In accordance with AmbulanceSlot instance's
    ///     return äime, it keeps updating the player on the iimer status and how much more time there is left until it
    ///     returns
    /// </summary>
    public LoaderBar ProgressBar; //ambulance or helicopter return loader bar

    /// <summary>
    ///     A 'mini-game' mode of sorts, players are able to pay for a patient -faster; Instant button cost is calc&calc by the
    ///     remaining timer, so this text displays proper object info
    /// </summary>
    public TextMeshProUGUI InstantCostText; // ambulance or helicopter instant button cost label

    /// <summary>
    ///     SlotType denotes the indicator, whether instantiated UI element will be an ambulance or a helicopter
    /// </summary>
    protected PatientClass SlotType;

    /// <summary>
    ///     Slot denotes an ambulance or a helicopter instance
    /// </summary>
    protected AmbulanceSlot Slot;

    /// <summary>
    ///     vehicleAnimation denotes vehicle animation object that contains all logic for animating a given vehicle sprite
    ///     (ambulance or helicopter sprites available at the moment)
    /// </summary>
    [SerializeField] private VehicleAnimation vehicleAnimation;

    public Image CurrentPatientPortrait; // image containing sprite for given patient

    public GameObject InstantButtonPanel;

    [SerializeField] private RewardsPanel PatientRewardsPanel;

    public GameObject GoToButton;

    public TextMeshProUGUI StatusText; // text label indicating current ambulance/helicopter

    /// <summary>
    ///     Sets current SlotType's value
    /// </summary>
    /// <param name="SlotType">A <see cref="PatientClass"/>, indicator whether current instance will be an ambulance or a helicopter</param>
    public void SetSlotType(PatientClass SlotType) {
        this.SlotType = SlotType;
    }

    /// <summary>
    ///     Updates ambulance or helicopter slot state, timer, data and other logic
    /// </summary>
    /// <param name="slot">A <see cref="AmbulanceSlot"/>, ambulance or helicopter slot reference with current data values</param>
    /// <param name="visible">A <see cref="bool"/>, determines whether slot has constant status updates. If flag is true, slot exists</param>
    public virtual void UpdateStep(AmbulanceSlot slot, bool visible) {
        UpdateVehicleAnimation(slot);

        if (!visible)
            return;

        Slot = slot;

        if (Slot == null)
            UpdateLockedSlot();
        else if (Slot.IsAvailable)
            UpdateInactiveSlot();
        else if (Slot.IsTrackingPatient)
            UpdateTrackingSlot();
        else
            UpdateActiveSlot();
    }

    /// <summary>
    ///     Updates vehicle animation status and its sprites
    /// </summary>
    /// <param name="slot">A <see cref="AmbulanceSlot"/>, ambulance or helicopter slot reference with current data values</param>
    public void UpdateVehicleAnimation(AmbulanceSlot slot) {
        if (vehicleAnimation == null || slot == null) return;
        if (!slot.IsAvailable && !slot.IsTrackingPatient) {
            if (slot.ReturnTime.TimeRemaining <= vehicleAnimation.GetArrivingAnimationLength())
                vehicleAnimation.VehicleArriving();
            else
                vehicleAnimation.SendVehicle();
        }
        else if (slot.IsTrackingPatient) {
            vehicleAnimation.VehicleArriving();
        }
    }

    /// <summary>
    ///     Updates UI element locked slot display by setting up LockedPanel and updating AmbulanceLockedButtonLabel accordingly.
    ///     As a function name suggests, this method is fired only when Slot reference is empty, meaning given
    ///     ambulance or helicopter slot is locked
    /// </summary>
    protected virtual void UpdateLockedSlot() {
        UpdateAmbulanceStatusText("UI_AMBULANCE_STATUS_LOCKED_TEXT");
        int cost = SpecialPatientGenerator.GetGenerator(SlotType).GetAmbulanceSlotUnlockCost();
        AmbulanceLockedButtonLabel.text = StringUtil.GetPremiumCostString(cost);
        ToggleStatusPanels(true, false, false);
    }

    /// <summary>
    ///     Updates UI element inactive slot (meaning that a given ambulance or helicopter is ready for engaging new patients)
    ///     by setting up ReadyPanel.
    /// </summary>
    protected virtual void UpdateInactiveSlot() {
        UpdateAmbulanceStatusText("UI_AMBULANCE_STATUS_READY_TEXT");
        ProgressBar.ChangeBarFill(1f);
        InstantButtonPanel.gameObject.SetActive(false);
        GoToButton.gameObject.SetActive(false);
        ToggleStatusPanels(false, false, true);
    }

    /// <summary>
    ///     Updates UI element tracking slot (meaning that a given ambulance or helicopter is bound to a patient) by setting up
    ///     OnAssignmentPanel
    /// </summary>
    protected virtual void UpdateTrackingSlot() {
        UpdateAmbulanceStatusText("UI_AMBULANCE_STATUS_TRACKING_PATIENT_TEXT");
        InstantButtonPanel.gameObject.SetActive(false);
        GoToButton.gameObject.SetActive(true);
        UpdatePatientLeavingTime();
        RefreshCurrentPatientInfo();
        ToggleStatusPanels(false, true, false);
    }

    private void UpdatePatientLeavingTime() {
        if (Slot.TrackedPatient.HospitalLeaveTime == null) return;

        string status = LocalizationManager.GetText("PATIENT_UI_TIME_BEFORE_LEAVING_TEXT") + " " +
                        StringUtil.GetTimeString(Slot.TrackedPatient.HospitalLeaveTime.TimeRemaining);
        float percentage = Slot.TrackedPatient.HospitalLeaveTime.TimeRemaining / HossimSettings.TimeToCureSpecialPatients;
        ProgressBar.ChangeText(status);
        ProgressBar.ChangeBarFill(percentage);
    }

    /// <summary>
    ///     Updates UI element active slot (meaning that a given ambulance or helicopter is currently on patient pick-up mission)
    ///     by setting up OnAssignmentPanel and sets up latest available data on a sent ambulance or helicopter and its matching
    ///     patient
    /// </summary>
    protected virtual void UpdateActiveSlot() {
        
        if (Slot.IsRefuelling)
            UpdateAmbulanceStatusText("UI_AMBULANCE_REFUELING_TEXT");    
        else
            UpdateAmbulanceStatusText("UI_AMBULANCE_STATUS_ON_ASSIGNMENT_TEXT");
        
        UpdateArrivingTimer();
        UpdateInstantCost();
        InstantButtonPanel.gameObject.SetActive(true);
        GoToButton.gameObject.SetActive(false);
        PatientRewardsPanel.gameObject.SetActive(Slot.TargetContainer != null);
        RefreshCurrentPatientInfo();
        ToggleStatusPanels(false, true, false);
    }

    private void UpdateArrivingTimer() {
        float arrivingCompletion = Slot.ReturnTime.TimeRemaining / Slot.ReturnTime.Duration;
        ProgressBar.ChangeBarFill(1f - arrivingCompletion);
        string arrivingStatus = StringUtil.GetTimeString(Slot.ReturnTime.TimeRemaining);

        string arrivingMessage = Slot.IsRefuelling
            ? LocalizationManager.GetText("UI_AMBULANCE_REFUELING_TIMER_TEXT")
            : LocalizationManager.GetText("UI_AMBULANCE_ARRIVING_TIMER_TEXT");

        arrivingStatus = string.Format(arrivingMessage, arrivingStatus);
        ProgressBar.ChangeText(arrivingStatus);
        ProgressBar.gameObject.SetActive(true);
    }

    private void UpdateInstantCost() {
        int instantCost = GetInstantCost();
        InstantCostText.text = StringUtil.GetPremiumCostString(instantCost);
    }

    protected void UpdateAmbulanceStatusText(string localizationKey) {
        if (StatusText != null) StatusText.text = LocalizationManager.GetText(localizationKey);
    }

    private void ToggleStatusPanels(bool locked, bool onAssignment, bool ready) {
        if (OnAssignmentPanel != null) OnAssignmentPanel.SetActive(onAssignment);
        if (ReadyPanel != null) ReadyPanel.SetActive(ready);
        if (LockedPanel != null) LockedPanel.gameObject.SetActive(locked);
    }

    /// <summary>
    ///     Updates current patient type and rewards (free-time instant treatment, time reward, premium currency reward) panel
    ///     for a given special or vip patient
    /// </summary>
    protected virtual void RefreshCurrentPatientInfo() {
        if (Slot.CityPatientGroup != null) {
            var illnessType = Slot.CityPatientGroup.IllnessTypes[0];
            CurrentPatientPortrait.sprite = ResourcesManager.Instance.GetIllnessPortrait(illnessType);
        }


        PatientContainer targetContainer = Slot.TargetContainer;
        Patient trackedPatient = Slot.TrackedPatient;

        if (targetContainer == null && trackedPatient == null)
            return;

        Sprite newPortrait = trackedPatient == null ? targetContainer.GetPortrait() : trackedPatient.GetPortrait();
        if (CurrentPatientPortrait != null) CurrentPatientPortrait.sprite = newPortrait;

        PatientDialogBlocker assignedPatientDialog;
        if (trackedPatient != null)
            assignedPatientDialog = PatientDialogBlocker.GetRandomDialog(trackedPatient);
        else
            assignedPatientDialog = PatientDialogBlocker.GetRandomDialog(targetContainer);

        if (PatientRewardsPanel != null) PatientRewardsPanel.RefreshRewardDisplay(assignedPatientDialog.Rewards);
    }

    /// <summary>
    ///     A key method that handles 'instant arrive used -by a player' call on a slot UI Instant button click, triggering a
    ///     patient return with a player's income reduction based on instant cost value
    /// </summary>
    public void InstantButtonClicked() {
        if (Slot == null || Slot.IsAvailable) return;

        int cost = GetInstantCost();
        if (PlayerProfile.CurrentPlayer.Pay(cost, Currency.Premium)) {
            UIController.Instance.PlayerReceivedPremiumMoney(-cost);

            Patient returnedPatient = Slot.ReturnWithPatient();
            if (returnedPatient != null) {
                CameraManager.Instance.AnimateCameraOverTarget(returnedPatient.Position);
                UIController.Instance.AmbulanceUIController.ToggleVisibility(false);
                UIController.Instance.HelicopterUIController.ToggleVisibility(false);
            }
            else if (Slot.IsRefuelling) {
                Slot.FinishRefueling();
            }
            else {
                if (Slot.CityPatientGroup == null) return;
                Slot.ReturnWithGroup();
            }

            if (returnedPatient == null) return;

            string eventName = returnedPatient.PatientClass == PatientClass.Vip
                ? "D_InstantHelicopterFetch"
                : "D_InstantAmbulanceFetch";
            AnalyticsManager.SendOnlineAnalytics(eventName, AnalyticsManager.DiamondCostDictionary(cost));

            Dictionary<string, Dictionary<string, string>> purchaseParams = EventDefinitions.CreatePurchaseParams(
                "SpecialFacility",
                EventDefinitions.GetSpecialFacilitySubCategory(returnedPatient.PatientClass),
                "Patient",
                EventDefinitions.GetDiamondParams(cost));
            AnalyticsManager.SendAlleTroBalanceChangeEvent(purchaseParams);
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip, -1f, default(Vector3));
        }
    }

    /// <summary>
    ///     Performs a callback to target ambulance or helicopter's matching patient when 'GoToButtonClicked' button is clicked
    /// </summary>
    public void GoToButtonClicked() {
        if (Slot.TrackedPatient != null) {
            CameraManager.Instance.AnimateCameraOverTarget(Slot.TrackedPatient.Position);
            GameController.Instance.DetailsTapped(Slot.TrackedPatient);
            UIController.Instance.UpdateUIState();
            (SlotType == PatientClass.Vip ? UIController.Instance.HelicopterUIController : UIController.Instance.AmbulanceUIController).ToggleVisibility(false);
        }
    }

    /// <summary>
    ///     Calculates the cost of performing Instant button press (immediate patient return -with a game money penalty),
    ///     cost is calculated in three parts
    /// </summary>
    /// <returns>An <see cref="int"/>, total instant cost</returns>
    private int GetInstantCost() {
        if (Slot == null || Slot.IsAvailable) return 0;

        float sTimeCost = HossimSettings.InstantSpecialFacilityCostPerSecondShort;
        float mTimeCost = HossimSettings.InstantSpecialFacilityCostPerSecondMid;
        float lTimeCost = HossimSettings.InstantSpecialFacilityCostPerSecondLong;
        float timeRemaining = Slot.ReturnTime.TimeRemaining;

        if (timeRemaining <= HossimSettings.InstantTimerCostFreeTime) return 0;

        float cost;

        if (timeRemaining <= 720f) // 0 - 12 minutes
        {
            cost = sTimeCost * timeRemaining;
        }
        else if (timeRemaining <= 5400f) // 12 minutes - 90 minutes
        {
            cost = sTimeCost * 12 * 60;
            timeRemaining -= 720f;
            cost += mTimeCost * timeRemaining;
        }
        else // > 90 minutes
        {
            cost = sTimeCost * 12 * 60;
            timeRemaining -= 720f;
            cost += mTimeCost * 78 * 60;
            timeRemaining -= 4680f;
            cost += lTimeCost * timeRemaining;
        }

        return (int)cost;
    }
}
