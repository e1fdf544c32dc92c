/*
 * Holds at most one staff member for a room and offers an instant-time action for that person's
 * current wait: either a resting staff member's rest timer or a resupplying handyman's timer.
 * AssignStaff stores the staff member and, on first use, creates a floating timer display above
 * the room's center cell. That display then reads the IInstantTimeAction members here for
 * visibility, remaining and total time, cost and icon. ExecuteInstantAction charges premium
 * currency priced from the remaining time, then cuts the matching timer short by setting its end
 * time to now.
 */
using UnityEngine;

public class RoomStaffSlot : IInstantTimeAction
{
    public Room Room;

    /// <summary>
    /// Backing field for Staff; null means the slot is free, which CanAssignStaff requires.
    /// </summary>
    private Staff staff;
    public IInstantTimeDisplay SlotDisplay;

    public RoomStaffSlot(Room room)
    {
        Room = room;
        staff = null;
    }

    public Staff Staff
    {
        get { return staff; }
        private set { staff = value; }
    }

    public Vector3 SlotDisplayPosition
    {
        get
        {
            // Fixed offset from the room's center cell: 1.5 back on x and z and 3 up, so a center
            // at (10,0,4) gives (8.5,3,2.5).
            return Room.CenterCell.Position + new Vector3(-1.5f, 3f, -1.5f);
        }
    }

    /// <summary>
    /// Removes only the display and leaves the assigned staff alone; because SlotDisplay is nulled,
    /// a later AssignStaff builds a fresh display.
    /// </summary>
    public void DeleteSlot()
    {
        if (SlotDisplay != null)
        {
            SlotDisplay.Delete();
        }
        SlotDisplay = null;
    }

    /// <summary>
    /// Overwrites any current staff without calling CanAssignStaff itself; the display is created
    /// only when none exists and is reused afterwards.
    /// </summary>
    public void AssignStaff(Staff staff)
    {
        Staff = staff;
        if (SlotDisplay == null)
        {
            CreateSlotDisplay();
        }
    }

    public void RemoveStaff(Staff staff)
    {
        Staff = null;
    }

    /// <summary>
    /// True only for a non-null staff member whose type matches the room's required type while the
    /// slot is empty, so a nurse offered to a handyman closet is refused.
    /// </summary>
    public bool CanAssignStaff(Staff staff)
    {
        return staff != null && staff.PersonType == GetStaffMemberType() &&
            this.staff == null;
    }

    /// <summary>
    /// Handyman closet maps to Handyman, rooms RoomDefinition marks as doctor-nurse map to Nurse,
    /// everything else to Doctor; with no room it logs an error and falls back to Doctor.
    /// </summary>
    public PersonType GetStaffMemberType()
    {
        if (Room == null)
        {
            Debug.LogError("Cannot fetch staff member type from room slot not attached to room!");
            return PersonType.Doctor;
        }

        RoomType rType = Room.RoomType;
        if (rType == RoomType.HandymanCloset)
            return PersonType.Handyman;
        else if (RoomDefinition.GetIsRoomDoctorNurse(rType))
            return PersonType.Nurse;

        return PersonType.Doctor;
    }

    private void CreateSlotDisplay()
    {
        if (SlotDisplay != null)
            return;

        // In test mode a dummy display is used, so no pooled scene object is fetched.
        if (HossimSettings.IsTesting)
        {
            SlotDisplay = new InstantTimeDisplayDummy();
        }
        else
        {
            GameObject displayRoot = Room.GridItemController.GetGameObject();
            InstantTimeDisplay display = PooledResourceManager.Instance.GetTimeDisplayObject();
            // Parenting keeps local values; the world position is then set explicitly from
            // SlotDisplayPosition, and with no root object the display stays unparented.
            if (displayRoot != null)
            {
                display.transform.SetParent(displayRoot.transform, false);
            }
            SlotDisplay = display;
            display.transform.position = SlotDisplayPosition;
            // The display receives this slot as the IInstantTimeAction it reads its data from.
            SlotDisplay.Init(this);
        }
    }

