/*
 * Drives a room's queue panel once Init has given it a room. On each physics step the game loop
 * allows, it refreshes the queue count, the current patient's portrait, timer and
 * instant-treatment cost, the queue item slots and the empty-queue label. The patient shown comes
 * from the first busy treatment slot and is cached so the instant button acts on it. OnHide drops
 * the room, which stops the per-step refresh until Init is called again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DoozyUI;
using DG.Tweening;
using TMPro;
using EnhancedUI.EnhancedScroller;

public class RoomQueueController : MonoBehaviour
{
    public UIElement RoomQueuePanel;

    public TextMeshProUGUI RoomQueueCounter;
    public TextMeshProUGUI CurrentPatientInstantCostLabel;

    /// <summary>
    /// Slots are filled in order with queued people; slots beyond the queue are given null.
    /// </summary>
    public List<PersonQueueItem> RoomQueueItems = new List<PersonQueueItem>();

    public GameObject CurrentPatientPortraitPanel;
    public Image CurrentPatientPortrait;
    public Button InstantTreatmentButton;
    public LoaderBar CurrentTreatmentTimer;

    public GameObject QueueEmptyText;

    Room room;
    Patient currentPatient;
    
    public void Init(Room room)
    {
        this.room = room;
    }


    private void FixedUpdate()
    {
        if (!GameLoopController.ShouldRunUpdate())
        {
            return;
        }

        if(room == null)
        {
            return;
        }

        RefreshQueueCounter();

        RefreshRoomQueue();

        RefreshQueueEmptyText();
    }

    private void RefreshQueueCounter()
    {
        if(RoomQueueCounter != null)
        {
            RoomQueueCounter.text = room.PersonQueue.Count.ToString();
        }
    }

    private void RefreshQueueEmptyText()
    {
        if(QueueEmptyText != null)
        {
            QueueEmptyText.SetActive((room.PersonQueue.Count <= 0));
        }
    }

    public void RefreshRoomQueue()
    {
        ClearQueueSlots();

        // Every slot was just reset to null, so a room with no treatment slots shows an empty
        // queue and no current patient.
        if (room == null || room.TreatmentSlots == null || room.TreatmentSlots.IsEmpty())
        {
            ClearCurrentPatientDisplay();
            return;
        }

        // The first slot that is not available is taken as the current treatment; later busy slots
        // are not displayed.
        RoomTreatmentSlot firstBusySlot = room.TreatmentSlots.Find(slot => slot.IsAvailable == false);

        if (firstBusySlot != null)
        {
            Person currentPerson = firstBusySlot.CurrentPerson;
            if (currentPerson != null)
            {
                // A person that is not a Patient casts to null, so the display update returns
                // early and the instant button has no patient to act on.
                currentPatient = currentPerson as Patient;
                UpdateCurrentPatientDisplay(currentPatient);
            }
            else
            {
                ClearCurrentPatientDisplay();
            }
        }
        else
        {
            ClearCurrentPatientDisplay();
        }


        // Two cursors: queueIndex walks the room's queue and queueItemsIndex walks the UI slots.
        // People already in a room slot are skipped, so queue [A in a slot, B, C] with three slots
        // gives B, C, null. Once the queue runs out, every step fills a slot with null, so the
        // loop ends.
        int queueItemsIndex = 0;
        int queueIndex = 0;
        while (queueItemsIndex < RoomQueueItems.Count)
        {
            Person personToAssign = queueIndex < room.PersonQueue.Count ? room.PersonQueue[queueIndex] : null;

            if (personToAssign == null || personToAssign.CurrentRoomSlot == null)
            {
                var currItem = RoomQueueItems[queueItemsIndex];
                if (currItem == null)
                {
                    queueItemsIndex++;
                    continue;
                }
                
                currItem.Init(personToAssign);
                queueItemsIndex++;
            }
            queueIndex++;
        }
    }

    private void ClearQueueSlots()
    {
        for (int i=0; i<RoomQueueItems.Count; i++)
        {
            var currQueueItem = RoomQueueItems[i];
            if (currQueueItem == null)
            {
                continue;
            }

            currQueueItem.Init(null);
        }
    }

    private void UpdateCurrentPatientDisplay(Patient patient)
    {
        if (patient == null)
        {
            return;
        }

        if (patient.CurrentRoomSlot == null)
        {
            return;
        }

        var remainingTime = patient.CurrentRoomSlot.GetRemainingTime();

        if (CurrentTreatmentTimer != null)
        {
            string timerStr = string.Empty;

            if (patient.CurrentRoomSlot.IsActive)
            {
                timerStr = StringUtil.GetTimeString(remainingTime);

                var treatmentTime = patient.CurrentTargetRoom.GetTotalTreatmentTime();
                CurrentTreatmentTimer.ChangeBarFill(remainingTime, treatmentTime);
            }
            else
            {
                // Before treatment starts, remainingTime is replaced with the full treatment time,
                // so the instant cost below is priced on the whole treatment while the bar shows
                // empty.
                remainingTime = patient.CurrentTargetRoom.GetTotalTreatmentTime();
                timerStr = StringUtil.GetTimeString(remainingTime, false);
                CurrentTreatmentTimer.ChangeBarFill(0);
            }
            
            CurrentTreatmentTimer.ChangeText(timerStr);
        }

        if(CurrentPatientInstantCostLabel != null)
        {
            int cost = PersonManager.GetInstantTreatmentCost(remainingTime);
            string prefixStr = StringUtil.GetPremiumCostString(cost, true, false);
            CurrentPatientInstantCostLabel.text = prefixStr + "";
        }

        if (CurrentPatientPortrait != null)
        {
            CurrentPatientPortraitPanel.gameObject.SetActive(true);

            Sprite patientSprite = PersonManager.GetPatientPortrait(patient.PatientSubClass, patient.Illness.IllnessType);
            CurrentPatientPortrait.sprite = patientSprite;
        }

        if (InstantTreatmentButton != null)
        {
            bool canBeInstant = room.CanTreatmentBeInstant();
            InstantTreatmentButton.gameObject.SetActive(canBeInstant);
        }
    }

    private void ClearCurrentPatientDisplay()
    {
        currentPatient = null;

        if (InstantTreatmentButton != null)
        {
            InstantTreatmentButton.gameObject.SetActive(false);
        }

        if (CurrentPatientPortrait != null)
        {
            CurrentPatientPortraitPanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Acts on the patient cached by the last refresh; a successful instant treatment refreshes the
    /// panel at once rather than waiting for the next step.
    /// </summary>
    public void InstantTreatmentButtonClicked()
    {
        if (currentPatient == null)
        {
            return;
        }

        var instantTreated = PatientUIHelpers.InstantTreatPerson(currentPatient);
        if (instantTreated)
        {
            RefreshRoomQueue();
        }
    }

    public void ToggleVisibility(bool flag)
    {
        UIUtil.ShowHideUiElement(RoomQueuePanel, flag);    
    }

    public void OnShow()
    {
        RefreshRoomQueue();
        UIController.Instance.ToggleMainLeftRightButtons(false);
    }

    public void OnHide()
    {
        // With the room cleared, FixedUpdate returns early from then on.
        room = null;
        currentPatient = null;
    }
}
