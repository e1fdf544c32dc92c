/*
 * Tracks one person being served in a room, together with the slot's countdown timer and floating
 * timer display, and exposes the instant-time contract that display reads. InitSlot drops any
 * previous occupant, links person and slot both ways and starts a timer for the room's total
 * treatment time. BeginTreatment marks the slot active, restarting the timer except in staff
 * rooms. Update, when called, finishes an active treatment whose timer ran out while room timers
 * are enabled; this pays out through the room and empties the slot. Instant completion goes
 * through a patient helper and is priced from the remaining time.
 */
using System;
using UnityEngine;

public class RoomTreatmentSlot : IInstantTimeAction
{
    public Room Room;
    /// <summary>
    /// Null means the slot is free, which is exactly what IsAvailable reports.
    /// </summary>
    public Person CurrentPerson;

    private TimeObject slotTimer;
    public bool IsAvailable { get { return CurrentPerson == null; } }
    /// <summary>
    /// Set by BeginTreatment and cleared by ClearSlot; an occupied slot stays inactive until
    /// BeginTreatment, so Update ignores it.
    /// </summary>
    private bool isActive;

    public IInstantTimeDisplay SlotDisplay;

    public RoomTreatmentSlot(Room room)
    {
        Room = room;
    }

    public TimeObject SlotTimer
    {
        get { return slotTimer; }
        set { slotTimer = value; }
    }

    public bool IsActive
    {
        get { return isActive; }
        set { isActive = value; }
    }

    public Vector3 SlotDisplayPosition
    {
        get
        {
            // Same lift as the other slots; cafe and staff room slots are additionally spread out
            // by their index in the room's slot list.
            Vector3 offset = new Vector3(-1.5f, 3f, -1.5f);

            if (Room.RoomType == RoomType.Cafe || Room.RoomType == RoomType.StaffRoom)
            {
                int index = Room.TreatmentSlots.IndexOf(this);

                Vector3 positionRoot;
                if (Room.RoomType == RoomType.StaffRoom)
                {
                    positionRoot = Room.GetStaffInteractionPosition(index);
                }
                else
                {
                    positionRoot = Room.Position;
                    Vector3 rootOffset = new Vector3(-0.5f, 0, -0.5f);
                    Vector3 chairSpace = new Vector3(-1.5f, 0, -1.5f);
                    // Each cafe chair steps 1.5 further along negative x and z: index 2 gives
                    // Position + (-0.5,0,-0.5) + (-3,0,-3), then the offset brings it to Position
                    // + (-5,3,-5).
                    positionRoot = positionRoot + rootOffset + (chairSpace * index);

                }
                return positionRoot + offset;
            }
            return Room.Position + offset;
        }
    }
    
    public void InitSlotTimer(DateTime endTime)
    {
        // Replaces any existing timer with one running from now to endTime.
        SlotTimer = new TimeObject(TimeManager.Now, endTime);
    }

    public void ResetSlotTimer()
    {
        DateTime endTime = TimeManager.GetFutureDateTime(Room.GetTotalTreatmentTime());
        InitSlotTimer(endTime);
    }

    public void DeleteSlot()
    {
        if (SlotDisplay != null)
        {
            SlotDisplay.Delete();
        }
        SlotDisplay = null;
    }

    /// <summary>
    /// A null person is ignored. ClearSlot runs first, so the previous occupant reference and timer
    /// are discarded. The new person's CurrentRoomSlot points back here, and the slot stays
    /// inactive until BeginTreatment.
    /// </summary>
    public virtual void InitSlot(Person person)
    {
        if (person == null)
            return;

        if (SlotDisplay == null)
        {
            CreateDisplayItem();
        }

        // empty the current slot
        ClearSlot();

        CurrentPerson = person;
        CurrentPerson.CurrentRoomSlot = this;
        
        DateTime endTime = TimeManager.GetFutureDateTime(Room.GetTotalTreatmentTime());
        InitSlotTimer(endTime);
    }

    public void BeginTreatment()
    {
        // Staff rooms keep the timer they already have instead of restarting it here.
        if (Room != null  && Room.RoomType != RoomType.StaffRoom)
        {
            DateTime endTime = TimeManager.GetFutureDateTime(Room.GetTotalTreatmentTime());
            InitSlotTimer(endTime);
        }

        IsActive = true;
        TutorialActionManager.RoomTreatmentStarted(Room);
    }

    public void Update(float timeDelta)
    {
        if (IsActive)
        {
            if (ShouldFinishTreatment())
            {
                FinishTreatment();
            }
        }
    }

    /// <summary>
    /// No-op without a running timer; timeDelta goes straight to the timer's end-time extension.
    /// </summary>
    public void IncreaseSlotTime(float timeDelta)
    {
        if (SlotTimer != null)
            SlotTimer.IncreaseEndTime(timeDelta);
    }