    /// <summary>
    /// The cost is computed before paying, and nothing happens if Pay fails; after payment the
    /// particles, premium-money UI and sound play, then either the handyman's resupply or the
    /// resting staff's rest is cut short.
    /// </summary>
    public void ExecuteInstantAction()
    {
        if (!CanExecuteInstantAction())
            return;

        int diamondCost = GetInstantActionCost();

        if (PlayerProfile.CurrentPlayer.Pay(diamondCost, Currency.Premium))
        {
            VFXManager.Instance.CreateWorldParticles(
                Staff.Position + new Vector3(0, 1, 0),
                WorldVFXType.StarBlueBlast);

            UIController.Instance.PlayerReceivedPremiumMoney(-diamondCost);

            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
            Handyman handy = Staff as Handyman;

            if (handy != null)
            {
                InstantHandymanResupply(handy);
            }
            else if (Staff.IsResting)
            {
                InstantStaffRest();
            }

            // Analytics are sent only for a nonzero cost, so a free speed-up is not reported as a
            // purchase.
            if (diamondCost > 0)
            {
                AnalyticsManager.SendOnlineAnalytics("D_InstantStaffRest",
                    AnalyticsManager.DiamondCostDictionary(diamondCost));

                var alleTroAnalytics = AlleTro.Analytics.EventDefinitions.CreatePurchaseParams(
                    "Staff", "StaffRestInstant", staff.PersonType.ToString(), AlleTro.Analytics.EventDefinitions.GetDiamondParams(diamondCost));

                AnalyticsManager.SendAlleTroBalanceChangeEvent(alleTroAnalytics);
            }
        }
    }

    /// <summary>
    /// Only shortens the timer while the handyman is actually resupplying; an end time of now
    /// leaves no time remaining.
    /// </summary>
    private void InstantHandymanResupply(Handyman handy)
    {
        if (handy == null)
            return;

        if (handy.CurrentHandymanState == Handyman.HandymanState.Resupplying &&
            handy.HandymanTimer != null)
        {
            handy.HandymanTimer.EndTime = TimeManager.Now;
        }
    }

    /// <summary>
    /// After the rest timer is ended, the rest is completed through the slot the staff occupies. If
    /// that slot now holds someone else, the rest completes directly; otherwise the slot's
    /// FinishTreatment hands the staff to the room and clears the slot.
    /// </summary>
    private void InstantStaffRest()
    {
        if (Staff.RestTimer != null)
        {
            Staff.RestTimer.EndTime = TimeManager.Now;
        }

        if (Staff.CurrentRoomSlot != null)
        {
            if (Staff.CurrentRoomSlot.CurrentPerson != Staff)
            {
                // If current person is gone then mark rest as complete
                Staff.RestComplete(true);
            }
            else
            {
                // Else this person is done resting!
                // Trigger Room Treatment
                Staff.CurrentRoomSlot.FinishTreatment();
            }
        }
    }

    /// <summary>
    /// Resting staff always qualify; a staff member who is not resting qualifies unless it is a
    /// handyman outside the resupplying state.
    /// </summary>
    public bool CanExecuteInstantAction()
    {
        if (Staff == null)
            return false;

        if (Staff.IsResting)
            return true;

        Handyman handy = Staff as Handyman;
        return handy == null || handy.CurrentHandymanState == Handyman.HandymanState.Resupplying;
    }

    /// <summary>
    /// Needs only an assigned staff member, unlike CanExecuteInstantAction, which also checks the
    /// staff's state.
    /// </summary>
    public bool CanBeInstant()
    {
        return Staff != null;
    }

    /// <summary>
    /// Hidden while the room is relocated; shown only for resting staff or a resupplying handyman.
    /// </summary>
    public bool ShouldDisplayUI()
    {
        if (Room != null && Room.IsBeingRelocated)
            return false;

        if (Staff == null)
            return false;

        if (Staff.IsResting)
            return true;

        Handyman handy = Staff as Handyman;
        return handy != null &&
            handy.CurrentHandymanState == Handyman.HandymanState.Resupplying;
    }

    /// <summary>
    /// A handyman's timer wins whenever it exists, even while the handyman is resting; otherwise
    /// the rest timer counts only while resting, and with no running timer the result is 0.
    /// </summary>
    public float GetRemainingTime()
    {
        Handyman handy = Staff as Handyman;
        if (handy != null && handy.HandymanTimer != null)
        {
            return handy.HandymanTimer.TimeRemaining;
        }

        if (Staff != null && staff.RestTimer != null)
        {
            if (Staff.IsResting)
                return staff.RestTimer.TimeRemaining;
        }

        return 0;
    }

    /// <summary>
    /// Picks the same timer as GetRemainingTime but falls back to 1 instead of 0, keeping the total
    /// nonzero.
    /// </summary>
    public float GetTotalTime()
    {
        Handyman handy = Staff as Handyman;
        if (handy != null && handy.HandymanTimer != null)
        {
            return handy.HandymanTimer.Duration;
        }

        if (Staff != null && staff.RestTimer != null)
        {
            if (Staff.IsResting)
                return staff.RestTimer.Duration;
        }

        return 1;
    }

    /// <summary>
    /// Price depends on remaining seconds and on the staff member, both handed to StaffManager.
    /// </summary>
    public int GetInstantActionCost()
    {
        float remainingTimeSeconds = GetRemainingTime();
        return StaffManager.GetInstantTreatmentCost(remainingTimeSeconds, Staff);
    }

    public Sprite GetDisplayIcon()
    {
        return ResourcesManager.Instance.CoffeeCupSprite;
    }
}
