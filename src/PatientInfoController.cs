/*
 * Keeps a patient detail panel in step with the person currently selected in GameController.
 * Refresh sets the patient and fills in name, illness, status and portrait. After that, each
 * FixedUpdate reads the selection again, hides the panel when it is not a patient, and refreshes
 * status, bars, comment bubble, buttons and visited rooms. Special patients get their own panel,
 * and regular ones get the send-home, booster and queue buttons, grayed out according to the
 * patient's state. The button handlers act on the stored patient and hand work to helpers, the
 * room UI and the boosters panel.
 */
using System;
using System.Collections.Generic;
using DoozyUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// The UI controller for the Patient Info Panel. Shows the current information
/// about the Patient in question: Name, illness, status, condition and allows
/// the player to send that patient home
/// </summary>
public class PatientInfoController : MonoBehaviour
{
    /// <summary>
    /// Null until Refresh runs; while it is null, FixedUpdate only hides the panel.
    /// </summary>
    protected Patient patient;

    //===================================================================
    // Unity UI Elements
    public TextMeshProUGUI PatientNameText;
    public TextMeshProUGUI PatientIllnessText;
    public Image PatientPortrait;
    public TextMeshProUGUI PatientStatusText;
    public GrayoutPanel SendHomeButtonGrayout;
    public GrayoutPanel QueueButtonGrayout;
    public GrayoutPanel GiveBoosterButtonGrayout;
    public LoaderBar HappinessBar;
    public LoaderBar HealthBar;

    public GameObject RegularPatientPanel;
    public SpecialPatientInfoController SpecialPatientPanel;

    public UIElement PatientCommentBubble;
    public TextMeshProUGUI PatientCommentText;

    public EquippableItemsListPanel BoostersPanel;
    public EquipmentSlotUIItem patientBoosterUiItem;
    /// <summary>
    /// Created once in Awake and reinitialised with the current patient each time the boosters
    /// button is clicked.
    /// </summary>
    private PatientBoosterSlot patientBoosterSlot;

    public RoomIconsList VisitedRoomsList;
    //===================================================================

    /// <summary>
    /// Creates the booster slot used by the boosters panel.
    /// </summary>
    private void Awake()
    {
        patientBoosterSlot = new PatientBoosterSlot();
    }

    private void Start()
    {

    }

    /// <summary>
    /// Update the patient status text and checks that the patient is alive
    /// otherwise it deactivates the panel.
    /// </summary>
    protected virtual void FixedUpdate()
    {
        if (patient == null) { ToggleVisibility(false); return; }

        UpdateStep();
    }

    protected virtual void UpdateStep()
    {
        // Reads the selected person again so the panel follows selection changes, and hides when
        // the selection is not a Patient.
        patient = GetCurentPatient();

        if (patient == null) { ToggleVisibility(false); return; }
        UpdatePatientStatus();
        UpdateHappinessBar();
        UpdateHealthBar();
        UpdateCommentBubble();

        UpdateControlButtons();
        UpdateVisitedRooms();

        if(SpecialPatientPanel != null)
        {
            SpecialPatientPanel.Refresh(patient);
        }
    }

    public virtual void Refresh(Patient patient)
    {
        // The field is set first because UpdatePatientStatus and UpdateControlButtons read it, not
        // the argument.
        this.patient = patient;
        RefreshBaseDisplay(patient);
        UpdateControlButtons();
    }

    protected virtual void RefreshBaseDisplay(Patient patient)
    {
        // Update name & illness
        if (PatientNameText != null)
        {
            PatientNameText.text = patient.GetName();
        }
        if (PatientIllnessText != null)
        {
            PatientIllnessText.text = patient.Illness.Name;
        }
        UpdatePatientStatus();

        // Sprite image
        if (PatientPortrait != null)
        {
            Sprite portraitSprite = PersonManager.GetPatientPortrait(patient.PatientSubClass, patient.Illness.IllnessType);
            // A null sprite keeps the previous portrait.
            if (portraitSprite != null)
            {
                PatientPortrait.sprite = portraitSprite;
            }
        }
    }

    protected void UpdatePatientStatus()
    {
        if (patient == null) { return; }

        // Update status
        if (PatientStatusText != null)
        {
            PatientStatusText.text = patient.GetRichDescription();
        }
    }

    private void UpdateControlButtons()
    {
        if (patient == null) { return; }

        // Exactly one of the special and regular panels is shown.
        bool isSpecialPatient = patient.IsIllnessSpecial;

        if (SpecialPatientPanel != null)
        {
            SpecialPatientPanel.ToggleVisibility(isSpecialPatient);
        }

        if (RegularPatientPanel != null)
        {
            RegularPatientPanel.gameObject.SetActive(!isSpecialPatient);
        }

        bool isVip = patient.PatientClass == PatientClass.Vip;
        // Default
        if (!isSpecialPatient)
        {
            // The regular buttons are updated only for non-special patients; for special ones they
            // keep their earlier state while hidden.
            UpdateSendHomeButton();
            UpdateGiveBoosterButton();
            UpdateQueueButton();
        }
    }

    protected void UpdateSendHomeButton()
    {
        // Send home is grayed out while the patient is leaving, in either CuredIdle state, or
        // cured.
        bool sendHome = !IsPatientLeavingOrCured();

        if (SendHomeButtonGrayout != null)
        {
            SendHomeButtonGrayout.ToggleGray(!sendHome);
        }
    }