    /// <summary>
    /// All four conditions must hold, so while the tutorial manager has room timers disabled, a
    /// finished timer waits until they are enabled again.
    /// </summary>
    public bool ShouldFinishTreatment()
    {
        return TutorialActionManager.AreRoomTimersEnabled() &&
            IsActive && SlotTimer != null && SlotTimer.HasFinished;
    }

    public void FinishTreatment()
    {
        // Remaining time must be read before ClearSlot, which nulls both the timer and the current
        // person.
        Room.TreatPersonAtRoom(CurrentPerson, GetRemainingTime());
        ClearSlot();
    }

    /// <summary>
    /// Tells the occupant the room stopped working before emptying the slot, whereas
    /// FinishTreatment treats them instead.
    /// </summary>
    public void CancelTreatment()
    {
        if (CurrentPerson != null)
        {
            CurrentPerson.CurrentRoomStoppedWorking();
        }
        ClearSlot();
    }

    /// <summary>
    /// Only drops references; the display object stays and the person's CurrentRoomSlot is not
    /// reset here.
    /// </summary>
    public void ClearSlot()
    {
        CurrentPerson = null;
        IsActive = false;
        slotTimer = null;
    }

    protected void CreateDisplayItem()
    {
        if (SlotDisplay != null)
            return;

        if (HossimSettings.IsTesting)
        {
            SlotDisplay = new InstantTimeDisplayDummy();
        }
        else
        {
            GameObject displayRoot = Room.GridItemController.GetGameObject();
            InstantTimeDisplay display = PooledResourceManager.Instance.GetTimeDisplayObject();
            if (displayRoot != null)
            {
                display.transform.SetParent(displayRoot.transform, false);
            }

            SlotDisplay = display;
            display.transform.position = SlotDisplayPosition;
            SlotDisplay.Init(this);
        }
    }
    
    #region IInstantTimeAction

    public void ExecuteInstantAction()
    {
        if (!CanExecuteInstantAction())
            return;

        PatientUIHelpers.InstantTreatPerson(CurrentPerson);
    }

    public bool CanExecuteInstantAction()
    {
        return IsActive && CanBeInstant();
    }

    public float GetRemainingTime()
    {
        if (SlotTimer == null)
            return 0;
        return SlotTimer.TimeRemaining;
    }

    public float GetTotalTime()
    {
        if (SlotTimer != null)
            return SlotTimer.Duration;

        return 0;
    }

    /// <summary>
    /// An empty slot costs 0. Staff rooms price through StaffManager using the occupant cast to
    /// Staff (null if it is not one), and other rooms price by remaining time alone through
    /// PersonManager.
    /// </summary>
    public int GetInstantActionCost()
    {
        if (CurrentPerson == null)
            return 0;

        int result;
        if (Room.RoomType == RoomType.StaffRoom)
        {
            Staff staff = CurrentPerson as Staff;
            result = StaffManager.GetInstantTreatmentCost(GetRemainingTime(), staff);
        }
        else
        {
            result = PersonManager.GetInstantTreatmentCost(GetRemainingTime());
        }
        return result;
    }

    public bool CanBeInstant()
    {
        return Room.CanTreatmentBeInstant();
    }

    /// <summary>
    /// Shown only while a treatment is active and the room is not being relocated.
    /// </summary>
    public bool ShouldDisplayUI()
    {
        return IsActive && Room != null && !Room.IsBeingRelocated;
    }

    /// <summary>
    /// Specific room types are tested before the broader RoomDefinition categories, so they win if
    /// a type also falls into a category.
    /// </summary>
    public Sprite GetDisplayIcon()
    {
        Sprite result;
        if (Room.RoomType == RoomType.StaffRoom)
        {
            result = ResourcesManager.Instance.CoffeeCupSprite;
        }
        else if (Room.RoomType == RoomType.Toilet)
        {
            result = ResourcesManager.Instance.ToiletPaperSprite;
        }
        else if (Room.RoomType == RoomType.Reception)
        {
            result = ResourcesManager.Instance.ReceptionClipboardSprite;
        }
        else if (RoomDefinition.IsRoomPatientNeedsRelated(Room.RoomType))
        {
            result = ResourcesManager.Instance.CoffeeCupSprite;
        }
        else if (RoomDefinition.IsRoomTreatmentRoom(Room.RoomType))
        {
            result = ResourcesManager.Instance.CapsuleSprite;
        }
        else
        {
            // diagnosis
            result = ResourcesManager.Instance.MagnifyingGlassSprite;
        }

        return result;
    }

    #endregion // IInstantTimeAction
}
