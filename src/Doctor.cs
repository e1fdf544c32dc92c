/*
 * Drives one doctor or nurse, chosen by IsNurse, through a DoctorState machine placed on top of
 * the Staff step callbacks. AssignToRoom starts the walk to the room, ArrivedAtTreatmentRoom and
 * BeginRoomInteraction switch to treatment, and TreatedPatientAtRoom applies the energy change and
 * the happiness roll for each patient treated. ForceRest, StartedWalkingRest and
 * StartedGoingToStaffRoom move the member into a rest state, and RestComplete sends them back to
 * their room. LeaveRoomAndHospital sets Leaving, which also marks the member as fired, until the
 * entrance is reached. Each per-frame step override checks DoctorState to pick the extra work for
 * that frame.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Doctor : Staff
{
    private bool isNurse;
    public bool IsNurse {
        get
        {
            return isNurse;
        }

        // The cached title depends on the role, so it is cleared here and GetName rebuilds it with
        // the matching prefix.
        set
        {
            isNurse = value;
            titleName = null;
        }
    }

    public DoctorState CurrentDoctorState;

    /// <summary>
    /// Counts down, in UpdateDeltaTime units, to the next single point of energy gained during a
    /// walking rest.
    /// </summary>
    private float timeUntilWalkingEnergyGain;

    /// <summary>
    /// Cached result of GetName; null means it must be rebuilt.
    /// </summary>
    private string titleName;

    public override PersonType PersonType
    {
        get
        {
            return IsNurse ? PersonType.Nurse : PersonType.Doctor;
        }
    }

	public override int GetPortraitIndex()
	{
		return DoctorContainer.GetPortraitIndex(Gender, IsNurse, ModelVariation, Name);
	}

    /// <summary>
    /// A null room, or one that refuses the member, is ignored and the current state is kept. The
    /// lines after the base call read AssignedRoom, so they run only once the room has taken the member.
    /// </summary>
    public override void AssignToRoom(Room room , RoomStaffSlot preferredSlot = null)
    {
        if (room == null)
        {
            return;
        }
            
        base.AssignToRoom(room, preferredSlot);
        if (AssignedRoom != room)
        {
            return;
        }

        CurrentDestination = AssignedRoom.RoomExit;
        CurrentTargetRoom = AssignedRoom;
        CurrentDoctorState = DoctorState.GoingToAssignedRoom;
    }

    /// <summary>
    /// The member only leaves once ArrivedAtDestination sees this state at the entrance cell.
    /// </summary>
    public override void LeaveRoomAndHospital()
    {
        base.LeaveRoomAndHospital();

        CurrentDestination = Hospital.Instance.HospitalEntrance;
        CurrentDoctorState = DoctorState.Leaving;
    }

    public override void BecomeInactive()
    {
        base.BecomeInactive();

        CurrentDoctorState = DoctorState.Inactive;
    }

    /// <summary>
    /// The walking-rest tick also runs while idle, and the staff-room check also runs while
    /// interacting, so each rest keeps ticking whether or not the member is moving.
    /// </summary>
    protected override void WalkingStep()
    {
        base.WalkingStep();

        if (CurrentDoctorState == DoctorState.RestingByWalking)
        {
            WalkingRestStep();
        }
        else if (CurrentDoctorState == DoctorState.RestingInStaffRoom)
        {
            StaffRoomRestStep();
        }
    }

    protected override void IdleStep()
    {
        base.IdleStep();

        if (CurrentDoctorState == DoctorState.RestingByWalking)
        {
            WalkingRestStep();
        }
        else if(CurrentDoctorState == DoctorState.Inactive)
        {
            InactiveStep();
        }
    }

    public void InactiveStep()
    {
        if (CurrentDoctorState == DoctorState.Inactive)
        {
            WanderingUpdateStep();
        }
    }

    protected override void RoomInteractingStep()
    {
        base.RoomInteractingStep();

        if (CurrentDoctorState == DoctorState.RestingInStaffRoom)
        {
            StaffRoomRestStep();
        }
    }

    /// <summary>
    /// Wandering is turned off while time is being simulated.
    /// </summary>
    protected override bool ShouldWander()
    {
        return !GameStateManager.IsSimulatingTime && base.ShouldWander();
    }

    private void WalkingRestStep()
    {
        // The countdown drops every tick, even when there is no walking-rest timer.
        timeUntilWalkingEnergyGain -= UpdateDeltaTime;

        if (WalkingRestTimer != null)
        {
            //Action at time intervals
            if (timeUntilWalkingEnergyGain <= 0)
            {
                EnergyGained(1);

                RefreshNextEnergyLossTime();

                VFXManager.Instance.CreateWorldTextParticles(Position + new Vector3(0, 1f, 0), WorldVFXType.WorldEnergyLossUp, 1);
            }
            else if (WalkingRestTimer.HasFinished)
            {
                //Action at end state
                RestComplete();
            }
        }
        
        // Between timed gains the member keeps wandering whenever it is standing idle.
        if (CurrentPersonState == PersonState.Idle)
        {
            WanderingUpdateStep();
        }
    }



    /// <summary>
    /// Spreads the points still missing evenly over the time left on the rest timer. For example,
    /// 30 remaining time, stamina 10 and energy 4 give 30 / 6 = 5 per point. At full energy, or
    /// with no timer, a large value is used so no gain happens soon.
    /// </summary>
    private void RefreshNextEnergyLossTime()
    {
        if (CurrentEnergy == GetTotalStamina())
        {
            timeUntilWalkingEnergyGain = 10000f;
            //No energy loss if already full
        }
        else if (WalkingRestTimer != null)
        {
            float timePerEnergyGain = WalkingRestTimer.TimeRemaining / (GetTotalStamina() - CurrentEnergy);
            timeUntilWalkingEnergyGain = timePerEnergyGain;
        }
        else
        {
            timeUntilWalkingEnergyGain = 1000f;
        }
    }

    public override bool CanRest()
    {
        // Rest is refused when there is no assigned room, or while that room is treating a
        // patient.
        return base.CanRest() && AssignedRoom != null && !AssignedRoom.IsCurrentlyTreatingPatient;
    }

    public override void RestComplete(bool fullyRested = true)
    {
        // The state is set before the base call, so the member is heading back to the assigned
        // room when the base rest logic finishes.
        CurrentDoctorState = DoctorState.GoingToAssignedRoom;

        base.RestComplete(fullyRested);
    }


    
    public override void ForceRest()
    {
        // Nothing happens if the member is already resting or already at full energy.
        if (IsResting || CurrentEnergy == GetTotalStamina())
        {
            return;
        }

        // A member in treatment first has its room interaction cancelled, so the room is not left
        // mid-interaction when the rest begins.
        if(CurrentDoctorState == DoctorState.InTreatment && AssignedRoom != null)
        {
            AssignedRoom.CancelPeopleRoomInteraction();
        }
        

        base.ForceRest();
    }

    public override void StartedWalkingRest()
    {
        CurrentDoctorState = DoctorState.RestingByWalking;

        RefreshNextEnergyLossTime();

        // Resets the wandering timer so the first wander starts after the standard staff interval.
        WanderingTimer = HossimSettings.StaffMemberWanderingInterval;
    }

    public override void StartedGoingToStaffRoom()
    {
        CurrentDoctorState = DoctorState.GoingToStaffRoom;
    }

    private void StaffRoomRestStep()
    {
        //sanity check
        if (CurrentRoomSlot != null && CurrentRoomSlot.CurrentPerson != this)
        {
            CrashManager.LogException("StaffRest", "Staff resting at room has slot, but slot does not point to the this member");
            // If the slot no longer points back to this member, the error is logged and the rest
            // ends instead of going on in a slot the member does not hold.
            RestComplete();
        }
    }

    protected override void ArrivedAtTreatmentRoom()
    {
        //Make sure we arrived and didn't just get pathed to the edge of the room, e.g. the door.
        if (CurrentCell.OwningRoomId == CurrentTargetRoom.ItemId)
        {
            BeginRoomInteraction();
        }
        else if (CurrentTargetRoom.IsBeingRelocated)
        {
            CurrentDestination = null;
            CurrentDoctorState = DoctorState.GoingToAssignedRoom;
        }
        else
        {
            CurrentDestination = CurrentTargetRoom.DoctorTargetCell;
        }
    }



    public override void BeginRoomInteraction()
    {
        // The state the member arrived in decides what the interaction is: resting if they were
        // heading to the staff room, treatment otherwise.
        if (CurrentDoctorState == DoctorState.GoingToStaffRoom)
        {
            CurrentDoctorState = DoctorState.RestingInStaffRoom;
        }
        else
        {
            CurrentDoctorState = DoctorState.InTreatment;
        }
        base.BeginRoomInteraction();
    }

    



    public override void ArrivedAtDestination()
    {
        base.ArrivedAtDestination();

        // Only a Leaving member standing on the entrance cell leaves the hospital; any other
        // arrival is left to the base class.
        if (CurrentDoctorState == DoctorState.Leaving)
        {
            if (CurrentCell == Hospital.Instance.HospitalEntrance)
            {
                LeftTheHospital();
                return;
            }
        }
    }

    public void TreatedPatientAtRoom()
    {
        // The per-treatment setting is applied through EnergyGained, so the sign of the setting
        // decides which way energy moves.
        EnergyGained(HossimSettings.DoctorEnergyLossPerTreatment);
        CheckHappinessLoss();
    }

    protected override void CheckHappinessLoss()
    {
        float roll = UnityEngine.Random.value;
        float chanceToSpawn = HossimSettings.DoctorHappinessLossChance;

        // Chance grows with tiredness. With stamina 10 and energy 2 the modifier is 1 − 0.2 = 0.8;
        // base chance 0.1 and max modifier 0.25 give 0.1 + 0.8 × 0.25 = 0.3. The float cast stops
        // integer division from dropping the ratio to 0.
        var tiredModifier = 1 - (CurrentEnergy / (float)GetTotalStamina());
        chanceToSpawn += tiredModifier * HossimSettings.TiredDoctorMaxHappinessLossChanceMod;

        if (roll < chanceToSpawn)
        {
            // The happiness setting is added, so its sign decides whether a hit lowers happiness.
            Happiness += HossimSettings.DoctorHappinessLossPerTreatment;
        }

    }

    public int CharismaCheck()
    {
        return StaffManager.Instance.DoctorCharismaCheck(GetTotalCharisma());
    }

    public int SkillCheck()
    {
        return StaffManager.Instance.DoctorSkillCheck(GetTotalSkill());
    }

    public override void CurrentRoomMoved()
    {
        if (CurrentTargetRoom == null)
        {
            return;
        }

        // A treating member is snapped to the room's doctor cell, and a member resting in the
        // staff room to its patient cell; both stay in the interacting state without walking. A
        // member still on the way is re-routed to the room's new exit.
        if (CurrentDoctorState == DoctorState.InTreatment)
        {
            CurrentCell = CurrentTargetRoom.DoctorTargetCell;
            CurrentDestination = null;
            PositionModelForRoomInteraction();
            CurrentPersonState = PersonState.RoomInteracting;
        }
        else if (CurrentDoctorState == DoctorState.RestingInStaffRoom)
        {
            CurrentCell = CurrentTargetRoom.PatientTargetCell;
            CurrentDestination = null;
            PositionModelForRoomInteraction();
            CurrentPersonState = PersonState.RoomInteracting;
        }
        else if (CurrentDoctorState == DoctorState.GoingToAssignedRoom || CurrentDoctorState == DoctorState.GoingToStaffRoom)
        {
            CurrentDestination = CurrentTargetRoom.RoomExit;
        }
    }

    

    public override void CurrentRoomRemoved()
    {
        if (CurrentTargetRoom == null)
        {
            return;
        }

        // Only a room other than the assigned one is handled: the target is dropped, and a member
        // who was resting in or heading to a staff room looks for rest again.
        if (CurrentTargetRoom != AssignedRoom)
        {
            CurrentDestination = null;
            CurrentTargetRoom = null;

            if (CurrentDoctorState == DoctorState.RestingInStaffRoom || CurrentDoctorState == DoctorState.GoingToStaffRoom)
            {
                GoToRest();
            }
        } 
    }

    public override bool ShouldRemakePath()
    {
        return base.ShouldRemakePath();
    }

    public override void RemakePath()
    {
        base.RemakePath();

        // A member heading to a room keeps its destination. A member who is wandering picks a new
        // random cell, keeping the old destination if none is found. A member who is leaving is
        // sent back to the entrance.
        if (CurrentDoctorState == DoctorState.GoingToStaffRoom || CurrentDoctorState == DoctorState.GoingToAssignedRoom)
        {
            CurrentDestination = CurrentDestination;
        }
        else if (CurrentDoctorState == DoctorState.RestingByWalking || CurrentDoctorState == DoctorState.Inactive)
        {
            GridCell newRandomDest = NewRandomDestination();

            if (newRandomDest != null)
            {
                CurrentDestination = newRandomDest;
            }
        }
        else if (CurrentDoctorState == DoctorState.Leaving)
        {
            CurrentDestination = Hospital.Instance.HospitalEntrance;
        }
    }

    public override bool IsFired()
    {
        // Leaving is only entered through LeaveRoomAndHospital, so that state is treated as fired.
        return CurrentDoctorState == DoctorState.Leaving;
    }

    public override void CurrentPropMoved()
    {
    }

    public override void CurrentPropRemoved()
    {
    }

    public override string GetName()
    {
        if(titleName == null)
        {
            if (IsNurse)
            {
                titleName = string.Format(LocalizationManager.GetText("STAFF_TITLES_NURSE"), base.GetName());
            }
            else
            {
                titleName = string.Format(LocalizationManager.GetText("STAFF_TITLES_DR"), base.GetName());
            }
        }
        return titleName;
    }

    public override string GetShortName()
    {
        if(shortName == null)
        {
            // Expects Name to hold at least two space-separated words; the second one goes after
            // the role title.
            string[] parts = Name.Split(' ');

            if (IsNurse)
            {
                shortName = string.Format(LocalizationManager.GetText("STAFF_TITLES_NURSE"), parts[1]);
            }
            else
            {
                shortName = string.Format(LocalizationManager.GetText("STAFF_TITLES_DR"), parts[1]);
            }
        }

        return shortName;
    }

    public override string GetShortDescription()
    {
        string statusMessage = string.Empty;
        // Leaving has no case of its own, so it falls through to the default working text.
        switch(CurrentDoctorState)
        {
            case DoctorState.Inactive:
                statusMessage = LocalizationManager.GetText("STAFF_STATUS_NOT_ASSIGNED_TEXT");
                break;
            case DoctorState.GoingToAssignedRoom:

                if (AssignedRoom != null)
                {
                    statusMessage = string.Format(LocalizationManager.GetText("STAFF_STATUS_RETURNING_TO_TEXT"), RoomDefinition.GetRoomName(AssignedRoom.RoomType));
                }
                else
                {
                    statusMessage = LocalizationManager.GetText("STAFF_STATUS_RETURNING_ASSIGNED_TEXT");
                }
                break;
            case DoctorState.InTreatment:
                if (AssignedRoom != null)
                {
                    statusMessage = string.Format(LocalizationManager.GetText("STAFF_STATUS_WORKING_IN_TEXT"), RoomDefinition.GetRoomName(AssignedRoom.RoomType));
                }
                else
                {
                    statusMessage = LocalizationManager.GetText("STAFF_STATUS_WORKING_ASSIGNED_TEXT");
                }
            break;
            case DoctorState.RestingByWalking:
                statusMessage = LocalizationManager.GetText("STAFF_STATUS_RESTING_WALKING_TEXT");
            break;
            case DoctorState.GoingToStaffRoom:
                statusMessage = LocalizationManager.GetText("STAFF_STATUS_GOING_STAFF_TEXT");
            break;
            case DoctorState.RestingInStaffRoom:
                statusMessage = LocalizationManager.GetText("STAFF_STATUS_RESTING_STAFF_TEXT");
            break;
            default:
                statusMessage = LocalizationManager.GetText("STAFF_STATUS_WORKING_TEXT");
            break;
        }
        return statusMessage;
    }

    public enum DoctorState
    {
        Inactive,
        GoingToAssignedRoom,
        InTreatment,
        RestingByWalking,
        GoingToStaffRoom,
        RestingInStaffRoom,
        Leaving
    }
}
