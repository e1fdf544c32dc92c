/*
 * Runs a handyman through a state machine kept in CurrentHandymanState, which sits on top of the
 * base person states. Being assigned to a closet fills the handyman's supplies and starts
 * wandering. Wandering picks filthy cells or bins in the closet's range, cleaning and emptying
 * bins use up supplies, and running out sends the handyman back to the closet to resupply. One
 * shared HandymanTimer times whichever of resupplying, fixing or cell cleaning is running, and the
 * step overrides check it to finish that task and go back to wandering. Room and prop callbacks
 * redirect or cancel the current target when closets, rooms or bins move or disappear.
 */
using System.Collections.Generic;
using UnityEngine;

public class Handyman : Staff
{
    #region // Fields and Properties
    // logical states
    public HandymanState CurrentHandymanState;
    private float supplies;
    public float Supplies 
    { 
        get 
        { 
            return supplies; 
        } 
        set 
        { 
            // Clamped to 0..GetMaxSupplies(), so subtracting more than is left stops at 0. For
            // example, 1 minus 2 gives 0.
            supplies = Mathf.Clamp(value, 0, GetMaxSupplies());
        }
    }
    /// <summary>
    /// One timer shared by resupplying, fixing and cell cleaning. Each Begin method replaces it
    /// with a new TimeObject, so only one of these tasks can be timed at a time.
    /// </summary>
    public TimeObject HandymanTimer;

    public override PersonType PersonType 
    { 
        get
        {
            return PersonType.Handyman;
        }
    }

    #endregion

    public int GetMaxSupplies()
    {
        // The cap comes from the handyman's total stamina. It bounds the Supplies setter, full
        // resupplies and the force-back-to-work penalty.
        return StaffManager.Instance.GetMaxSupplies(GetTotalStamina());
    }

    // convenience property so we don't have to cast AssignedRoom
    // to a Handyman Closet everywhere
    private HandymanCloset assignedCloset { get { return AssignedRoom as HandymanCloset; } }


    #region // PersonContainer, Portrait, Description
    public override int GetPortraitIndex()
    {
        // Uses the same static mapping as the save container, so the portrait shown in play
        // matches the saved one.
        return HandymanContainer.GetPortraitIndex(Gender, ModelVariation, Name);
    }


    public override string GetShortDescription()
    {
        string statusString = string.Empty;
        
        // Each logical state maps to a localized status line. States with no case of their own,
        // such as Leaving, fall through to the generic working text.
        switch (CurrentHandymanState)
        {
            case HandymanState.Inactive:
                // Only the unassigned status is coloured red, which marks a handyman with no
                // closet.
                statusString = UIUtil.GetColoredText(Constants.HexColorRed, LocalizationManager.GetText("STAFF_STATUS_HANDY_NOTASSIGNED_TEXT"));
                break;

            case HandymanState.Resupplying:
                statusString = LocalizationManager.GetText("STAFF_STATUS_HANDY_RESUPPLYING_TEXT");
                break;

            case HandymanState.Wandering:
                // While wandering, a bin target means the handyman is on the way to empty it.
                // Otherwise the handyman is roaming to clean floors.
                if (CurrentTargetProp != null && CurrentTargetProp.IsBin)
                {
                    statusString = LocalizationManager.GetText("STAFF_STATUS_HANDY_EMPTYTRASH_TEXT");
                }
                else
                {
                    statusString = LocalizationManager.GetText("STAFF_STATUS_HANDY_WANDERCLEAN_TEXT");
                }
                break;

            case HandymanState.ReturningToCloset:
                statusString = LocalizationManager.GetText("STAFF_STATUS_HANDY_RETURNINGRESUP_TEXT");
                break;

            case HandymanState.WalkingToFix:
                if (CurrentTargetRoom != null)
                {
                    // The room-name form is used only when a target room is known. Otherwise a
                    // text without a room name is shown.
                    statusString = string.Format(LocalizationManager.GetText("STAFF_STATUS_HANDY_GOINGTOFIX_TEXT"), 
                        RoomDefinition.GetRoomName(CurrentTargetRoom.RoomType));
                }
                else
                {
                    statusString = LocalizationManager.GetText("STAFF_STATUS_HANDY_GOINGFIXROOM_TEXT");
                }
                break;

            case HandymanState.Fixing:
                if (CurrentTargetRoom != null)
                {
                    statusString = string.Format(LocalizationManager.GetText("STAFF_STATUS_HANDY_FIXING_TEXT"), 
                        RoomDefinition.GetRoomName(CurrentTargetRoom.RoomType));
                }
                else
                {
                    statusString = LocalizationManager.GetText("STAFF_STATUS_HANDY_FIXINGROOM_TEXT");
                }
                break;

            case HandymanState.RestingByWalking:
                statusString = LocalizationManager.GetText("STAFF_STATUS_RESTING_WALKING_TEXT");
                break;
                
            case HandymanState.GoingToStaffRoom:
                statusString = LocalizationManager.GetText("STAFF_STATUS_GOING_STAFF_TEXT");
                break;

            case HandymanState.RestingInStaffRoom:
                statusString = LocalizationManager.GetText("STAFF_STATUS_RESTING_STAFF_TEXT");
                break;

            case HandymanState.CleaningCell:
                statusString = LocalizationManager.GetText("STAFF_STATUS_HANDY_CLEANINGFLOORS_TEXT");
                break;

            default:
                statusString = LocalizationManager.GetText("STAFF_STATUS_WORKING_TEXT");
                break;
        }

        return statusString;
    }
    #endregion

