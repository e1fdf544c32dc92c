/*
 * Abstract base for every character that walks the hospital grid. UpdateStep stores the frame
 * delta and dispatches on CurrentPersonState to the idle, walking, prop or room step. Walking
 * consumes a queue of grid cells built by PathTo through PathManager, and arrival hands control to
 * prop or room interaction. Interactions and scattering change the target room, target prop, slot
 * and current cell, which subclasses reach through abstract and virtual hooks for entering,
 * arriving and reacting to moved or removed rooms and props. Ids come from a static counter and
 * define equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WorldUI;

public abstract class Person : IInfoObject
{
    /// <summary>
    /// The state value picks the step method that PersonStateStep runs on each update.
    /// </summary>
    public enum PersonState : int
    {
        Idle = 0,
        Walking = 1,
        PropInteracting = 2,
        RoomInteracting = 3
    }

    /// <summary>
    /// Shared by all persons. The post-increment means ids start at 1, and -1 in personId marks a
    /// person with no id yet.
    /// </summary>
    public static long IdGenerator = 1;

    private long personId = -1;
    /// <summary>
    /// Assigned lazily on the first read. The setter stores a given id, such as a restored one,
    /// without touching IdGenerator.
    /// </summary>
    public long PersonId
    {
        get
        {
            if (personId == -1)
            {
                AssignId();
            }

            return personId;
        }
        set
        {
            personId = value;
        }
    }

    private void AssignId()
    {
        personId = IdGenerator++;
    }

    protected PersonState currentPersonState;

    public PersonGender Gender;
    public string Name;
    public int[] Info;

    float happiness;
    Prop currentTargetProp;
    Room currentTargetRoom;

    public RoomTreatmentSlot CurrentRoomSlot;

    /// <summary>
    /// Delta from the last UpdateStep. The walking code reads this field rather than a parameter.
    /// </summary>
    public float UpdateDeltaTime;

    IPersonModelController modelController;
    IPersonUIController uiController;

    Vector3 position;
    float movementSpeed;

    protected Queue<GridCell> currentPath;
    protected GridCell currentCell;
    protected GridCell currentDestination;
    /// <summary>
    /// While this is true, and no load, save or time simulation is running, ShouldStandstill pauses
    /// walking.
    /// </summary>
    bool isStandingUp;
    protected bool isInteractingWithProp;

    /// <summary>
    /// Read once from settings when the type initialises. SimulatePath divides elapsed time by it.
    /// </summary>
    private static float timeToWalkCell = HossimSettings.TimeToCrossSingleCell;
    protected string shortName = null;

    public abstract PersonType PersonType { get; }
    public abstract float MaxHappiness { get; }

    public abstract void EnterHospital(GridCell entryCell = null);

    protected abstract void ArrivedAtTreatmentRoom();
    public abstract void CurrentRoomMoved();
    public abstract void CurrentRoomRemoved();
    public abstract void CurrentPropMoved();
    public abstract void CurrentPropRemoved();

    public abstract string GetShortDescription();
    public abstract string GetLongDescription();

    public PersonState CurrentPersonState
    {
        get
        {
            return currentPersonState;
        }
        set
        {
            SetPersonState(value);
        }
    }

    public float Happiness
    {
        get
        {
            return happiness;
        }
        set
        {
            // Clamped to MinPersonHappiness..MaxHappiness, so additions that overshoot are capped.
            happiness = Mathf.Clamp(value, HossimSettings.MinPersonHappiness, MaxHappiness);
        }
    }

    public Prop CurrentTargetProp
    {
        get
        {
            return currentTargetProp;
        }
        set
        {
            currentTargetProp = value;
        }
    }

    public Room CurrentTargetRoom
    {
        get
        {
            return currentTargetRoom;
        }
        set
        {
            currentTargetRoom = value;
        }
    }

    public IPersonModelController ModelController
    {
        get
        {
            return modelController;
        }
        // Setting a controller calls its Init with this person, so the value assigned must not be
        // null.
        set
        {
            modelController = value;
            modelController.Init(this);
        }
    }

    public IPersonUIController PersonUIController
    {
        get
        {
            return uiController;
        }
        set
        {
            uiController = value;
            uiController.Init(this);
        }
    }

    public void SetPersonState(PersonState newState)
    {
        currentPersonState = newState;
    }

    public Vector3 Position
    {
        get
        {
            return position;
        }
        set
        {
            // Also moves the model root when a model controller is present.
            position = value;

            if (ModelController != null)
            {
                ModelController.SetRootPosition(position);
            }
        }
    }

    public float MovementSpeed
    {
        get
        {
            return movementSpeed;
        }
        set
        {
            movementSpeed = value;
        }
    }

    public Queue<GridCell> CurrentPath
    {
        get
        {
            return currentPath;
        }
        set
        {
            currentPath = value;
        }
    }

    public GridCell CurrentCell
    {
        get
        {
            return currentCell;
        }
        set
        {
            // Assigning through this property snaps Position to the cell. Places in this class
            // that write the currentCell field directly change the logical cell without moving the
            // model.
            currentCell = value;
            if (currentCell != null)
            {
                Position = currentCell.Position;
            }
        }
    }

    public GridCell CurrentDestination
    {
        get
        {
            return currentDestination;
        }
        set
        {
            SetDestination(value);
        }
    }

    /// <summary>
    /// With calculatePath false, only the destination is recorded; state, path and rotation are
    /// left alone.
    /// </summary>
    public void SetDestination(GridCell cell, bool calculatePath = true)
    {
        currentDestination = cell;

        if (!calculatePath)
        {
            return;
        }

        if (currentDestination != null)
        {
            // The path starts at the current cell. A found path turns the person toward its first
            // cell (skipped while standing up) and sets Walking. No path is logged through
            // CrashManager and leaves the person Idle.
            CurrentPath = PathTo(currentDestination);

            if (CurrentPath != null)
            {
                if (!IsStandingUp && CurrentPath.Count > 0)
                {
                    ModelController.RotateModelTowards(currentPath.Peek().Position);
                }

                CurrentPersonState = PersonState.Walking;
            }

            else
            {
                CrashManager.LogException("No path found, remain motionless", "PathTo returned null");
                CurrentPersonState = PersonState.Idle;
            }
        }
        else
        {
            // A null destination clears any remaining path and sets Idle. ArrivedAtDestination
            // relies on this.
            if (currentPath != null)
            {
                currentPath.Clear();
            }
            CurrentPersonState = PersonState.Idle;
        }
    }

    public bool IsStandingUp
    {
        get
        {
            return isStandingUp;
        }
        set
        {
            // During load, save or time simulation the flag is forced to false, so a restored or
            // fast-forwarded person never waits to stand up.
            if (GameStateManager.IsLoadingSavingHospital || GameStateManager.IsSimulatingTime)
            {
                this.isStandingUp = false;
                return;
            }
            this.isStandingUp = value;
        }
    }

    public virtual void DeletePerson()
    {
        // Destroys the model and UI controllers, then clears the global selection if it points at
        // this person.
        ModelController.Destroy();
        PersonUIController.Destroy();

        if (GameController.Instance.CurrentPerson == this)
        {
            GameController.Instance.CurrentPerson = null;
        }
    }

    public virtual void UpdateStep(float deltaTime)
    {
        // Stored first because every step method reads UpdateDeltaTime.
        UpdateDeltaTime = deltaTime;

        PersonStateStep();
    }

    protected void PersonStateStep()
    {
        switch (CurrentPersonState)
        {
            case PersonState.Idle:
                IdleStep();
                break;

            case PersonState.Walking:
                WalkingStep();
                break;

            case PersonState.PropInteracting:
                PropInteractingStep();
                break;

            case PersonState.RoomInteracting:
                RoomInteractingStep();
                break;

            default:
                break;
        }
    }

    protected virtual void IdleStep()
    {
    }

    protected virtual void WalkingStep()
    {
        // Checks run in this order: standstill, arrival, missing path, time simulation, path
        // remake, then one frame of movement. Arrival is tested before the null-path check, so a
        // null destination always ends in ArrivedAtDestination.
        if (ShouldStandstill())
        {
            return;
        }

        if (HasArrivedAtDestination())
        {
            ArrivedAtDestination();
            return;
        }

        if (currentPath == null)
        {
            CurrentPersonState = PersonState.Idle;
            return;
        }

        if (GameStateManager.IsSimulatingTime)
        {
            // While time is being simulated, whole cells are skipped instead of moving smoothly.
            SimulatePath(UpdateDeltaTime);
            return;
        }

        if (CurrentPath != null && CurrentPath.Count > 0)
        {
            // When the next cell has become unusable, the base class scatters to a reachable cell
            // and skips movement this frame.
            if (ShouldRemakePath())
            {
                RemakePath();
                return;
            }

            GridCell nextCell = CurrentPath.Peek();
            if (nextCell != null)
            {
                Vector3 finalPosition = Vector3.zero;

                // If the next cell is an elevator and its neighbour is in the path, the person
                // jumps straight to the neighbour and the two front cells are dequeued.
                // Vector3.zero doubles as "no jump", so normal movement runs otherwise.
                if (nextCell.IsElevator && currentPath.Count > 1)
                {
                    GridCell elevatorNeighbour = nextCell.ElevatorNeighbour;
                    if (elevatorNeighbour != null && CurrentPath.Contains(elevatorNeighbour))
                    {
                        finalPosition = elevatorNeighbour.Position;
                        CurrentPath.Dequeue();
                        CurrentPath.Dequeue();
                        currentCell = elevatorNeighbour;
                    }
                }

                if (finalPosition == Vector3.zero)
                {
                    // Step length is MovementSpeed × model speed modifier × delta.
                    // Vector3.MoveTowards never overshoots the next cell's position.
                    float movementSpeedAfterModifier = MovementSpeed * ModelController.GetMovementSpeedModifier();
                    float universalSpeed = UpdateDeltaTime * movementSpeedAfterModifier;
                    finalPosition = Vector3.MoveTowards(Position, nextCell.Position, universalSpeed);
                }

                Position = finalPosition;

                // Once within the ShouldMove threshold, the cell is consumed and reported through
                // CellWalkedOver, and the door of any room being entered or left animates.
                if (ShouldMove())
                {
                    currentCell = nextCell;
                    CurrentPath.Dequeue();
                    CellWalkedOver(currentCell);

                    Room currentlyMovingThrough = CurrentlyMovingThroughRoom();
                    if (currentlyMovingThrough != null)
                    {
                        currentlyMovingThrough.AnimateSlidingDoor();
                    }
                }

                // Each frame the model turns to face the front cell of the remaining path.
                if (currentPath.Count > 0)
                {
                    ModelController.RotateModelTowards(currentPath.Peek().Position);
                }
            }
        }
    }

    private bool ShouldStandstill()
    {
        // Patients are held in place whenever the tutorial forbids patient movement, whatever
        // their standing-up state.
        if (PersonType == global::PersonType.Patient && !TutorialActionManager.CanPatientsMove())
        {
            return true;
        }

        if (!IsStandingUp)
        {
            return false;
        }

        // A standing-up flag left over from before loading or simulating is cleared here, and
        // walking continues.
        if (GameStateManager.IsLoadingSavingHospital || GameStateManager.IsSimulatingTime)
        {
            this.IsStandingUp = false;
            return false;
        }

        return true;
    }

    private bool HasArrivedAtDestination()
    {
        // A null destination counts as arrived. Otherwise the path must be empty and the current
        // cell must equal the destination.
        return CurrentDestination == null ||
        (CurrentPath != null && CurrentPath.Count == 0 && CurrentDestination == CurrentCell);
    }

    public virtual bool ShouldMove()
    {
        if (CurrentPath == null || CurrentPath.Count == 0)
        {
            return false;
        }

        GridCell nextCell = CurrentPath.Peek();
        float shouldMoveDistance = GetShouldMoveDistance(nextCell);

        // Compares squared distance: below 0.1 means within about 0.32 units of the next cell's
        // position.
        return shouldMoveDistance < 0.1f;
    }

    protected float GetShouldMoveDistance(GridCell nextCell)
    {
        if (nextCell != null)
        {
            return (nextCell.Position - Position).sqrMagnitude;
        }
        // A null cell yields 1000, far above the threshold, so ShouldMove returns false.
        return 1000.0f;
    }

    public void SimulatePath(float time)
    {
        // This local currentCell shadows the field and tracks the last cell walked. Only that
        // final cell is assigned through the CurrentCell property, which snaps Position.
        GridCell currentCell = null;

        int counter = 0;
        if (CurrentPath != null && CurrentPath.Count > 0)
        {
            // Example: a time of 1.0 with a cell time of 0.25 rounds to 4 cells, capped at the
            // path length. Each dequeued cell still goes through CellWalkedOver.
            int cellsToWalk = Mathf.RoundToInt(time / timeToWalkCell);
            cellsToWalk = Mathf.Min(cellsToWalk, CurrentPath.Count);

            while (cellsToWalk-- > 0 && CurrentPath.Count > 0)
            {
                counter++;

                currentCell = CurrentPath.Dequeue();
                CellWalkedOver(currentCell);
            }

            if (currentCell != null)
            {
                // If the last walked cell's elevator neighbour is still in the path, the person
                // lands on the neighbour and one more front cell is dequeued. If cells remain
                // after that, the next front cell becomes the current cell.
                if (currentCell.ElevatorNeighbour != null && CurrentPath.Contains(currentCell.ElevatorNeighbour))
                {
                    this.CurrentCell = currentCell.ElevatorNeighbour;
                    CurrentPath.Dequeue();

                    if (currentPath.Count > 0)
                    {
                        this.CurrentCell = CurrentPath.Dequeue();
                    }
                }
                else
                {
                    this.CurrentCell = currentCell;
                }
            }
        }
    }

    public virtual bool ShouldRemakePath()
    {
        // Only the next cell is inspected, and only while both a path and a destination exist.
        if (CurrentPath != null && CurrentPath.Count > 0 && CurrentDestination != null)
        {
            GridCell nextCell = CurrentPath.Peek();
            if (nextCell == null)
            {
                return false;
            }

            if (nextCell.IsRoomOwned)
            {
                Room nextCellRoom = RoomManager.GetRoomById(nextCell.OwningRoomId, true);

                // Room cells are allowed only inside the target room. Without a target room, only
                // the entrance cell of an existing room passes. A room-owned cell with no room
                // found triggers a remake when a prop is targeted.
                if (CurrentTargetRoom != null)
                {
                    if (nextCell.OwningRoomId != CurrentTargetRoom.ItemId)
                    {
                        return true;
                    }
                }
                else
                {
                    if (nextCellRoom != null)
                    {
                        return nextCell != nextCellRoom.RoomEntrance;
                    }
                    else if (CurrentTargetProp != null)
                    {
                        return true;
                    }
                }
            }
            else
            {
                // Open-floor cells trigger a remake once a prop occupies them.
                if (!nextCell.IsPropFree)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public virtual void RemakePath()
    {
        // The base version only moves the person to the nearest reachable cell. The queued path
        // and destination are not touched here.
        ScatterToNearestCell();
    }

    public bool ShouldScatter(GridItem item)
    {
        if (item == null || CurrentCell == null)
        {
            return false;
        }

        Room room = item as Room;
        Prop prop = item as Prop;

        // A person inside the given room stays only when room-interacting with that same room as
        // target.
        if (room != null)
        {
            if (CurrentCell.IsRoomOwned && CurrentCell.OwningRoomId == room.ItemId)
            {
                return currentPersonState != PersonState.RoomInteracting || currentTargetRoom != room;
            }
        }
        else if (prop != null)
        {
            // A person seated on their target bench stays. Anyone else standing on a cell that
            // holds the prop moves.
            if (prop == CurrentTargetProp && IsSittingDown())
            {
                return false;
            }

            if (CurrentCell.PlacedProp == prop)
            {
                return true;
            }
        }
        return false;
    }

    public virtual bool ScatterFromItem(GridItem gridItem)
    {
        if (gridItem == null)
        {
            return false;
        }

        if (!ShouldScatter(gridItem))
        {
            return false;
        }

        ScatterToNearestCell();
        return true;
    }

    public void ScatterToNearestCell()
    {
        // Teleports through the CurrentCell setter. With no reachable cell, the person is placed
        // at the hospital entrance.
        GridCell nearestCell = GridManager.Instance.GetNearestReachableCell(CurrentCell);
        if (nearestCell == null)
        {
            CurrentCell = Hospital.Instance.HospitalEntrance;
        }
        else
        {
            CurrentCell = nearestCell;
        }
    }

    public virtual void CellWalkedOver(GridCell cell)
    {
        cell.WalkedOver(PersonType);
    }

    public virtual void ArrivedAtDestination()
    {
        // Goes through SetDestination, which clears the path and sets Idle before the handlers
        // run. A prop target takes precedence over a room target.
        CurrentDestination = null;

        if (CurrentTargetProp != null)
        {
            ArrivedAtProp();
        }
        else if (CurrentTargetRoom != null)
        {
            ArrivedAtTreatmentRoom();
        }
        else
        {
            CurrentPersonState = PersonState.Idle;
        }
    }

    public virtual void LeftTheHospital()
    {
        DeletePerson();
    }

    // ============== ROOM INTERACTION

    public virtual void BeginRoomInteraction()
    {
        // CurrentTargetRoom must be set. The slot's treatment starts before the person leaves the
        // room queue and switches to RoomInteracting.
        if (CurrentRoomSlot != null)
        {
            CurrentRoomSlot.BeginTreatment();
        }

        CurrentTargetRoom.DequeuePerson(this);
        CurrentPersonState = PersonState.RoomInteracting;

        PositionModelForRoomInteraction();
    }

    public void PositionModelForRoomInteraction()
    {
        if (CurrentTargetRoom == null)
        {
            return;
        }

        // Vector3.zero is treated as "no position" and skipped, while rotation is always applied
        // when a model exists.
        Vector3 position = GetCurrentRoomInteractionPosition();
        if (position != Vector3.zero && ModelController != null)
        {
            ModelController.SetModelPosition(position);
        }

        Quaternion rotation = GetCurrentRoomInteractionRotation();
        if (ModelController != null)
        {
            ModelController.SetModelRotation(rotation);
        }
    }

    private Vector3 GetCurrentRoomInteractionPosition()
    {
        if (CurrentTargetRoom == null)
        {
            return Vector3.zero;
        }

        int interactionPositionIndex = GetIndexInRoomInteraction();
        if (PersonType == global::PersonType.Patient)
        {
            return CurrentTargetRoom.GetPatientInteractionPosition(interactionPositionIndex);
        }
        return CurrentTargetRoom.GetStaffInteractionPosition(interactionPositionIndex);
    }

    private Quaternion GetCurrentRoomInteractionRotation()
    {
        if (CurrentTargetRoom == null)
        {
            return Quaternion.identity;
        }

        int index = GetIndexInRoomInteraction();

        if (PersonType == global::PersonType.Patient)
        {
            return CurrentTargetRoom.GetPatientInteractionRotation(index);
        }
        return CurrentTargetRoom.GetStaffInteractionRotation(index);
    }

    private int GetIndexInRoomInteraction()
    {
        if (CurrentTargetRoom == null)
        {
            return 0;
        }

        // Patients use their slot's index in the room's slot list, or 0 without a slot. Staff use
        // their slot index only in a StaffRoom and 0 elsewhere.
        if (PersonType == global::PersonType.Patient)
        {
            if (CurrentRoomSlot == null)
            {
                return 0;
            }
            else
            {
                return CurrentTargetRoom.TreatmentSlots.IndexOf(CurrentRoomSlot);
            }
        }
        else
        {
            if (CurrentTargetRoom.RoomType == RoomType.StaffRoom)
            {
                return CurrentTargetRoom.TreatmentSlots.IndexOf(CurrentRoomSlot);
            }
            else
            {
                return 0;
            }
        }
    }

    protected virtual void RoomInteractingStep()
    {
    }

    public virtual void FinishRoomInteraction()
    {
        // Order: set Idle, reset the model offset, leave the room queue, free the slot, then drop
        // both references.
        CurrentPersonState = PersonState.Idle;
        ModelController.ResetModelPosition();

        if (CurrentTargetRoom != null)
        {
            CurrentTargetRoom.DequeuePerson(this);
        }

        if (CurrentRoomSlot != null)
        {
            CurrentRoomSlot.ClearSlot();
        }

        CurrentRoomSlot = null;
        CurrentTargetRoom = null;
    }

    public virtual void CurrentRoomStoppedWorking()
    {
    }

    public virtual void FinishedQueuingForRoom(Room room)
    {
        if (room == null)
        {
            return;
        }
    }

    // ================ PROP INTERACTION
    public virtual void ArrivedAtProp()
    {
        // Interaction starts only if the prop is not being relocated and has registered this
        // person as its interacting person; otherwise the person goes Idle. CurrentTargetProp is
        // non-null here because ArrivedAtDestination checks it.
        if (!CurrentTargetProp.IsBeingRelocated && CurrentTargetProp.InteractingPerson == this)
        {
            BeginPropInteraction();
        }
        else
        {
            CurrentPersonState = PersonState.Idle;
        }
    }

    public virtual void FinishedQueuingForProp(Prop prop)
    {
        if (prop == null)
        {
            return;
        }
    }

    protected virtual void PropInteractingStep()
    {
    }

    public virtual void BeginPropInteraction()
    {
        if (CurrentTargetProp == null)
        {
            return;
        }

        CurrentPersonState = PersonState.PropInteracting;
        CurrentTargetProp.BeginPersonInteraction(this);

        isInteractingWithProp = true;

        // On benches the logical cell becomes the prop's centre cell without moving Position.
        if (CurrentTargetProp.IsBench)
        {
            currentCell = CurrentTargetProp.CenterCell;
        }
    }

    public virtual void FinishPropInteraction()
    {
        if (CurrentTargetProp == null)
        {
            return;
        }

        // Finishing before BeginPropInteraction has run is handled as a cancel.
        if (!isInteractingWithProp)
        {
            CancelPropInteraction();
            return;
        }

        // Leaving a bench puts the person back on its interaction cell and sets IsStandingUp,
        // which pauses walking until the flag is cleared.
        if (CurrentTargetProp.IsBench)
        {
            currentCell = CurrentTargetProp.CurrentInteractionCell;
            this.IsStandingUp = true;
        }

        CurrentPersonState = PersonState.Idle;

        // The use is recorded through InteractedWithProp before the prop releases the person, and
        // then the target is dropped.
        InteractedWithProp(CurrentTargetProp);

        CurrentTargetProp.FinishPersonInteraction(this);

        isInteractingWithProp = false;

        CurrentTargetProp = null;
    }

    protected virtual void CancelPropInteraction()
    {
        if (CurrentTargetProp != null)
        {
            CurrentTargetProp.FinishPersonInteraction(this);
        }

        CurrentTargetProp = null;
        CurrentPersonState = PersonState.Idle;
    }

    public virtual void InteractedWithProp(Prop prop)
    {
        if (prop == null)
        {
            return;
        }

        prop.PropUsed();
    }

    public bool IsSittingDown()
    {
        return CurrentTargetProp != null && CurrentTargetProp.IsBench && isInteractingWithProp;
    }

    public Queue<GridCell> PathTo(GridCell destination)
    {
        if (destination == null)
        {
            return null;
        }

        // Starts from the logical currentCell with the Auto strategy. A null result from
        // PathManager becomes a null queue.
        List<GridCell> result = PathManager.Instance.GetPath(currentCell, destination, PersonType, PathfinderStrategy.Auto);

        if (result == null)
        {
            return null;
        }

        return new Queue<GridCell>(result);
    }


    public void GoToProp(Prop targetProp)
    {
        if (targetProp == null)
        {
            return;
        }
        this.CurrentTargetProp = targetProp;
        // The prop is told about the walker before the destination is set, because setting
        // CurrentDestination computes the path and switches to Walking. Bins are approached
        // through GetBinInteractionCell, other props through their current interaction cell.
        this.CurrentTargetProp.PersonBegunWalkToInteract(this);

        if (targetProp.IsBin)
        {
            this.CurrentDestination = targetProp.GetBinInteractionCell();
        }
        else
        {
            this.CurrentDestination = targetProp.CurrentInteractionCell;
        }
    }

    public Room CurrentlyMovingThroughRoom()
    {
        if (CurrentPath == null || CurrentPath.Count == 0)
        {
            return null;
        }

        // Called from WalkingStep after the cell advance, so it compares the new current cell with
        // the one after it. Crossing a boundary returns the next cell's room when it belongs to
        // one (-1 means none), otherwise the room being left. Steps within the same room return
        // null.
        GridCell nextCell = CurrentPath.Peek();
        if (nextCell.OwningRoomId == CurrentCell.OwningRoomId)
        {
            return null;
        }

        if (nextCell.OwningRoomId != -1)
        {
            return RoomManager.GetRoomById(nextCell.OwningRoomId, false);
        }

        return RoomManager.GetRoomById(CurrentCell.OwningRoomId, false);
    }


    public GridItem GetGridItem()
    {
        return null;
    }

    public Person GetPerson()
    {
        return this;
    }

    public virtual string GetName()
    {
        return Name;
    }

    public virtual string GetShortName()
    {
        if (shortName == null)
        {
            // Cached on first use: first letter, then ". ", then the second word, so "First Last"
            // becomes "F. Last". The name needs at least two space-separated words.
            string[] splits = Name.Split(' ');
            shortName = splits[0][0] + ". " + splits[1];
        }

        return shortName;
    }

    public string GetDebugDesc()
    {
        return PersonType + ", " + GetName() + ", #" + PersonId;
    }

    public Vector3 GetPosition()
    {
        return Position;
    }
    public virtual int GetPortraitIndex()
    {
        return 0;
    }

    public virtual Sprite GetPortrait()
    {
        return null;
    }

    public virtual bool DetailsSelected()
    {
        // A person other than a handyman who is working in a room that shows a money notification
        // collects the room's money. It then returns false without the selection sound or the
        // tutorial notice.
        if (ShouldClaimFromCurrentRoom())
        {
            if (CurrentTargetRoom != null)
            {
                CurrentTargetRoom.CollectMoney(true);
            }

            return false;
        }

        AudioManager.Instance.PlayRandomPersonSelectionSound(Gender, Position);

        TutorialActionManager.PersonSelected(this);

        return true;
    }

    private bool ShouldClaimFromCurrentRoom()
    {
        return CurrentTargetRoom != null && PersonType != global::PersonType.Handyman && CurrentPersonState == PersonState.RoomInteracting && CurrentTargetRoom.ShouldDisplayMoneyNotification();
    }

    public void DetailsDeselected()
    {
    }

    // HELPERS
    public override bool Equals(object obj)
    {
        if (obj is Person)
        {
            // Persons are equal by id. Reading PersonId on either side assigns an id if none
            // exists yet.
            return PersonId.Equals((obj as Person).PersonId);
        }
        return base.Equals(obj);
    }

    public override int GetHashCode()
    {
        // The hash is the id cast to int, which stays consistent with Equals because equal ids
        // give equal hashes.
        return (int)PersonId;
    }
}