    protected void UpdateQueueButton()
    {
        if (patient == null) { return; }

        // The queue button is enabled only when the patient has a target room.
        bool shouldEnable = patient.CurrentTargetRoom != null;

        if (QueueButtonGrayout != null)
        {
            QueueButtonGrayout.ToggleGray(!shouldEnable);
        }
    }

    protected void UpdateGiveBoosterButton()
    {
        bool booster = !IsPatientLeavingOrCured();

        if (GiveBoosterButtonGrayout != null)
        {
            GiveBoosterButtonGrayout.ToggleGray(!booster);
        }
    }

    protected bool IsPatientLeavingOrCured()
    {
        // Returns false when there is no patient, so those buttons stay enabled.
        return patient != null && (patient.CurrentPatientState == Patient.PatientState.Leaving
            || patient.CurrentPatientState == Patient.PatientState.CuredIdle1
            || patient.CurrentPatientState == Patient.PatientState.CuredIdle2
            || patient.IsCured());
    }

    private void UpdateHappinessBar()
    {
        if (patient == null) { return; }

        if (HappinessBar != null)
        {
            // The fill is happiness divided by its maximum, and P0 formats it as a whole
            // percentage, so 0.756 shows as about 76%.
            float fillValue = patient.Happiness/patient.MaxHappiness;
            HappinessBar.ChangeBarFill(fillValue);

            string percent = fillValue.ToString("P0");
            HappinessBar.ChangeText(percent);
        }
    }

    private void UpdateHealthBar()
    {
        if (patient == null || patient.Illness == null) { return; }

        if (HealthBar != null)
        {
            // max is a float, so the division keeps its fraction: 30 health out of 40 gives 0.75,
            // shown as 75%.
            float max = patient.MaxHealth;
            float fillValue = patient.Health / max;
            HealthBar.ChangeBarFill(fillValue);

            string percent = fillValue.ToString("P0");
            HealthBar.ChangeText(percent);
        }
    }

    private void UpdateCommentBubble()
    {
        if (patient == null || PatientCommentBubble == null) { return; }

        if (PatientCommentManager.Instance.PatientHasComment(patient))
        {
            // A comment is removed once it has been shown, so later updates don't show it again;
            // the bubble stays up until OnHide hides it.
            string comment = PatientCommentManager.Instance.GetPatientComment(patient);
            if (PatientCommentText != null)
            {
                PatientCommentText.text = comment;
            }
            UIUtil.ShowHideUiElement(PatientCommentBubble, true, false);
            PatientCommentManager.Instance.RemovePatientComment(patient);
        }
    }

    public void UpdateVisitedRooms()
    {
        if (VisitedRoomsList == null || patient == null || patient.Illness == null)
        {
            return;
        }
        // Each required room gets one state: 1 for visited, -1 for no such room placed, 0 for
        // placed but not yet visited. A visited room counts as 1 even if none is placed now. For
        // three rooms where the first is visited, the second is not built and the third is built,
        // the states are [1, -1, 0].
        List<RoomType> requiredRooms = new List<RoomType>(patient.Illness.RoomsToVisit);
        List<int> roomStates = new List<int>(requiredRooms.Count);

        for (int i = 0; i < requiredRooms.Count; i++)
        {
            if (patient.VisitedRooms.Contains(requiredRooms[i]))
            {
                roomStates.Add(1);
            }
            else if (RoomManager.GetPlacedRoomsCount(requiredRooms[i], true) == 0)
            {
                roomStates.Add(-1);
            }
            else
            {
                roomStates.Add(0);
            }
        }

        VisitedRoomsList.RefreshList(requiredRooms, roomStates);
    }

    public void BoostItemsButtonClicked()
    {
        if(patient == null) { return; }

        // The slot is set up first, then the UI item from it, then the panel from the item.
        patientBoosterSlot.Init(patient);
        patientBoosterUiItem.Init(patientBoosterSlot);

        BoostersPanel.Refresh(patientBoosterUiItem);
    }

    /// <summary>
    /// Sends the current patient home and deactivates the this panel.
    /// </summary>
    public virtual void SendPatientHomeButtonClicked()
    {
        PatientUIHelpers.SendPatientHome(patient);
    }

    /// <summary>
    /// Opens the queue of the room the current patient is heading to.
    /// </summary>
    public void QueueButtonClicked()
    {
        if (patient == null) { return; }
        Room room = patient.CurrentTargetRoom;
        if (room == null) { return; }
        // Pending money is collected before the room is opened.
        if (room.ShouldDisplayMoneyNotification())
        {
            room.CollectMoney(true);
        }

        // The room is selected and the UI state refreshed before its queue view is opened.
        GameController.Instance.DetailsTapped(room);
        UIController.Instance.UpdateUIState();
        UIController.Instance.RoomUIController.QueueController.ToggleVisibility(true);
    }

    public virtual void OnHide()
    {
        // Returns to idle only while the game is still in the person details state; any other
        // state is left as it is.
        if (GameStateManager.Instance.CurrentGameState == GameState.PersonDetails)
        {
            GameController.Instance.RevertToIdle();
            UIController.Instance.UpdateUIState();
        }
        UIUtil.ShowHideUiElement(PatientCommentBubble, false, false);
        if(BoostersPanel != null)
        {
            BoostersPanel.ToggleVisibility(false);
        }
    }

    public void ToggleVisibility(bool flag)
    {
        // Uses the UIElement on this panel's own GameObject.
        UIElement element = GetComponent<UIElement>();
        UIUtil.ShowHideUiElement(element, flag, false);
    }

    Patient GetCurentPatient()
    {
        // The as cast gives null when the selected person is not a Patient.
        return GameController.Instance.CurrentPerson as Patient;
    }
}