    #region // Movement + Positioning

    protected override void WalkingStep()
    {
        base.WalkingStep();

        // A walking rest ends here once its timer runs out. RestComplete then switches the state
        // to ReturningToCloset.
        if (CurrentHandymanState == HandymanState.RestingByWalking && WalkingRestTimer != null && WalkingRestTimer.HasFinished)
        {
            RestComplete();
        }
    }

    public override bool ShouldMove()
    {
        // Only wandering uses the tighter thresholds. Every other state keeps the base movement
        // rule.
        if (CurrentHandymanState != HandymanState.Wandering)
        {
            return base.ShouldMove();
        }

        // handymen are smaller than patients, and so should put their models
        // into the center of cells when cleaning floors or emptying bins 
        // instead of walking to the far right of the cell like doctors and patients
        if (CurrentPath == null || CurrentPath.Count == 0)
        {
            return false;
        }

        // this mirrors the check from the base method
        // but uses a smaller threshold for the distance
        GridCell nextCell = CurrentPath.Peek();
        float shouldMoveDistance = GetShouldMoveDistance(nextCell);
        // Walking to a bin needs an almost exact arrival (under 0.02), while wandering to clean
        // floors accepts anything under 0.5 of the cell.
        if (this.CurrentTargetProp != null)
        {
            return shouldMoveDistance < 0.02f;
        }
        else
        {
            return shouldMoveDistance < 0.5f;
        }
    }
    #endregion

    #region // State logic
    protected override void IdleStep()
    {
        base.IdleStep();

        // Cleaning ends on the idle step after the timer runs out. FinishCleaningCell spends a
        // supply and then either starts wandering or heads back to the closet.
        if (CurrentHandymanState == HandymanState.CleaningCell && HandymanTimer.HasFinished)
        {
            FinishCleaningCell(CurrentCell);
        }

        // This check runs after the cleaning check, so a handyman who has just finished a cell and
        // switched to Wandering gets a wandering update in the same step.
        if (CurrentHandymanState == HandymanState.Inactive || CurrentHandymanState == HandymanState.Wandering)
        {
            if (CurrentHandymanState == HandymanState.Wandering && !GameStateManager.IsSimulatingTime)
            {
                // always set wandering time to 0 so that
                // handyman always wants to move to wandering cells after they
                // are done cleaning a cell, instead of waiting for the timer run out
                WanderingTimer = 0;
            }
            
            WanderingUpdateStep();
        }
    }

    public override void BecomeInactive()
    {
        base.BecomeInactive();
        // Set after the base call so that the handyman-level state ends as Inactive whatever the
        // base does.
        CurrentHandymanState = HandymanState.Inactive;
    }

    #endregion
    #region // Room Begin Interaction Logic
    protected override void ArrivedAtTreatmentRoom()
    {
        if (CurrentTargetRoom == null)
        {
            return;
        }

        // Once the handyman stands on a cell owned by the target room, the interaction starts.
        // Otherwise the handyman is only at the exit, and the branches below send them on to the
        // inner cell.
        if (CurrentCell.OwningRoomId == CurrentTargetRoom.ItemId)
        {
            BeginRoomInteraction();
        }
        else if (CurrentTargetRoom == AssignedRoom)
        {
            // don't keep walking to the closet when being relocated
            // since the model isn't destroyed
            if (!CurrentTargetRoom.IsBeingRelocated)
            {
                // ReturnToCloset and GoToFixRoom first aim at RoomExit. This second leg moves the
                // handyman on to the entrance, where the next arrival starts the interaction.
                CurrentDestination = CurrentTargetRoom.RoomEntrance;
            }
        }
        else if (CurrentHandymanState == HandymanState.WalkingToFix)
        {
            CurrentDestination = CurrentTargetRoom.RoomEntrance;
        }
        else if (CurrentHandymanState == HandymanState.GoingToStaffRoom)
        {
            // Staff rooms send the handyman to the doctor target cell instead of the entrance.
            CurrentDestination = CurrentTargetRoom.DoctorTargetCell;
        }
    }

    public override void BeginRoomInteraction()
    {
        // Chooses the interaction from the logical state. A handyman who reaches the closet while
        // wandering also starts resupplying.
        if (CurrentHandymanState == HandymanState.GoingToStaffRoom)
        {
            base.BeginRoomInteraction();
        }
        else if (CurrentHandymanState == HandymanState.WalkingToFix)
        {
            BeginFixingRoom(CurrentTargetRoom);
        }
        else if (CurrentHandymanState == HandymanState.ReturningToCloset || CurrentHandymanState == HandymanState.Wandering)
        {
            BeginResupply();
        }

        // Set in every case, including when the state matched none of the branches.
        CurrentPersonState = PersonState.RoomInteracting;
    }

    protected override void RoomInteractingStep()
    {
        base.RoomInteractingStep();

        // Both timed tasks finish the same way: apply the result, finish the room interaction,
        // then go back to wandering.
        if (CurrentHandymanState == HandymanState.Resupplying)
        {
            if (HandymanTimer.HasFinished)
            {
                ResupplyAtCloset();

                // This must run before BeginWandering. FinishRoomInteraction clears the room's
                // FixingHandyman only while the state is still Fixing, so switching to Wandering
                // first would leave the room pointing at this handyman.
                FinishRoomInteraction();

                BeginWandering();
            }
        }
        else if (CurrentHandymanState == HandymanState.Fixing)
        {
            if (HandymanTimer.HasFinished)
            {
                FixRoom(CurrentTargetRoom);

                FinishRoomInteraction();

                BeginWandering();
            }
        }
    }

    public override void FinishRoomInteraction()
    {
        if (CurrentTargetRoom == null)
        {
            return;
        }

        // Only fixing states hold the room's FixingHandyman slot, so only they release it.
        if (CurrentHandymanState == HandymanState.Fixing || CurrentHandymanState == HandymanState.WalkingToFix)
        {
            CurrentTargetRoom.FixingHandyman = null;
        }

        base.FinishRoomInteraction();
    }
    #endregion
    #region // Room Interactions
    protected override void CheckHappinessLoss()
    {
        // Loses exactly one happiness point per check, with no other factor.
        Happiness--;
    }

    public void BeginResupply()
    {
        CurrentHandymanState = HandymanState.Resupplying;

        float time = StaffManager.Instance.GetResupplyTime();
        // The resupply length comes from StaffManager, and HasFinished is later checked against
        // this timer in RoomInteractingStep.
        HandymanTimer = new TimeObject(TimeManager.Now, TimeManager.GetFutureDateTime(time));

        // Resupplying counts as resting. CanForceBackToWork relies on this flag, and
        // ResupplyAtCloset clears it again.
        IsResting = true;
    }

    /// <summary>
    /// A full resupply sets supplies to the cap. A partial one, used by ForceBackToWork, adds the
    /// part of the cap that matches the share of resupply time already passed.
    /// </summary>
    public void ResupplyAtCloset(bool fullResupply = true)
    {
        if (fullResupply)
        {
            Supplies = GetMaxSupplies();
        }
        else
        {
            float percentDone = 1.0f;
            if (HandymanTimer.Duration > 0f)
            {
                // Example: a 10 s timer with 4 s left gives 1 - 0.4 = 0.6. With a cap of 5 and 1
                // supply left, 1 + 3 = 4 supplies. A zero-length timer counts as fully done.
                percentDone = 1.0f - (HandymanTimer.TimeRemaining / HandymanTimer.Duration);
            }

            float maxSupplies = GetMaxSupplies();
            float newSupplies = this.Supplies + percentDone * maxSupplies;
            // The sum is cut to a whole number, and the setter then clamps it to the cap.
            Supplies = (int)newSupplies;
        }
        IsResting = false;
    }

    public void ReturnToCloset()
    {
        // With no assigned room nothing changes, so the state and destination stay as they were.
        if (AssignedRoom != null)
        {
            CurrentHandymanState = HandymanState.ReturningToCloset;
            // Aims at the exit first. ArrivedAtTreatmentRoom then moves the handyman on to the
            // entrance.
            CurrentDestination = AssignedRoom.RoomExit;
            CurrentTargetRoom = AssignedRoom;
        }
    }

    public override void InteractedWithProp(Prop prop)
    {
        if (prop == null)
        {
            return;
        }

        base.InteractedWithProp(prop);

        // emptying bins uses up supplies
        if (CurrentTargetProp.IsBin)
        {
            // Emptying a bin costs two supplies, while a floor cell costs one. DecreaseSupplies
            // then decides between wandering and resupplying.
            DecreaseSupplies(2);
        }
    }
    #endregion

    #region // Fixing Rooms Behaviour
    public void BeginFixingRoom(Room room)
    {
        if (room == null)
        {
            return;
        }

        CurrentHandymanState = HandymanState.Fixing;

        // calculate fixing time
        float brokenMachinePenalty = 0;
        // The penalty is always 0 here, so the fixing time depends on total skill alone.
        float fixingTime = StaffManager.Instance.GetFixingTime(GetTotalSkill(), brokenMachinePenalty);

        HandymanTimer = new TimeObject(TimeManager.Now, TimeManager.GetFutureDateTime(fixingTime));
    }

    public void FixRoom(Room room)
    {
        if (room != null)
        {
            room.RoomFixed();
        }
    }

    public override void CellWalkedOver(GridCell cell)
    {
        // Floors are only cleaned on the way while wandering or already cleaning. A handyman
        // walking to fix a room, resting or leaving ignores filth.
        if (CurrentHandymanState != HandymanState.Wandering && CurrentHandymanState != HandymanState.CleaningCell)
        {
            return;
        }

        // do not clean floors when interacting with bins
        if (CurrentTargetProp != null)
        {
            return;
        }

        if (ShouldCleanCell(cell))
        {
            // Starting to clean clears the destination, so the handyman stops on this cell until
            // IdleStep sees the timer finish.
            BeginCleaningCell(cell);
        }
    }

    public override void ArrivedAtDestination()
    {
        base.ArrivedAtDestination();

        // A handyman with no assigned room leaves only when this arrival is at the hospital
        // entrance. No other state handling happens.
        if (AssignedRoom == null)
        {
            // walking out of the hospital for fire drill, for example
            if (this.CurrentCell == Hospital.Instance.HospitalEntrance)
            {
                LeftTheHospital();
            }

            return;
        }

        if (CurrentHandymanState == HandymanState.RestingByWalking)
        {
            // A walking rest has no fixed goal, so each arrival picks the next random cell until
            // WalkingStep ends the rest.
            this.CurrentDestination = NewRandomDestination();
        }

        else if (CurrentHandymanState == HandymanState.Leaving)
        {
            LeftTheHospital();
        }
    }

    public override void AssignToRoom(Room room, RoomStaffSlot preferredSlot = null)
    {
        // Any room other than a handyman closet is ignored without a message, and the handyman
        // keeps the earlier assignment.
        if (room != null && room.RoomType == RoomType.HandymanCloset)
        {
            // this will automatically update this handyman's supplies and available region
            base.AssignToRoom(room, preferredSlot);

            // place model in the closet and start wandering cycle
            ResupplyAtCloset();
            // The handyman starts work with full supplies and a wandering state right after being
            // assigned.
            BeginWandering();
        }
    }

    public override void LeaveRoomAndHospital()
    {
        base.LeaveRoomAndHospital();

        // Any bin interaction is ended before the state changes to Leaving.
        FinishPropInteraction();

        CurrentTargetRoom = null;
        // Leaving is the state IsFired reports, and arriving at the destination in this state
        // calls LeftTheHospital.
        CurrentHandymanState = HandymanState.Leaving;

        CurrentDestination = Hospital.Instance.HospitalEntrance;
    }

    public void GoToFixRoom(Room room)
    {
        if (room == null)
        {
            return;
        }

        this.CurrentTargetRoom = room;
        // Walks to the exit first. The arrival logic then moves the handyman on to the entrance,
        // and reaching the room's own cells starts the fix.
        this.CurrentDestination = room.RoomExit;
        this.CurrentHandymanState = HandymanState.WalkingToFix;
    }

    public void BeginCleaningCell(GridCell cell)
    {
        if (cell == null)
        {
            // A null cell only gets a zero-length timer, and the state is not changed.
            HandymanTimer = new TimeObject(TimeManager.Now, TimeManager.Now);
            return;
        }

        // Cleaning time grows with the cell's filth and is shortened by skill, both through
        // StaffManager.
        float cleaningTime = StaffManager.Instance.GetCleaningTime(GetTotalSkill(), cell.Filth);
        HandymanTimer = new TimeObject(TimeManager.Now, TimeManager.GetFutureDateTime(cleaningTime));

        CurrentHandymanState = HandymanState.CleaningCell;

        this.CurrentDestination = null;
    }

    public void FinishCleaningCell(GridCell cell)
    {
        if (cell == null)
        {
            return;
        }

        // Reports the walk-over as a handyman's before spending one supply for the cell.
        cell.WalkedOver(PersonType.Handyman);

        DecreaseSupplies(1);
    }

    public void DecreaseSupplies(int amount)
    {
        Supplies -= amount;
        // Because the setter clamps at 0, this is true exactly when the supply count reached zero,
        // for example 1 minus 2 giving 0.
        if (Supplies <= 0)
        {
            // low on supplies! got to restock
            ReturnToCloset();
        }

        // always be moving
        else
        {
            BeginWandering();
        }
    }

    public bool ShouldCleanCell(GridCell cell)
    {
        return cell != null && (cell.Filth >= HossimSettings.MediumCellFilth);
    }

    #endregion

    #region // Wandering Behaviour
    private void BeginWandering()
    {
        this.CurrentPersonState = PersonState.Idle;
        CurrentHandymanState = HandymanState.Wandering;

        // Outside simulation the interval is 0, so the next wandering update picks a new target at
        // once.
        WanderingTimer = GetWanderingInterval();
    }

    protected override bool ShouldWander()
    {
        // A handyman heading to a bin does not pick a new wandering target until that bin
        // interaction ends.
        return CurrentTargetProp == null && base.ShouldWander();
    }

    public override void WanderToNewCell()
    {
        Prop filthyBin = FindBinToClean();

        if (filthyBin != null)
        {
            // The handyman walks to the bin only when FilthManager reports the bin as being
            // cleaned. Otherwise normal wandering continues.
            if (FilthManager.BinIsBeingCleaned(filthyBin))
            {
                GoToProp(filthyBin);
            }
            else
            {
                base.WanderToNewCell();
            }
        }
        else
        {
            base.WanderToNewCell();
        }
    }

    // handymen first check if there is a filthy bin in their block
    private Prop FindBinToClean()
    {
        int region = this.GetHandyBlockRegion();
        var bin = FilthManager.GetFilthiestBinInRegion(region);
        // Only the filthiest bin in the region is considered, and it is dropped if it cannot be
        // emptied right now.
        if (bin != null && bin.CanBeEmptied())
        {
            return bin;
        }

        return null;
    }

    private int GetHandyBlockRegion()
    {
        if (AssignedRoom != null)
        {
            return AssignedRoom.CenterCell.BlockRegion;
        }

        // Without an assigned room, -1 is passed to the filth lookups in place of a region.
        return -1;
    }

    public override GridCell NewRandomDestination()
    {
        // handymen get a random cell in their wandering cells
        if (assignedCloset == null || CurrentHandymanState == HandymanState.Inactive)
        {
            // Inactive handymen, or those without a closet, wander with the base rules.
            return base.NewRandomDestination();
        }

        // a: check whether a filthy place is reachable from current position
        // if yes, return that cell (to go and clean the cell)
        GridCell furthestTravel = GetNearbyFilthyCell();

        // Always returns null during time simulation, so step a is skipped then.
        if (furthestTravel != null) { return furthestTravel; }

        // b: check whether there is an iterable unclaimed cell that is really filthy within range
        // if yes, return that cell (for closest range)
        for (int i = 0; i < assignedCloset.CellsInRange.Count; ++i)
        {
            // Takes the first matching cell in list order, not the nearest one.
            if (IsCellReallyFilthyAndUnclaimed(assignedCloset.CellsInRange[i]))
            {
                return assignedCloset.CellsInRange[i];
            }
        }

        if (GameStateManager.IsSimulatingTime)
        {
            // During simulation the handyman stays on the current cell instead of picking a random
            // wandering cell.
            return this.CurrentCell;
        }

        // c: otherwise return a random wandering cell after checking for filthy bins in the region
        List<GridCell> wanderingCells = assignedCloset.GetWanderingCells();
        if (wanderingCells == null || wanderingCells.IsEmpty())
        {
            return null;
        }

        List<GridCell> farEnoughWanderingCells = new List<GridCell>(wanderingCells.Count / 2);
        for (int i = 0; i < wanderingCells.Count; ++i)
        {
            if (wanderingCells[i] != null)
            {
                var distanceToCell = wanderingCells[i].GridDistance(this.CurrentCell);

                // cell shouldn't be less than 2 step away
                if (distanceToCell > 2 && distanceToCell < HossimSettings.HandymanWanderingRange)
                {
                    farEnoughWanderingCells.Add(wanderingCells[i]);
                }
            }
        }

        if (farEnoughWanderingCells.Count == 0)
        {
            // If no cell is at a suitable distance, the handyman returns to the closet exit.
            return assignedCloset.RoomExit;
        }

        return farEnoughWanderingCells.Choose();
    }

    private GridCell GetNearbyFilthyCell()
    {
        // we don't want handymen sim to cause stack overflow 
        if (GameStateManager.IsSimulatingTime)
        {
            return null;
        }

        int range = HossimSettings.HandymanWanderingRange;

        // The search is limited to cells reachable within the wandering range from here. The
        // handyman's own cell is then removed so the result is never the cell already standing on.
        var reachableCells = AStarPathfinder.ReachableNeighbourhood(this.CurrentCell, range);
        reachableCells.Remove(this.CurrentCell);

        if (reachableCells == null || reachableCells.IsEmpty())
        {
            return null;
        }

        // find a valid filthy non-roomowned cell
        for (int i = 0; i < reachableCells.Count; ++i)
        {
            var reachableCell = reachableCells[i];
            // A cell also has to lie in the closet's range, so reachable filth outside the
            // handyman's area is skipped. The first match in list order wins.
            if (reachableCell != null && IsCellReallyFilthyAndUnclaimed(reachableCell) && assignedCloset != null && assignedCloset.CellsInRange.Contains(reachableCell))
            {
                return reachableCell;
            }
        }

        return null;
    }

    private bool IsCellReallyFilthyAndUnclaimed(GridCell cell)
    {
        if (cell == null)
        {
            return false;
        }

        if (!cell.IsReallyFilthy)
        {
            return false;
        }
        
        // even if the cell is filthy, we don't want to clean it if it's not reachable or not walkable yet
        if (!cell.IsCurrentlyReachable || cell.IsRoomOwned || !cell.IsOpen || !AStarPathfinder.IsCellWalkable(cell))
        {
            return false;
        }

        // we don't care about claimed cells during the simulation
        if (GameStateManager.IsSimulatingTime)
        {
            return true;
        }

        var handymanStaff = StaffManager.Instance.GetActiveStaffMembersOfType(PersonType.Handyman);
        // Every active handyman is checked, this one included. A cell is claimed when someone is
        // cleaning on it or wandering toward it.
        for (int i = 0; i < handymanStaff.Count; ++i)
        {
            var staff = handymanStaff[i];
            Handyman handyman = staff as Handyman;

            // an unclaimed cell is either
            // 1- a cell that is not targetted as a Wandering destination by another handyman
            // 2- a cell that another handyman is cleaning right now (since in a dirty area's middle, they would wander to an arbitrary cell otherwise)
            if ((handyman.CurrentCell == cell && handyman.CurrentHandymanState == HandymanState.CleaningCell) ||
                (handyman.CurrentDestination == cell && handyman.CurrentHandymanState == HandymanState.Wandering))
            {
                return false;
            }
        }

        return true;
    }

    protected override float GetWanderingInterval()
    {
        if (CurrentHandymanState == HandymanState.Inactive)
        {
            return base.GetWanderingInterval();
        }

        if (GameStateManager.IsSimulatingTime)
        {
            float interval = base.GetWanderingInterval();
            return interval * HossimSettings.HandymanTimeSimulationWanderingMod;
        }

        // An active handyman outside simulation gets no delay, so IdleStep moves on to the next
        // target right away.
        return 0f;
    }

    #endregion

    #region // Resting Behaviour
    public override bool CanGetTired()
    {
        return HossimSettings.HandymenGetTired;
    }

    public override bool CanRest()
    {
        // Rest is allowed only between jobs: wandering, returning to the closet or resupplying. It
        // is not allowed while fixing, cleaning or walking to a fix.
        return base.CanRest() &&
            (CurrentHandymanState == HandymanState.Wandering ||
                    CurrentHandymanState == HandymanState.ReturningToCloset ||
                    CurrentHandymanState == HandymanState.Resupplying);
    }

    public override void RestComplete(bool fullyRested = true)
    {
        // The state is set before the base call, so the base rest logic already sees
        // ReturningToCloset.
        CurrentHandymanState = HandymanState.ReturningToCloset;
        base.RestComplete(fullyRested);
    }

    public override void StartedWalkingRest()
    {
        CurrentHandymanState = HandymanState.RestingByWalking;
    }

    public override void StartedGoingToStaffRoom()
    {
        CurrentHandymanState = HandymanState.GoingToStaffRoom;
    }

    public override void ForceRest()
    {
        // A handyman who is already resting, which includes resupplying, is left alone.
        if (IsResting) return;

        FinishRoomInteraction();

        FinishPropInteraction();

        if (!CanGetTired())
        {
            // Handymen who cannot get tired are sent to the closet instead, and there they
            // resupply.
            ReturnToCloset();
        }
        else
        {
            base.ForceRest();
        }
    }

    public override void ForceBackToWork()
    {
        if (!CanForceBackToWork()) { return; }

        // A partial resupply, proportional to the time already spent, runs before the penalty. The
        // penalty is therefore based on the supplies after this top-up.
        ResupplyAtCloset(false);

        FinishRoomInteraction();

        BeginWandering();

        var happinessLoss = GetHappinessLossFromForceBackToWork();
        Happiness -= happinessLoss;
    }

    public override bool CanForceBackToWork()
    {
        // Only a resting handyman with at least some supplies can be forced back.
        return IsResting && Supplies > 0;
    }

    public override int GetHappinessLossFromForceBackToWork()
    {
        // for each missing energy bar, increase the
        // happiness loss penalty
        // (make it more painful for the "impatient" user to engage)
        int missingSupplies = GetMaxSupplies() - (int)Supplies;
        int happinessLossPerSupply = HossimSettings.ForceWorkHappinessLossPerEnergy;

        return happinessLossPerSupply * missingSupplies;
    }
    #endregion
    #region // Misc Events
    public override void CurrentRoomMoved()
    {
        if (CurrentTargetRoom == null) { return; }

        // place model back at the closet entrance,
        // or keep walking to it
        if (CurrentHandymanState == HandymanState.Fixing ||
            CurrentHandymanState == HandymanState.Resupplying)
        {
            CurrentCell = CurrentTargetRoom.RoomEntrance;
        }
        else if (CurrentHandymanState == HandymanState.RestingInStaffRoom)
        {
            CurrentCell = CurrentTargetRoom.DoctorTargetCell;
            CurrentDestination = null;
        }
        else if (CurrentHandymanState == HandymanState.ReturningToCloset ||
            CurrentHandymanState == HandymanState.WalkingToFix || 
            CurrentHandymanState == HandymanState.GoingToStaffRoom)
        {
            CurrentDestination = CurrentTargetRoom.RoomExit;
        }
    }

    public override void CurrentRoomRemoved()
    {
        if (CurrentTargetRoom == null) { return; }

        // Removal of the assigned closet itself is not handled here. For other rooms the target is
        // dropped, and a rest is restarted or a fix is abandoned in favour of the closet.
        if (CurrentTargetRoom != AssignedRoom)
        {
            CurrentDestination = null;
            CurrentTargetRoom = null;
            if (CurrentHandymanState == HandymanState.RestingInStaffRoom || CurrentHandymanState == HandymanState.GoingToStaffRoom)
            {
                this.GoToRest();
            }
            else if (CurrentHandymanState == HandymanState.Fixing || CurrentHandymanState == HandymanState.WalkingToFix)
            {
                CurrentDestination = AssignedRoom.RoomExit;
                CurrentTargetRoom = AssignedRoom;
                CurrentHandymanState = HandymanState.ReturningToCloset;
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

        // States that walk to a fixed room keep their current destination after the base rebuilds
        // the path.
        if (CurrentHandymanState == HandymanState.GoingToStaffRoom ||
            CurrentHandymanState == HandymanState.WalkingToFix ||
            CurrentHandymanState == HandymanState.ReturningToCloset)
        {
            // restore walking destination
            CurrentDestination = CurrentDestination;
            return;
        }

        else if (CurrentHandymanState == HandymanState.RestingByWalking)
        {
            this.CurrentDestination = NewRandomDestination();
        }

        else if (CurrentHandymanState == HandymanState.Wandering || CurrentHandymanState == HandymanState.Inactive)
        {
            // A path rebuild may leave the bin out of reach. With no interaction cell the bin is
            // handed back to FilthManager and the handyman goes back to wandering.
            if (CurrentTargetProp != null && CurrentTargetProp.IsBin)
            {
                // Emptying a bin - are we blocked off from it
                // now (due to construction walls), or is it
                // on our block?
                GridCell binInteractionCell = CurrentTargetProp.GetBinInteractionCell();
                if (binInteractionCell != null)
                {
                    GoToProp(CurrentTargetProp);
                }
                else
                {
                    // we are blocked off and can't clean this bin
                    FilthManager.InteractingBinMovedOrActionCancelled(GetHandyBlockRegion(), CurrentTargetProp);

                    CancelPropInteraction();

                    WanderToNewCell();
                }
            }
            else
            {
                // We need to wander anywhere on our block
                WanderToNewCell();
            }
        }

        else if (CurrentHandymanState == HandymanState.Leaving)
        {
            CurrentDestination = Hospital.Instance.HospitalEntrance;
        }
    }

    public override bool IsFired()
    {
        return CurrentHandymanState == HandymanState.Leaving;
    }

    public override void CurrentPropMoved()
    {
        // treat moving props as if they were removed or destroyed
        // DON'T USE THIS CALLBACK FOR FORCING THE HANDYMAN BACK TO 
        // ASSIGNED ROOM! Instead, use CurrentRoomMoved
        if (isInteractingWithProp)
        {
            FilthManager.InteractingBinMovedOrActionCancelled(GetHandyBlockRegion(), CurrentTargetProp);
            CancelPropInteraction();
        }
        else
        {
            if (CurrentTargetProp.CenterCell.BlockRegion == GetHandyBlockRegion())
            {
                // check if accessible
                GoToProp(CurrentTargetProp);
            }
            else
            {
                FilthManager.InteractingBinMovedOrActionCancelled(GetHandyBlockRegion(), CurrentTargetProp);
                CancelPropInteraction();
            }
        }
    }

    public override void CurrentPropRemoved()
    {
        // the handyman's target was destroyed! treat it as if they
        // are entering and calling bin cleaned cancel immediately
        // and go back to wandering
        FilthManager.BinCleaned(CurrentTargetProp);
        CancelPropInteraction();
    }

    protected override void CancelPropInteraction()
    {
        base.CancelPropInteraction();

        // cursor is back to wandering
        this.CurrentPersonState = PersonState.Walking;
        // Every cancelled prop interaction ends in Walking plus Wandering, whatever the state was
        // before.
        CurrentHandymanState = HandymanState.Wandering;
    }
    #endregion
    #region // Misc
    // logical states
    public enum HandymanState 
    {
        /// <summary>
        /// Set by BecomeInactive for a handyman with no active closet work. Such a handyman wanders
        /// with the base rules.
        /// </summary>
        Inactive,
        Resupplying,
        Wandering,
        ReturningToCloset,
        WalkingToFix,
        Fixing,
        RestingByWalking,
        GoingToStaffRoom,
        RestingInStaffRoom,
        CleaningCell,
        /// <summary>
        /// Set by LeaveRoomAndHospital. IsFired is true only in this state.
        /// </summary>
        Leaving,
    };
    #endregion
}
