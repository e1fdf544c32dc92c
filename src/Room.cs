/*
 * Models one hospital room on the grid, from placement and construction through treating people,
 * breaking down, upgrading, relocating and deletion. Init copies per-type stats from
 * RoomDefinition and builds the treatment, staff and equipment slots. Each UpdateStep advances
 * construction or an upgrade, asks for a handyman when the room is broken, calls the next queued
 * person into a free slot, ticks the slots and sends a tired doctor to rest. Placement, relocation
 * and removal keep cell ownership, entrance and exit flags, walls and props in step, and
 * FinishRoomPlacement ends with OpenRoom registering the room with RoomManager. Each finished
 * treatment applies health and happiness bonuses, adds income to StoredMoney and wears down
 * condition, which breaks the room when it reaches zero.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using AlleTro.Analytics;

/// <summary>
/// Grid item that holds all per-room state; most members expect Init(RoomType) to have run first,
/// because they index TreatmentSlots, StaffSlots and PermanentEquipment without null checks.
/// </summary>
public class Room : GridItem
{
    public RoomType RoomType;
    public List<Prop> RoomProps = new List<Prop>();

    private string roomName;
    private string description;
    public bool IsRoomOpen;

    /// <summary>
    /// Starts from the RoomDefinition treatment speed; ApplyLevelUpgrade adds each level's
    /// TimeReduction to it, and GetTotalTreatmentTime subtracts the equipment time bonus from it.
    /// </summary>
    public float BaseTreatmentTime;
    /// <summary>
    /// Number of people the room serves at once; TreatmentSlots is grown to at least this many, and
    /// HasSlotRoom compares the active and walking counts against it.
    /// </summary>
    private int allowedPeople;
    
    /// <summary>
    /// Backing field for BaseTreatmentIncome: the money added per treatment before equipment and
    /// beauty bonuses are applied.
    /// </summary>
    private int treatmentCost;
    
    /// <summary>
    /// Kept within 0..MaxRoomCondition by the RoomCondition setter; a value of zero marks the room
    /// broken.
    /// </summary>
    private int roomCondition;
    /// <summary>
    /// Set and cleared only by the RoomCondition setter; while it is true and no handyman is
    /// assigned, UpdateStep asks StaffManager for one on every tick in which no patient is being
    /// treated.
    /// </summary>
    public bool IsBrokenDown;
    /// <summary>
    /// Non-null from the moment a handyman is assigned; HandymanSummoned reads it, and ItemMoved
    /// and ItemDeleted notify it.
    /// </summary>
    public Handyman FixingHandyman;
    
    // controls the spawning and triggering of props and their particles
    private IRoomController roomController;
    // controls all the expanded room UI stuff
    private WorldUI.IRoomUIController roomUIController;
    
    // maximum that can be stored coming from new patients
    private int maxStoredMoney;

    // used when managing deconstructing/reconstructing walls
    private int centerToTopCellX;
    /// <summary>
    /// Both are half the cell size by integer division (a width of 5 gives 2), set in SetSize and
    /// used to step from the center cell out to the edges and corners.
    /// </summary>
    private int centerToTopCellY;

    // red/green marker on the ground that marks where the entrance/exit is
    private GridCell oldRoomEntrance;
    /// <summary>
    /// Entrance saved by BeginRelocation; while it is non-null CanRevertRelocation is true, and
    /// CancelRelocation rebuilds the door from it before clearing it.
    /// </summary>
    private GridCell roomEntrance;
    /// <summary>
    /// Outside cell in front of the door; the RoomExit setter registers this room's id on it.
    /// </summary>
    private GridCell roomExit;
    /// <summary>
    /// Overwritten on every DesiredExit read.
    /// </summary>
    private GridCell desiredExit;

    // used to track money income, max number of people
    public List<RoomTreatmentSlot> TreatmentSlots;
    // used to calculate how much time has passed since the relocation of a room.
    // used for delaying the treatment time of all people in room for the time the room has been moved for.
    private DateTime relocationStartTime;


    public bool RequiresDoctor;
    public bool DoctorIsNurse;

    // can hold at most one doctor
    public List<RoomStaffSlot> StaffSlots;

    // upgrade and construction
    public TimeObject UpgradeTimer;
    /// <summary>
    /// True from StartUpgrade until FinishUpgrade; while set, IsUpgradePossible refuses another
    /// upgrade and UpdateStep polls the timer.
    /// </summary>
    public bool IsBeingUpgraded;
    public TimeObject ConstructionTimer;
    public bool IsUnderConstruction;
    /// <summary>
    /// Guards PlaceProps so that props are auto-placed only once; RemoveProps clears it, and
    /// ToggleProps does nothing while it is false.
    /// </summary>
    public bool ArePropsPlaced;

    // rooms can be equipped with items, some of which provide permanent bonuses to the room. These are stored
    // in the PermanentEquipment list, which consists of EquipmentSlots.
    public List<IEquipmentSlot> PermanentEquipment;




    /// <summary>
    /// Leaves every list null; Init must be called before the room is updated, placed or treated
    /// in.
    /// </summary>
    public Room()
    {
        
    }

    /// <summary>
    /// Re-keys everything that stores this room's id: the exit cell's registration, the
    /// OwningRoomId of each overlapped cell and the wall ownership. These steps read the old id
    /// from itemId, so base.ChangeItemId has to run last.
    /// </summary>
    public override void ChangeItemId(long newVal)
    {
        if (RoomExit != null)
        {
            RoomExit.RemoveRoomExit(itemId);
            RoomExit.AddRoomExit(newVal);
        }

        if (OverlappingCells != null)
        {
            for (int i = 0; i < OverlappingCells.Count; i++)
            {
                OverlappingCells[i].OwningRoomId = newVal;
            }
        }
        
        // need to redo the wall ownership
        RoomWallManager.UpdateRoomId(itemId, newVal);
        
        base.ChangeItemId(newVal);

    }

    /// <summary>
    /// The room is active when it is open and, if its type requires staff, at least one staff slot
    /// is filled. Example: an open room that needs a doctor but has an empty staff slot returns
    /// false, so CanEnqueuePerson turns everyone away.
    /// </summary>
    public bool IsRoomActive
    {
        get
        {
            if (!IsRoomOpen)
            {
                return false;
            }
            
            // at least one staff slot must be filled.
            if (RequiresStaff)
            {
                for (int i = 0; i < StaffSlots.Count; i++)
                {
                    if (StaffSlots[i].Staff != null)
                    {
                        return true;
                    }
                }

                return false;
            }
            
            return true;
        }
    }

    public int AllowedPeople
    {
        get
        {
            return allowedPeople;
        }
        set
        {
            allowedPeople = value;
        }
    }
    
    public int BaseTreatmentIncome
    {
        get
        {
            return treatmentCost;
        }
        set
        {
            treatmentCost = value;
        }
    }

    /// <summary>
    /// While CanBreakDown is false, the setter pins condition to the maximum whatever value is
    /// passed, so a room cannot break before handymen unlock. Otherwise it clamps: setting -5
    /// stores 0 and sets IsBrokenDown, and any positive value clears IsBrokenDown.
    /// </summary>
    public int RoomCondition
    {
        get
        {
            return roomCondition;
        }
        set
        {
            if (!CanBreakDown())
            {
                roomCondition = HossimSettings.MaxRoomCondition;
                return;
            }
            
            roomCondition = (int) UnityEngine.Mathf.Clamp(value, 0, HossimSettings.MaxRoomCondition);
            if (roomCondition == 0 && !IsBrokenDown)
            {
                IsBrokenDown = true;
            }
            else if (roomCondition > 0)
            {
                IsBrokenDown = false;
            }
        }
    }

    /// <summary>
    /// True once the player's level reaches the level at which the handyman closet unlocks.
    /// </summary>
    public bool CanBreakDown()
    {
        int handymanUnlockLevel =
            RoomDefinition.GetRoomUnlockLevel(global::RoomType.HandymanCloset);
        return PlayerProfile.CurrentPlayer.Level >= handymanUnlockLevel;
    }

    // called when the handyman starts heading to the room.
    public bool HandymanSummoned
    {
        get
        {
            return FixingHandyman != null;
        }
    }

    /// <summary>
    /// Resets condition through the setter, which also clears IsBrokenDown, then refills the
    /// durability of each equipment slot that holds an item.
    /// </summary>
    public void RoomFixed()
    {
        RoomCondition = HossimSettings.MaxRoomCondition;
        
        for (int i = 0; i < PermanentEquipment.Count; i++)
        {
            IEquipmentSlot slot = PermanentEquipment[i];
            if (slot != null && slot.HasEquipment())
            {
                slot.SetDurability(slot.GetMaxDurability());
            }
        }
    }
	
	/// <summary>
	/// Assigning a non-null controller calls Init(this) on it at once, so the room's data should be
	/// ready before the assignment.
	/// </summary>
	public IRoomController RoomController
	{
		get
		{
			return roomController;
		}
		set
		{
			roomController = value;
			if (roomController != null)
			{
				roomController.Init(this);
			}
		}
	}

    /// <summary>
    /// Like RoomController, assigning a non-null UI controller initialises it with this room right
    /// away.
    /// </summary>
    public WorldUI.IRoomUIController RoomUIController
    {
        get
        {
            return roomUIController;
        }
        set
        {
            roomUIController = value;
            if (roomUIController != null)
            {
                roomUIController.Init(this);
            }
        }
    }
    
    /// <summary>
    /// Resets the room to a closed, fresh state for roomType. AllowedPeople must be set before one
    /// treatment slot is created per allowed person, and RequiresDoctor must be set before
    /// RequiresStaff decides whether a staff slot is needed. Condition goes through the setter, so
    /// it ends at the maximum either way.
    /// </summary>
    public virtual void Init(RoomType roomType)
    {
        IsRoomOpen = false;
        RoomType = roomType;
        BaseTreatmentIncome = RoomDefinition.GetRoomTreatmentCost(roomType);
        MaxStoredMoney = RoomDefinition.GetRoomMaxStoredMoney(roomType);
        BaseTreatmentTime = RoomDefinition.GetRoomTreatmentSpeed(roomType);
        AllowedPeople = RoomDefinition.GetRoomAllowedPeople(roomType);
        roomName = RoomDefinition.GetRoomName(roomType);
        description = RoomDefinition.GetRoomDescription(roomType);

        TreatmentSlots = new List<RoomTreatmentSlot>();

        for (int i = 0; i < AllowedPeople; i++)
        {
            TreatmentSlots.Add(new RoomTreatmentSlot(this));
        }

        RequiresDoctor = RoomDefinition.GetDoesRoomRequireDoctor(roomType);
        DoctorIsNurse = RoomDefinition.GetIsRoomDoctorNurse(roomType);
        StaffSlots = new List<RoomStaffSlot>();

        // At most one staff slot is created; CurrentDoctor always reads slot 0.
        if (RequiresStaff)
        {
            RoomStaffSlot slot = new RoomStaffSlot(this);
			StaffSlots.Add(slot);	
        }

        StoredMoney = 0;
        RoomCondition = HossimSettings.MaxRoomCondition;
        FixingHandyman = null;

        PermanentEquipment = new List<IEquipmentSlot>();
        // Two permanent equipment slots; the equipment bonus sums and IsFullyEquipped loop over
        // these.
        for (int i = 0; i < 2; i++)
        {
            EquipmentSlot permanentEquipmentSlot = new EquipmentSlot();
            permanentEquipmentSlot.Init(EquipmentSlotType.RoomPermanent);
            PermanentEquipment.Add(permanentEquipmentSlot);
        }

        // Rooms are square: the single size value is used for both width and height.
        int cellDimensions = RoomDefinition.GetRoomSize(RoomType);
        SetSize(cellDimensions, cellDimensions);
    }
	
	/// <summary>
	/// Construction, upgrade and broken-down handling are checked in that order and are mutually
	/// exclusive, so a room under construction never finishes an upgrade or summons a handyman on
	/// the same tick. Queue, slot and rest handling are skipped while the room is being relocated,
	/// which freezes treatment; SetIsBeingRelocated later pushes the slot end times back by the
	/// time spent.
	/// </summary>
	public override void UpdateStep(float deltaTime)
	{
		base.UpdateStep(deltaTime);

		if (IsUnderConstruction)
		{
			UpdateConstruction();
			
		}
		else if (IsBeingUpgraded)
		{
			if (ShouldFinishUpgrade())
			{
				FinishUpgrade();
			}
		}
		else if (IsBrokenDown && !HandymanSummoned && !IsCurrentlyTreatingPatient)
		{
			// Repeats on every tick until FixingHandyman is set, because HandymanSummoned gates
			// this branch.
			StaffManager.Instance.SummonHandymanToFixRoom(this);
		}

		if (!IsBeingRelocated)
		{
			// Runs at most once per tick, so at most one person is called in per update; the staff
			// room also calls in directly from EnqueuePerson.
			if (ShouldHandleQueue())
			{
				CallInNextPerson();
			}

			if (IsCurrentlyTreatingPatient)
			{
				UpdateRoomSlots(this.UpdateDeltaTime);
			}

            // The doctor is sent to rest only when it wants to rest, isn't already resting and
            // CanRest allows it; otherwise the check repeats next tick.
            if (CurrentDoctor != null && CurrentDoctor.ShouldRest && !CurrentDoctor.IsResting && CurrentDoctor.CanRest())
			{	
				CurrentDoctor.GoToRest();
			}
		}
	}
	
	/// <summary>
	/// Claims each overlapped cell for this room and flags the corners: a cell is a corner when its
	/// offset from the center equals half the width and half the height, e.g. offsets (2,2) in a
	/// 5x5 room. It then marks the door cells facing the current rotation, lets base finish,
	/// rebuilds walls for this room and its region, and closes the expanded room UI.
	/// </summary>
	public override void FixPosition()
	{
		// filling a region means we cannot share cells with already existing regions.
		for(int i = 0; i < overlappingCells.Count; i++)
		{	
			GridCell overlappingCell = overlappingCells[i];
			overlappingCell.OwningRoomId = GetCellOwningId();
			int offsetX = UnityEngine.Mathf.Abs(CenterCell.GridX - overlappingCell.GridX);
			int offsetY = UnityEngine.Mathf.Abs(CenterCell.GridY - overlappingCell.GridY);
			
			overlappingCell.IsRoomCorner = offsetX == this.CellWidth/2 && offsetY == this.CellHeight/2;
		}

		if (DesiredEntrance != null)
		{
			// Sets RoomEntrance and RoomExit only when the door cell has exactly one outside
			// neighbour.
			MarkDoorPassageCells(DesiredEntrance);
		}
		
		base.FixPosition();
		
		UpdateWalls(false); // recalculate walls

        RoomUIController.RoomDeselected();

	}

	private long GetCellOwningId()
	{
        return ItemId;
    }

	/// <summary>
	/// Starting a relocation records the time; ending it measures the elapsed seconds and delays
	/// every treatment slot by that much. Example: if the room is placed 30 seconds after pickup,
	/// each slot's end time moves back 30 seconds, matching the 30 seconds in which UpdateStep
	/// skipped slot updates.
	/// </summary>
	public override void SetIsBeingRelocated(bool value)
	{
		base.SetIsBeingRelocated(value);
		if (value)
		{
			SetRelocationStartTime(TimeManager.Now);
		}
		else
		{
			float timePassed = (float) TimeManager.Now.Subtract(this.relocationStartTime).TotalSeconds;
			DelaySlotsEndTime(timePassed);
		}
	}

	/// <summary>
	/// Shared last step of every placement path: fixes which cells are walkable, restores the level
	/// when needed, places or reshows props, makes the room clickable, rotates prop models and
	/// opens the room. It expects RoomEntrance and RoomController to be set.
	/// </summary>
	public virtual void FinishRoomPlacement()
	{
		UpdateWalkableCells();
        
        if (Level > 0 && !CanRevertRelocation())
        {
            // a bit hacky; when room is actually packaged as a relocation (placeable), its level is actually set
            // to 0, so when the player removes it from its storage, we upgrade it back to its old level.
            int currentLevel = Level;
            // Replaying the upgrades one level at a time reapplies each level's ApplyLevelUpgrade
            // bonuses to the freshly set stats. A normal relocation has oldRoomEntrance set, so it
            // skips this branch because its stats were never reset.
            Level = 0;
            while (Level < currentLevel)
            {
                UpgradeItemOneLevel();
            }
        }
        
        if (!ArePropsPlaced)
        {
            PlaceProps();
        }
        else
        {
            // Props already exist from an earlier placement and were only hidden by RemoveItem, so
            // they are shown again rather than re-created.
            ToggleProps(true);
        }

        SetLayer((int) LayerManager.GetClickableObjectsLayer(), false);
        
        this.RoomController.RotatePropModels();

		OpenRoom();
	}
    
    /// <summary>
    /// Clears RoomProps before RoomManager.AutoPlaceProps so that the list is refilled from
    /// scratch.
    /// </summary>
    private void PlaceProps()
    {
        if (this.ArePropsPlaced == true)
        {
            return;
        }
        RoomProps.Clear();

        RoomManager.AutoPlaceProps(this);
  
        ArePropsPlaced = true;
    }

    /// <summary>
    /// Walks backwards, removing each prop from the grid and destroying its controller, then
    /// empties the list and clears ArePropsPlaced so PlaceProps can run again.
    /// </summary>
    private void RemoveProps()
    {
        for (int i = RoomProps.Count - 1; i >= 0; i--)
        {
            RoomProps[i].RemoveItem();
            RoomProps[i].GridItemController.Destroy();
        }

        ArePropsPlaced = false;
        RoomProps.Clear();
    }

    /// <summary>
    /// Picks the construction-site prop size variant from the room width: 3 gives 0, 5 gives 1 and
    /// any other width gives 2. It does nothing unless IsUnderConstruction is already set, which is
    /// why InitConstruction sets the flag first.
    /// </summary>
    private void PlaceConstructionSiteProp()
    {
        if (!IsUnderConstruction)
        {
            return;
        }

        int constructionSiteSize;
        if (CellWidth == 3)
        {
            constructionSiteSize = 0;
        }
        else if (CellWidth == 5)
        {
            constructionSiteSize = 1;
        }
        else
        {
            constructionSiteSize = 2;
        }
        
        RoomManager.PlacePropInRoom(this, PropType.ConstructionSite, CenterCell, constructionSiteSize);
    }

    /// <summary>
    /// Shows or hides the props' game objects without destroying them: RemoveItem hides them and
    /// FinishRoomPlacement shows them again.
    /// </summary>
    private void ToggleProps(bool flag)
    {
        if (!ArePropsPlaced)
        {
            return;
        }
        
        for (int i = RoomProps.Count - 1; i >= 0; i--)
        {
            UnityEngine.GameObject propGo = RoomProps[i].GridItemController.GetGameObject();
            if (propGo != null)
            {
                propGo.SetActive(flag);
            }
        }

    }

    /// <summary>
    /// Walls are shared between adjacent rooms, so after any change every placed room in the region
    /// is rebuilt together. When the room is being removed, its own walls are destroyed first and
    /// it is left out of the list, so its neighbours rebuild without it.
    /// </summary>
    public void UpdateWalls(bool roomRemoved)
    {
        if (roomRemoved)
        {
            RoomWallManager.DestroyRoomWalls(this);
        }
        
        // rebuild existing walls from room that has been relocated
        List<Room> roomsToBuildFor = new List<Room>();

        if (CenterCell != null)
        {
            roomsToBuildFor.AddRange(RoomManager.GetPlacedRoomsInRegion(CenterCell.BlockRegion, true));
        }
        else
        {
            // if we don't have a center cell, we're most likely a room under construction.
            roomsToBuildFor.AddRange(RoomManager.PlacedRooms);
            // Without a center cell there is no region to narrow the search to, so every placed
            // room and every construction site is rebuilt.
            roomsToBuildFor.AddRange(RoomManager.ConstructionSites);
        }
        
        // only add ourselves if we exist.
        if (!roomsToBuildFor.Contains(this) && !roomRemoved)
        {
            roomsToBuildFor.Add(this);       
        }
        
        
        RoomWallManager.RebuildRoomWalls(roomsToBuildFor);


    }

    // update routes for every actor that has a current path here and register for room
    public override void ItemMoved()
    {
        if (CurrentDoctor != null)
        {
            CurrentDoctor.CurrentRoomMoved();
        }
        
        if (FixingHandyman != null)
        {
            FixingHandyman.CurrentRoomMoved();
        }

        if (this.TreatmentSlots != null)
        {
            for (int i = 0; i < TreatmentSlots.Count; i++)
            {
                // A slot that isn't available holds someone who is either being treated or still
                // walking here; both need their route updated.
                if (!TreatmentSlots[i].IsAvailable)
                {
                    // we have an existing person in room or moving to room. set their position in line queue;

                    Person treatmentPerson = TreatmentSlots[i].CurrentPerson;
                    if (treatmentPerson != null)
                    {
                        treatmentPerson.CurrentRoomMoved();
                    }
                }
            }
        }

        if (PersonQueue != null)
        {
            for (int i = 0; i < PersonQueue.Count; i++)
            {
                Person person = PersonQueue[i];
                if (person != null)
                {
                    person.CurrentRoomMoved();
                }
            }
        }

    }

    /// <summary>
    /// Closes the room and destroys its props, then releases each staff member: rest is ended as
    /// incomplete before the staff member goes inactive and leaves the room. Every staff slot and
    /// treatment slot is deleted, including empty ones, and the handyman and queued people are told
    /// that the room is gone.
    /// </summary>
    public override void ItemDeleted()
    {
        IsRoomOpen = false;
        RemoveProps();

        if (StaffSlots != null)
        {
            for (int i = 0; i < StaffSlots.Count; i++)
            {
                Staff staff = StaffSlots[i].Staff;
                if (staff != null)
                {
                    // Passing false ends the rest as incomplete, unlike the staff-room treatment
                    // in TreatStaffAtRoom, which passes true.
                    if (staff.IsResting)
                    {
                        staff.RestComplete(false);
                    }

                    staff.BecomeInactive();
                    staff.RemoveFromRoom(true);
                }

                StaffSlots[i].DeleteSlot();
            }
        }

        if (FixingHandyman != null)
        {
            FixingHandyman.CurrentRoomRemoved();
        }

        if (TreatmentSlots != null)
        {
            for (int i = 0; i < TreatmentSlots.Count; i++)
            {
                if (TreatmentSlots[i].IsActive)
                {
                    // we have an existing person in room or moving to room
                    Person treatmentPerson = TreatmentSlots[i].CurrentPerson;
					if (treatmentPerson != null)
					{
						treatmentPerson.CurrentRoomRemoved();
					}
                }
                
                TreatmentSlots[i].DeleteSlot();

            }
        }

        if (PersonQueue != null)
        {
            // The queue is walked from the end, which keeps the loop correct if a callback takes
            // the current person out of PersonQueue.
            for (int i = PersonQueue.Count - 1; i >= 0; i--)
            {
                Person person = PersonQueue[i];
                if (person != null)
                {
                    person.CurrentRoomRemoved();
                }
            }
        }
    }

    public void AnimateSlidingDoor()
    {
        if (RoomController != null)
        {
            RoomController.AnimateRoomDoors();
        }
    }

    public void SetDoor(UnityEngine.GameObject door)
    {
        if (RoomController != null)
        {
            RoomController.SetRoomDoor(door);
        }
    }

    /// <summary>
    /// The getter adds the league storage bonus to the stored base value, while the setter writes
    /// the base value directly. Example: base 1000 with a league bonus factor of 0.1 reads as 1000
    /// + floor(100.0) = 1100.
    /// </summary>
    public int MaxStoredMoney
    {
        get
        {
            return maxStoredMoney + GetMaxStoredMoneyBonus();
        }
        set
        {
            maxStoredMoney = value;
        }
    }

    public override int GetMaxStoredMoney()
    {
        return MaxStoredMoney;
    }

    /// <summary>
    /// Floors the scaled base, so a base of 95 with a factor of 0.1 gives a bonus of 9, not 9.5.
    /// </summary>
    public int GetMaxStoredMoneyBonus()
    {
        float bonus = maxStoredMoney * LeagueManager.Instance.GetMoneyStorageBonus();
		return UnityEngine.Mathf.FloorToInt(bonus);
    }

    #region Income Functionality

    public override bool CanCollectMoney()
    {
        // Collection needs positive per-treatment income, so rooms with no income never offer
        // money.
        return BaseTreatmentIncome > 0 && IsRoomOpen && base.CanCollectMoney();
    }

	/// <summary>
	/// The threshold is RoomMoneyDisplayTreatmentsNum treatments' worth of base income, capped at
	/// MaxStoredMoney so that a small storage can still reach it. Example: income 50, a count of 3
	/// and a maximum of 120 give min(150, 120) = 120, and the notification shows once StoredMoney
	/// is at least 120.
	/// </summary>
	public override bool ShouldDisplayMoneyNotification()
	{
		if (BaseTreatmentIncome <= 0)
		{
			return false;
		}
		
		int notificationThreshold = BaseTreatmentIncome * HossimSettings.RoomMoneyDisplayTreatmentsNum;
		notificationThreshold = UnityEngine.Mathf.Min(notificationThreshold, MaxStoredMoney);
		
		return IsRoomOpen && !(StoredMoney < notificationThreshold);
	}
    #endregion

    #region Walk Zone
    /// <summary>
    /// Forbids walking on every cell of the room and then allows only the entrance cell again, so
    /// paths can reach the door but never cross the interior. Logs an error and changes nothing
    /// when no entrance has been marked.
    /// </summary>
    private void UpdateWalkableCells()
    {
        List<GridCell> roomableCells = new List<GridCell>();

        if (RoomEntrance == null)
        {
			UnityEngine.Debug.LogError("Cannot update walkable cells for room " + GetDebugDesc() + ": room entrance is null!");
			return;
		}

        for (int i = 0; i < OverlappingCells.Count; i++)
        {
            OverlappingCells[i].IsWalkForbidden = true;
        }
        // add direction cells for entrance/exit
        roomableCells.Add(RoomEntrance);        
        
        for (int i = 0; i < roomableCells.Count; i++)
        {
            if (roomableCells[i] != null)
            {
                roomableCells[i].IsWalkForbidden = false;
            }
        }
    }
    #endregion

    #region Slots and Entrances
    public int CellWidth { get; set; }

    public int CellHeight { get; set; }

    /// <summary>
    /// Always true, so the wide-exit validity checks and flags always apply.
    /// </summary>
    public bool HasWideExit
    {
        get { return true; }
    }

    /// <summary>
    /// The flanking wide-exit cells are computed once, before roomExit changes, and that same list
    /// is first unflagged and then flagged again. The old exit drops this room's id before the new
    /// one registers it.
    /// </summary>
    public GridCell RoomExit
    {
        set
        {
            List<GridCell> wides = WideExit();
            
            if (roomExit != null)
            {
                roomExit.RemoveRoomExit(ItemId);
                if (wides != null)
                {
                    for (int i = 0; i < wides.Count; i++)
                    {
                        wides[i].IsRoomWideExit = false;
                    }
                }
            }

            roomExit = value;
            
            if (roomExit != null)
            {
                roomExit.AddRoomExit(ItemId);
                if (wides != null)
                {
                    for (int i = 0; i < wides.Count; i++)
                    {
                        wides[i].IsRoomWideExit = true;
                    }
                }
            }

        }
        get { return roomExit; }
    }
    
    /// <summary>
    /// Moves the IsRoomEntrance flag, so the current entrance is the only cell of this room that
    /// carries it.
    /// </summary>
    public GridCell RoomEntrance
    {
        get { return roomEntrance; }
        set
        {
            if (roomEntrance != null)
            {
                roomEntrance.IsRoomEntrance = false;
            }

            roomEntrance = value;

            if (roomEntrance != null)
            {
                roomEntrance.IsRoomEntrance = true;
            }
        }
    }

    /// <summary>
    /// Edge cell in the middle of the side the room faces; null while the room has no center cell,
    /// because GetGridCellInDirectionForRotation needs one.
    /// </summary>
    public GridCell DesiredEntrance
    {
        get
        {
            if (CenterCell == null)
            {
                return null;
            }

            return GetGridCellInDirectionForRotation(CurrentItemRotation);
        }
    }

    /// <summary>
    /// One more step out from DesiredEntrance in the rotation's direction, giving the outside cell
    /// in front of the door. Example: a 5x5 room centred at (10,10) with a rotation vector of
    /// (0,-1) has its entrance at (10,8) and its exit at (10,7).
    /// </summary>
    public GridCell DesiredExit
    {
        get
        {
            GridCell entrance = DesiredEntrance;

            if (entrance == null)
            {
                return null;
            }

            UnityEngine.Vector2 directionVector = RotationDirectionVectors[CurrentItemRotation];

            GridCell exit = GridManager.Instance.GetGridCell(entrance.GridX + (int)directionVector.x, entrance.GridY + (int)directionVector.y);

            desiredExit = exit;

            return desiredExit;
        }
    }

    /// <summary>
    /// Patients and doctors both walk to the same entrance cell.
    /// </summary>
    public GridCell PatientTargetCell
    {
        get
        {
            return RoomEntrance;
        }
    }

    public GridCell DoctorTargetCell
    {
        get
        {
            return RoomEntrance;
        }
    }
    #endregion
    /// <summary>
    /// Rooms are created square, so the half sizes used by the overlap and fit checks are equal.
    /// </summary>
    public void SetSize(int width, int height)
    {
        CellWidth = width;
        CellHeight = height;
        
        centerToTopCellX = CellWidth/2;
        centerToTopCellY = CellHeight/2;
    }

    /// <summary>
    /// The top-left cell lies left (X-) and up (Y+) of the center by the half sizes, and the scan
    /// runs right in X and down in Y. Example: a 3x3 room centred at (5,5) starts at (4,6) and
    /// covers x 4..6 and y 6..4. Returns an empty list when the top-left cell is off the grid, and
    /// leaves out any other off-grid cell.
    /// </summary>
    public override List<GridCell> GetShapeOverlap(GridCell centerCell)
    {
        // get the left/top cell for this region and return a list of the cells that make up this region relative to the left/top cell.
        GridCell topLeftCell = GridManager.Instance.GetGridCell(centerCell.GridX - centerToTopCellX, centerCell.GridY + centerToTopCellY);

        List<GridCell> overlap = new List<GridCell>();

        if (topLeftCell == null)
        {
            return overlap;
        }

        for (int x = 0; x < this.CellWidth; x++)
        {
            for (int y = 0; y < this.CellHeight; y++)
            {
                int neighbourXId = topLeftCell.GridX + x;
                int neighbourYId = topLeftCell.GridY - y;

                GridCell gridCell = GridManager.Instance.GetGridCell(neighbourXId, neighbourYId);

                if (gridCell != null)
                {
                    overlap.Add(gridCell);
                }
            }
        }

        return overlap;
    }

    /// <summary>
    /// After the base validity check, the exit cell must also be prop-free, walkable, inside and
    /// reachable, and both wide-exit neighbours must be walkable, inside and not owned by any room.
    /// Each check returns early once positionValid is false.
    /// </summary>
    protected override void OverlapCells()
    {
        base.OverlapCells();

        if (!positionValid)
        {
            return;
        }
        
        positionValid = IsCellValidForExit(DesiredExit);

        if (!positionValid)
        {
            return;
        }
        // check wideExits
        if (HasWideExit)
        {
            List<GridCell> wides = WideExit();
            if (wides == null || WideExit().Count < 2 || !IsCellValidForWideExit(wides[0]) || !IsCellValidForWideExit(wides[1]))
            {
                positionValid = false;
            }
        }
    }

    public override void PaintItem(ItemPlacementState state)
	{
		base.PaintItem(state);
	}

    /// <summary>
    /// Returns the two cells flanking the exit along the wall: above and below it for LEFT and
    /// RIGHT rotations, left and right of it otherwise, sorted with the upper or the leftmost cell
    /// first. DesiredExit is preferred and RoomExit is the fallback; the list is empty when neither
    /// exists, and off-grid neighbours are left out, so it can hold fewer than two cells.
    /// </summary>
    public List<GridCell> WideExit()
    {
        List<GridCell> wides = new List<GridCell>();
        
        if (!HasWideExit)
        {
            return wides;
        }

        // we have a desired exit if our cell centre is set and we know where we are going to be rotated
        GridCell center;
        if (DesiredExit != null)
        {
            center = DesiredExit;
        }
        else
        {
            if (RoomExit == null)
            {
                return wides;
            }
            center = RoomExit;
        }

        if (CurrentItemRotation == ItemRotation.RIGHT || CurrentItemRotation == ItemRotation.LEFT)
        {
            GridCell downstairs = GridManager.Instance.GetGridCell(center.GridX, center.GridY - 1);
            
            if (downstairs != null)
            {
                wides.Add(downstairs);
            }

            GridCell upstairs = GridManager.Instance.GetGridCell(center.GridX, center.GridY + 1);
            
            if (upstairs != null)
            {
                wides.Add(upstairs);
            }

            wides.Sort((GridCell c1, GridCell c2) => c2.GridY.CompareTo(c1.GridY)); // give priority to upstairs cell

        }
        else
        {
            GridCell rightstairs = GridManager.Instance.GetGridCell(center.GridX + 1, center.GridY);
            
            if (rightstairs != null)
            {
                wides.Add(rightstairs);
            }

            GridCell leftstairs = GridManager.Instance.GetGridCell(center.GridX - 1, center.GridY);
            
            if (leftstairs != null)
            {
                wides.Add(leftstairs);
            }

            wides.Sort((GridCell c1, GridCell c2) => c1.GridX.CompareTo(c2.GridX)); // give priority to leftwards cell
        }
        
        return wides;
    }

    /// <summary>
    /// Clears the placement paint at the old orientation before turning, then repeats MoveToCell on
    /// the same center so that overlap and validity are recomputed for the new rotation.
    /// </summary>
    public void RotateRoomOnce()
    {
        // clear paint
        this.PaintItem(ItemPlacementState.Free);
        
        CurrentItemRotation = NextQuarterTurn(CurrentItemRotation);
        MoveToCell(CenterCell, true);
        
    }

    /// <summary>
    /// Only stores the rotation; overlap, walls and door cells are not recomputed here.
    /// </summary>
    public void SetRoomRotation(ItemRotation rotation)
    {
        CurrentItemRotation = rotation;
    }

    /// <summary>
    /// Sets the entrance and exit only when the door cell has exactly one outside neighbour; with
    /// none or several, both are left unchanged.
    /// </summary>
    private void MarkDoorPassageCells(GridCell innerDoorCell)
    {
        if (innerDoorCell == null)
        {
            return;
        }
        
        // the cell inside the room is part of a door. The corresponding outside cell is the room exit.
        // there can only be at most one outdoor cell attached to an indoor cell - otherwise, we disallow the placement altogether
        
        List<GridCell> outsideCells = innerDoorCell.GetOuterHospitalCellNeighbours();
        if (outsideCells == null || outsideCells.Count > 1 || outsideCells.Count == 0)
        {
            // more than one cell leading to the door, OR no cells leading to the door.
            return;
        }
        
        GridCell outsideCell = outsideCells[0];
        
        if (outsideCells != null)
        {
            this.RoomExit = outsideCell;
            this.RoomEntrance = innerDoorCell;
        }
    }

    /// <summary>
    /// Offsets the center by the direction times the half size. Example: a 5x5 room centred at
    /// (10,10) with direction (1,0) returns (12,10), the middle of its right edge. CenterCell must
    /// be set.
    /// </summary>
    public override GridCell GetGridCellInDirectionForRotation(ItemRotation rotation)
    {
        UnityEngine.Vector2 direction = RotationDirectionVectors[rotation];
        // floor the center offset, because we always expand to the top/right of the floor when dealing with even grid dimensions
        UnityEngine.Vector2 centerDirection = new UnityEngine.Vector2(direction.x * UnityEngine.Mathf.Floor(CellWidth/2), direction.y * UnityEngine.Mathf.Floor(CellHeight/2));

        return GridManager.Instance.GetGridCell((int) (CenterCell.GridX + centerDirection.x), (int) (CenterCell.GridY + centerDirection.y));
    }
    
    /// <summary>
    /// Scans only the edge cells, those whose offset equals the half width or half height, checks
    /// their neighbours, and collects each distinct room that owns one, skipping this room's own
    /// id.
    /// </summary>
    public List<Room> GetNeighbouringRooms()
    {
        List<Room> neighbours = new List<Room>();
        
        for (int i = 0; i < overlappingCells.Count; i++)
        {
            GridCell overlappingCell = overlappingCells[i];
            
            int offsetX = UnityEngine.Mathf.Abs(CenterCell.GridX - overlappingCell.GridX);
            int offsetY = UnityEngine.Mathf.Abs(CenterCell.GridY - overlappingCell.GridY);

            if (offsetX == this.CellWidth / 2 || offsetY == this.CellHeight / 2)
            {
                // means the cell is either adjacent to the left/top, or adjacent to right/bottom edge.
                // thus, its neighbours will include a neighbour other than a room.
                List<GridCell> cellNeighbours = overlappingCell.GetCellNeighbours(true);
                if (cellNeighbours != null && cellNeighbours.Count != 0)
                {
                    for (int j = 0; j < cellNeighbours.Count; j++)
                    {
                        GridCell neighbour = cellNeighbours[j];
                        
                        // is another room we can add, our own room
                        if (neighbour != null && neighbour.IsRoomOwned && neighbour.OwningRoomId != this.ItemId)
                        {
                            Room neighboursRoom = RoomManager.GetRoomById(neighbour.OwningRoomId, true);
                            if (neighboursRoom != null && !neighbours.Contains(neighboursRoom))
                            {
                                neighbours.Add(neighboursRoom);
                            }
                        }

                    }
                }
            }
        }
        
        return neighbours;
    }
    
    /// <summary>
    /// The exit cell must be prop-free and currently reachable, unlike the wide-exit cells checked
    /// below, which instead only have to be free of room ownership.
    /// </summary>
    private bool IsCellValidForExit(GridCell cell)
    {
        return cell != null && cell.IsPropFree && !cell.IsWalkForbidden && !cell.IsOutside && cell.IsCurrentlyReachable;
    }
    
    private bool IsCellValidForWideExit(GridCell cell)
    {
        return cell != null && !cell.IsRoomOwned && !cell.IsWalkForbidden && !cell.IsOutside;
    }

    #region Grid Management
    /// <summary>
    /// Takes the room off the grid: clears the exit and entrance flags, hides the props for reuse,
    /// rebuilds the walls without this room and removes it both from the placed rooms and from the
    /// construction sites.
    /// </summary>
    public override void RemoveItem()
    {
        base.RemoveItem();

        RoomExit = null;
		RoomEntrance = null;
	    ToggleProps(false);
	    
		UpdateWalls(true);
	    RoomManager.RemoveRoom(this);
	    RoomManager.RemoveConstructionSite(this);
    }

    /// <summary>
    /// Frees only the cells whose owner is still this id, so a cell already claimed by another room
    /// keeps its owner; every cell is dropped from the list either way.
    /// </summary>
    public override void ClearOverlappedCells()
    {
        if (overlappingCells != null)
        {
            for (int i = 0; i < overlappingCells.Count; i++)
            {
                if (overlappingCells[i].OwningRoomId == ItemId)
                {
                    overlappingCells[i].FreeFromRoomOwnership();
                    overlappingCells[i].IsWalkForbidden = false;
                }
            }

            overlappingCells.Clear();
        }
    }

    // mark where we used to be, turn on free/used cells as appropriate
    public override void BeginRelocation()
    {
        base.BeginRelocation();

        // The entrance has to be saved before RemoveItem sets RoomEntrance to null.
        this.oldRoomEntrance = this.RoomEntrance;

        RemoveItem();
        OverlapCells();
        PaintItem(ItemPlacementState.ValidPlacement);

        RoomUIController.RoomDeselected();

    }

    #endregion

    /// <summary>
    /// Checks only the four corners derived from the half sizes: the room fits when all four exist
    /// and none is outside. Example: a 3x3 room at (5,5) tests (4,6), (4,4), (6,4) and (6,6).
    /// </summary>
    public override bool CanFitOntoCell(GridCell centerCell)
    {
        if (centerCell == null)
        {
            return false;
        }

        List<GridCell> overlappingCells = new List<GridCell>
        {GridManager.Instance.GetGridCell(centerCell.GridX - centerToTopCellX, centerCell.GridY + centerToTopCellY),
            GridManager.Instance.GetGridCell(centerCell.GridX - centerToTopCellX, centerCell.GridY - centerToTopCellY),
            GridManager.Instance.GetGridCell(centerCell.GridX + centerToTopCellX, centerCell.GridY - centerToTopCellY),
            GridManager.Instance.GetGridCell(centerCell.GridX + centerToTopCellX, centerCell.GridY + centerToTopCellY)};
			
		for (int i = 0; i < overlappingCells.Count; i++)
		{
			if (overlappingCells[i] == null || overlappingCells[i].IsOutside)
			{
				return false;
			}
		}

        return true;
    }

    public override bool IsGridCellValid(GridCell cell)
    {
        return cell.IsRoomAvailable;
    }
    
    

    public override bool CanBeMoved()
    {
        // only rooms that are open and no longer under construction can be moved.
        return  !IsUnderConstruction && IsRoomOpen;
    }
    /// <summary>
    /// Removes the room from the attempted spot, lets base restore its position, rebuilds the door
    /// from the saved entrance and runs FinishRoomPlacement again. CanRevertRelocation is still
    /// true during that call, so the level replay is skipped; the saved entrance is cleared only
    /// afterwards.
    /// </summary>
    public override void CancelRelocation()
    {
        RemoveItem();
        base.CancelRelocation();

        MarkDoorPassageCells(oldRoomEntrance);
        FinishRoomPlacement();
        
        oldRoomEntrance = null;
    }

	public override bool CanRevertRelocation()
	{
		return oldRoomEntrance != null;
	}
	
	// patient and all staff interaction positions and rotations.
	#region prop interaction helper
    public UnityEngine.Vector3 GetPatientInteractionPosition(int interactionIndex)
    {
        UnityEngine.GameObject patientHelper = GetPatientHelper(interactionIndex);
        if (patientHelper == null)
        {
            return CenterCell.Position;
        }

        return patientHelper.transform.position;
    }

    /// <summary>
    /// Uses the helper's world rotation, turned by an extra Constants.Rotation180 for LEFT and
    /// RIGHT rotations; returns identity when there is no helper.
    /// </summary>
    public UnityEngine.Quaternion GetPatientInteractionRotation(int interactionIndex)
    {
        UnityEngine.GameObject patientHelper = GetPatientHelper(interactionIndex);
        if (patientHelper == null)
        {
            return UnityEngine.Quaternion.identity;
        }

        UnityEngine.Vector3 euler = patientHelper.transform.rotation.eulerAngles;
        if (CurrentItemRotation == ItemRotation.LEFT || CurrentItemRotation == ItemRotation.RIGHT)
        {
            euler += Constants.Rotation180;
        }

        return UnityEngine.Quaternion.Euler(euler);
    }

    /// <summary>
    /// Same fallback as the patient position: the center cell's position when no staff helper is
    /// found.
    /// </summary>
    public UnityEngine.Vector3 GetStaffInteractionPosition(int interactionIndex)
    {
        UnityEngine.GameObject staffHelper = GetStaffHelper(interactionIndex);
        if (staffHelper == null)
        {
            return CenterCell.Position;
        }

        return staffHelper.transform.position;
    }

    /// <summary>
    /// Same handling as the patient rotation, using the staff helper.
    /// </summary>
    public UnityEngine.Quaternion GetStaffInteractionRotation(int interactionIndex)
    {
        UnityEngine.GameObject staffHelper = GetStaffHelper(interactionIndex);
        if (staffHelper == null)
        {
            return UnityEngine.Quaternion.identity;
        }

        UnityEngine.Vector3 euler = staffHelper.transform.rotation.eulerAngles;
        if (CurrentItemRotation == ItemRotation.LEFT || CurrentItemRotation == ItemRotation.RIGHT)
        {
            euler += Constants.Rotation180;
        }

        return UnityEngine.Quaternion.Euler(euler);
    }

    /// <summary>
    /// A helper is returned only when the room has exactly one prop and the index is not negative;
    /// otherwise the result is null and callers fall back to center or identity.
    /// </summary>
    public UnityEngine.GameObject GetPatientHelper(int index)
    {
        // only one prop per room at the moment
        if (RoomProps == null || RoomProps.Count != 1 || RoomProps[0] == null || index < 0)
        {
            return null;
        }

        return RoomProps[0].PropController.GetPatientHelper(index);
    }

    public UnityEngine.GameObject GetStaffHelper(int index)
    {
        // only one prop per room at the moment
        if (RoomProps == null || RoomProps.Count != 1 || RoomProps[0] == null || index < 0)
        {
            return null;
        }

        return RoomProps[0].PropController.GetStaffHelper(index);
    }
    #endregion
	
    // serving functionality
    public int PersonsWalkingToRoom
    {
        get
        {
            if (TreatmentSlots == null)
            {
                return 0;
            }
            int count = 0;
            for(int i = 0; i < TreatmentSlots.Count; i++)
            {
                if (TreatmentSlots[i] != null && !TreatmentSlots[i].IsActive && !TreatmentSlots[i].IsAvailable)
                {
                    count++;
                }
            }

            return count;
        }
    }

    public bool IsCurrentlyTreatingPatient
    {
        get
        {
            if (TreatmentSlots == null || TreatmentSlots.Count == 0)
            {
                return false;
            }

            for (int i = 0; i < TreatmentSlots.Count; i++)
            {
                if (TreatmentSlots[i] != null && TreatmentSlots[i].IsActive)
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Returns the smallest remaining time among active slots, or 0 when none is active. Example:
    /// active slots with 12 and 5 left plus an idle slot return 5.
    /// </summary>
    public float SlotsMinRemainingTime
    {
        get
        {
            if (TreatmentSlots.Count == 0)
            {
                return 0;
            }

            RoomTreatmentSlot desiredSlot = null;
            float minTimeRemaining = float.MaxValue;
            for(int i = 0; i < TreatmentSlots.Count; i++)
            {
                if (TreatmentSlots[i].IsActive && TreatmentSlots[i].GetRemainingTime() < minTimeRemaining)
                {
                    desiredSlot = TreatmentSlots[i];
                    minTimeRemaining = desiredSlot.GetRemainingTime();
                }
            }

            if (desiredSlot != null)
            {
                return desiredSlot.GetRemainingTime();
            }

            return 0;
        }
    }

    /// <summary>
    /// The next person is called in only when base agrees, the room is open and active, the doctor
    /// isn't resting if one is required, and a slot is still free.
    /// </summary>
    public override bool ShouldHandleQueue()
    {
        return base.ShouldHandleQueue() && IsRoomOpen && IsRoomActive && (!RequiresDoctor || !IsStaffMemberResting()) && HasSlotRoom();
    }

    /// <summary>
    /// The first PersonsWalkingToRoom queue entries are already walking in, so the next person to
    /// call sits at that index. Example: with 2 walking and a queue of 5, index 2 is called. A null
    /// entry is removed instead, and the same index is tried again later.
    /// </summary>
    public void CallInNextPerson()
    {
        if (PersonsWalkingToRoom >= PersonQueue.Count)
        {
            return;
        }

        Person person = PersonQueue[PersonsWalkingToRoom];
        
        
        if (person != null)
        {
            person.FinishedQueuingForRoom(this);
            RoomTreatmentSlot nextAvailableSlot = NextAvailableSlot();
            if (nextAvailableSlot == null)
            {
                UnityEngine.Debug.LogError("Cannot begin treating " + person.GetName() + " in room " + GetDebugDesc() + ", because no available slot could be found!");
                return;
            }
            nextAvailableSlot.InitSlot(person);
        }
        else
        {
            PersonQueue.RemoveAt(PersonsWalkingToRoom);
        }

	}

    /// <summary>
    /// Returns the first available slot in list order, or null when all slots are taken.
    /// </summary>
    public RoomTreatmentSlot NextAvailableSlot()
    {
        for (int i = 0; i < TreatmentSlots.Count; i++)
        {
            if (TreatmentSlots[i] != null && TreatmentSlots[i].IsAvailable)
            {
                return TreatmentSlots[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Counts as resting any doctor who wants to rest, is resting or is in any state other than
    /// InTreatment, so a doctor who is away blocks the queue.
    /// </summary>
    public bool IsStaffMemberResting()
    {
        return CurrentDoctor != null && (CurrentDoctor.ShouldRest || CurrentDoctor.CurrentDoctorState != Doctor.DoctorState.InTreatment || CurrentDoctor.IsResting);
    }

    public float GetRemainingStaffRestTime()
    {
        if (RequiresDoctor && CurrentDoctor != null && CurrentDoctor.IsResting && CurrentDoctor.RestTimer != null)
        {
            return CurrentDoctor.RestTimer.TimeRemaining;
        }

        return 0f;
    }

    public void SetRelocationStartTime(DateTime startTime)
	{
		this.relocationStartTime = startTime;
	}
	
	/// <summary>
	/// Adds the same delay to every slot, whether or not it is in use.
	/// </summary>
	public void DelaySlotsEndTime(float time)
	{
		if (TreatmentSlots != null)
		{
			for (int i = 0; i < TreatmentSlots.Count; i++)
			{
				TreatmentSlots[i].IncreaseSlotTime(time);
			}
		}
	}

    public void UpdateRoomSlots(float time)
    {
        for (int i = 0; i < TreatmentSlots.Count; i++)
        {
            TreatmentSlots[i].Update(time);
        }
    }

    /// <summary>
    /// Cancels the treatment in each occupied slot; queued people are told the room stopped working
    /// only when the room is no longer active.
    /// </summary>
    public void CancelPeopleRoomInteraction()
    {
        for (int i = 0; i < TreatmentSlots.Count; i++)
        {
            if (TreatmentSlots[i].CurrentPerson != null)
            {
                TreatmentSlots[i].CancelTreatment();
            }
        }

        if (!IsRoomActive)
        {
            for (int i = PersonQueue.Count - 1; i >= 0; i--)
            {
                if (PersonQueue[i] != null)
                {
                    PersonQueue[i].CurrentRoomStoppedWorking();
                }

            }
        }
    }
    
    /// <summary>
    /// Staff and patients take different branches; the tutorial is notified in either case,
    /// including for a person who is neither.
    /// </summary>
    public void TreatPersonAtRoom(Person person, float timeSkipped = 0.0f)
    {
        if (person == null)
        {
            return;
        }


        if (person is Staff)
        {
            TreatStaffAtRoom(person as Staff);
        }
        else if (person is Patient)
        {
            TreatPatientAtRoom(person as Patient, timeSkipped);
        }

        TutorialActionManager.TreatmentFinished(this, person, timeSkipped);

    }

    /// <summary>
    /// Only the staff room counts as staff treatment; it ends rest as completed and restores 7% of
    /// the missing happiness. Example: a maximum of 100 and a current value of 60 give +2.8, so
    /// happiness becomes 62.8.
    /// </summary>
    private void TreatStaffAtRoom(Staff staff)
    {
        if (staff == null)
        {
            return;
        }
        
        // staff 'treatment' only happens during rest in TV/Staff Room.
        if (RoomType != RoomType.StaffRoom)
        {
            return;
        }

        staff.RestComplete(true);
        float happinessDifference = staff.MaxHappiness - staff.Happiness;
        float happinessBonus = happinessDifference * 0.07f; 
                
        staff.Happiness += happinessBonus;
    }
    
    /// <summary>
    /// Credits the doctor, adds the health and happiness bonuses, adds the skip bonus when time was
    /// skipped, records the treatment, adds income to StoredMoney and lowers condition. Finally it
    /// shows floating text with the gains.
    /// </summary>
    private void TreatPatientAtRoom(Patient patient, float timeSkipped = 0.0f)
    {
        if (patient == null)
        {
            return;
        }

        float previousHealth = patient.Health;
        float previousHappiness = patient.Happiness;
        
        if (CurrentDoctor != null)
        {
            CurrentDoctor.TreatedPatientAtRoom();
        }

        float healthBonus = GetTotalTreatmentHealthBonus();
        
        patient.Health += healthBonus;

        float happinessBonus = GetTotalTreatmentHappinessBonus();

        patient.Happiness += happinessBonus;

        if (timeSkipped > 0.0f)
        {
            GrantInstantTreatmentBonusToPatient(patient, timeSkipped);
        }

        patient.TreatedAtRoom(this.RoomType);

        StoredMoney += GetTotalIncomePerTreatment();

        ReduceConditionAfterTreatment();

        // send out VFX for happiness and heatlh.
        int healthDelta = (int) (patient.Health - previousHealth);
        int happinessDelta = (int) (patient.Happiness - previousHappiness);

        // When the measured change is 0 or less, the floating text shows the computed bonus
        // instead.
        if (healthDelta <= 0)
        {
            healthDelta = (int) GetTotalTreatmentHealthBonus();
        }

        if (happinessDelta <= 0)
        {
            happinessDelta = (int) GetTotalTreatmentHappinessBonus();
        }

        VFXManager.Instance.CreateWorldTextParticles(patient.Position + new UnityEngine.Vector3(-0.3f, 0.5f, 0.3f), WorldVFXType.WorldHealthUp, healthDelta, 0f, 1.25f, 0.5f);
        VFXManager.Instance.CreateWorldTextParticlesAtObject(patient, WorldVFXType.WorldHappinessUp, happinessDelta, 1f, 1f, 0.5f);

    }

    /// <summary>
    /// Example: an instant cost of 4 adds 5 happiness and 5 health.
    /// </summary>
    private void GrantInstantTreatmentBonusToPatient(Patient patient, float timeSkipped)
    {
        if (patient == null)
        {
            return;
        }
        
        // only happens for patients, not for staff members (VIPs are patients so this applies to them too).
        
        // get the cost of what we could have paid using diamonds. Affects the bonus treatment.
        int instantCost = PersonManager.GetInstantTreatmentCost(timeSkipped);
        
        // award 1 + CostOfInstant Time in diamonds happiness and health
        float bonusHappiness = 1 + instantCost;
        float bonusHealth = 1 + instantCost;


        patient.Happiness += bonusHappiness;
        patient.Health += bonusHealth;

    }

    /// <summary>
    /// Goes through the RoomCondition setter, so reaching 0 breaks the room and the value never
    /// drops below 0.
    /// </summary>
    private void ReduceConditionAfterTreatment()
    {
        RoomCondition -= HossimSettings.ConditionCostPerPatient;
    }
    
    /// <summary>
    /// Turns away null people and anyone arriving while the room is closed or inactive.
    /// Non-patients are accepted only into the staff room, and only while a slot is free;
    /// patient-typed people must be Patient instances. Base has the final say.
    /// </summary>
    public override bool CanEnqueuePerson(Person person)
    {
        if (!IsRoomOpen)
        {
            return false;
        }
        
        if (person == null)
        {
            return false;
        }

        // room is inactive
        if (!IsRoomActive)
        {
            return false;
        }

        // need staff person to enqueue in staff room
        if (person.PersonType != PersonType.Patient)
        {
            if (RoomType != RoomType.StaffRoom)
            {
                return false;
            }

            if (!HasSlotRoom())
            {
                return false;
            }
        }
        else
        {
            if (!(person is Patient))
            {
                return false;
            }
        }


        return base.CanEnqueuePerson(person);
    }

	/// <summary>
	/// During the guided tutorial a VIP patient is forced to the head of the queue. The staff room
	/// calls someone in right after enqueuing rather than waiting for the next UpdateStep.
	/// </summary>
	public override void EnqueuePerson(Person person, int position = -1)
	{
		if (!CanEnqueuePerson(person))
		{
			return;
		}

        if (TutorialManager.Instance.IsGuidedTutorialActive)
        {
            Patient patient = person as Patient;
            // everyone has to line up after a VIP if a VIP in queue.
            // this way, the VIPs can never sneak past the player's placement in the tutorial.

            if (patient != null && patient.PatientClass == PatientClass.Vip)
            {
                UnityEngine.Debug.Log("enqueuing VIP patient at head of queue during tutorial!");
                position = 0;
            }
        }

		base.EnqueuePerson(person, position);
        
		if (RoomType == RoomType.StaffRoom)
		{
			CallInNextPerson();
		}
	}
	
    /// <summary>
    /// The active count plus the walking count must stay below AllowedPeople. Example: with 3
    /// allowed, 1 active and 1 walking the result is true; with 2 active and 1 walking it is false.
    /// </summary>
    public bool HasSlotRoom()
    {
        if (TreatmentSlots == null || TreatmentSlots.Count == 0)
        {
            return false;
        }

        int notBeingTreated = 0;
        for (int i = 0; i < TreatmentSlots.Count; i++)
        {
            if (TreatmentSlots[i] != null && TreatmentSlots[i].IsActive)
            {
                notBeingTreated++;
            }
        }

        return notBeingTreated + PersonsWalkingToRoom < AllowedPeople;
    }
    

    /// <summary>
    /// The cafe and the toilet are the only types whose treatment can't be made instant.
    /// </summary>
    public bool CanTreatmentBeInstant()
    {
        // cafe and toilet need actual duration
        return RoomType != RoomType.Cafe && RoomType != RoomType.Toilet;
    }

    public bool RequiresStaff
    {
        get
        {
            // Handyman closets need staff even though they need no doctor, which is what gives
            // them a staff slot in Init.
            return RequiresDoctor || RoomType == RoomType.HandymanCloset;
        }
    }

	/// <summary>
	/// Reads slot 0 only; the as cast gives null when the assigned staff member isn't a Doctor, and
	/// no staff slot also gives null.
	/// </summary>
	public Doctor CurrentDoctor
	{
		get
		{
			if (StaffSlots.Count > 0)
			{
				return StaffSlots[0].Staff as Doctor;
			}

			return null;
		}
	}
	
	/// <summary>
	/// A specific slot is tried first when it belongs to this room and accepts the staff member;
	/// otherwise the first accepting slot is used. Returns false when none accepts.
	/// </summary>
	public virtual bool StaffAssigned(Staff staff, RoomStaffSlot slot = null)
    {
		if (slot != null && StaffSlots.Contains(slot) && slot.CanAssignStaff(staff))
		{
			slot.AssignStaff(staff);
			return true;
		}

        for (int i = 0; i < StaffSlots.Count; i++)
        {
            if (StaffSlots[i] != null && StaffSlots[i].CanAssignStaff(staff))
            {
                StaffSlots[i].AssignStaff(staff);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Clears every slot holding this staff member.
    /// </summary>
    public virtual void StaffRemoved(Staff staff)
    {
        for (int i = 0; i < StaffSlots.Count; i++)
        {
            if (StaffSlots[i] != null && StaffSlots[i].Staff == staff)
            {
                StaffSlots[i].RemoveStaff(staff);
            }
        }
    }

	public Staff GetStaffAt(int index)
	{
		RoomStaffSlot slot = GetStaffSlotAt(index);
		if (slot == null)
		{
			return null;
		}

		return slot.Staff;
	}
	
	/// <summary>
	/// Returns null for any index outside the slot list instead of throwing.
	/// </summary>
	public RoomStaffSlot GetStaffSlotAt(int index)
	{
		if (index >= 0 && index < StaffSlots.Count)
		{
			return StaffSlots[index];
		}

		return null;
	}


    /// <summary>
    /// Equipment income is added before the beauty multiplier, so the beauty bonus also applies to
    /// it. Example: base 100, equipment +20 and a beauty bonus of 0.1 give 120 + 12 = 132,
    /// truncated to an int.
    /// </summary>
    public int GetTotalIncomePerTreatment()
    {
        float income = BaseTreatmentIncome;

        income += GetEquipmentIncomeBonus();
        
        BeautyQualityLevel beautyLevel = AestheticsNeedManager.Instance.GetCurrentBeautyQualityLevel();
        if (beautyLevel != null)
        {
            income += income * beautyLevel.TreatmentIncomeBonus;
        }
        
        return (int) income;
    }

    /// <summary>
    /// The equipment time bonus is subtracted from the base treatment time.
    /// </summary>
    public float GetTotalTreatmentTime()
    {
        float time = BaseTreatmentTime;

        return time - GetTreatmentTimeBonus();
    }
    
    public float GetTotalTreatmentHealthBonus()
    {
        float bonus = 0f;

        bonus += GetBaseTreatmentHealthBonus();
        
        return bonus + GetEquipmentHealthBonus();
    }

    /// <summary>
    /// The doctor's skill is scaled by the global boost and then by beauty. Example: skill 10,
    /// boost 0.2 and beauty 0.1 give 10, then 12, then 13.2; with no doctor the result is 0.
    /// </summary>
    public float GetBaseTreatmentHealthBonus()
    {
        float bonus = 0f;
        if (CurrentDoctor != null)
        {
            int doctorBonus = CurrentDoctor.SkillCheck();
            bonus += doctorBonus;
        }
        
        bonus += bonus * HospitalGlobalEffects.Instance.PatientHealthBoost;
        
        BeautyQualityLevel beautyLevel = AestheticsNeedManager.Instance.GetCurrentBeautyQualityLevel();
        if (beautyLevel != null)
        {
            bonus += bonus * beautyLevel.TreatmentHealthBonus;
        }

        return bonus;
    }

    /// <summary>
    /// The league bonus scales the sum of the base and equipment bonuses. Example: base 8,
    /// equipment 2 and a league factor of 0.5 give 10 + 5 = 15.
    /// </summary>
    public float GetTotalTreatmentHappinessBonus()
    {
        float bonus = 0f;

        bonus = GetBaseTreatmentHappinessBonus();
        
        bonus += GetEquipmentHappinessBonus();

        return bonus + GetLeagueHappinessBonus(bonus);
    }

    public float GetLeagueHappinessBonus(float totalHappiness)
    {
        return (totalHappiness * LeagueManager.Instance.GetPatientTreatmentHappinessBonus());
    }
    
    
    public float GetBaseTreatmentHappinessBonus()
    {
        float bonus = 0f;
        if (CurrentDoctor != null)
        {
            int doctorBonus = CurrentDoctor.CharismaCheck();
            bonus += doctorBonus;
        }

        bonus += bonus * HospitalGlobalEffects.Instance.PatientHappinessBoost;
        BeautyQualityLevel beautyLevel = AestheticsNeedManager.Instance.GetCurrentBeautyQualityLevel();
        if (beautyLevel != null)
        {
            bonus += bonus * beautyLevel.TreatmentHappinessBonus;
        }

        return bonus;
    }

    /// <summary>
    /// Only items whose slot reports CanBeUsed count; the same filter applies to the happiness,
    /// income and time bonuses below.
    /// </summary>
    public int GetEquipmentHealthBonus()
    {
        int bonus = 0;
        
        for (int i = 0; i < PermanentEquipment.Count; i++)
        {
            if (PermanentEquipment[i].CanBeUsed())
            {
                bonus += WarehouseItemDefinition.GetItemRoomHealthBonus(PermanentEquipment[i].GetCurrentEquipment());
            }
        }

        return bonus;
    }

    public int GetEquipmentHappinessBonus()
    {
        int bonus = 0;
        for (int i = 0; i < PermanentEquipment.Count; i++)
        {
            if (PermanentEquipment[i].CanBeUsed())
            {
                bonus += WarehouseItemDefinition.GetItemRoomHappinessBonus(PermanentEquipment[i].GetCurrentEquipment());
            }
        }
        
        return bonus;
    }
    
    public int GetEquipmentIncomeBonus()
    {
        int bonus = 0;
        for (int i = 0; i < PermanentEquipment.Count; i++)
        {
            if (PermanentEquipment[i].CanBeUsed())
            {
                bonus += WarehouseItemDefinition.GetItemRoomIncomeBonus(PermanentEquipment[i].GetCurrentEquipment());
            }
        }
        
        return bonus;
    }

    public int GetTreatmentTimeBonus()
    {
        int bonus = 0;
        for (int i = 0; i < PermanentEquipment.Count; i++)
        {
            if (PermanentEquipment[i].CanBeUsed())
            {
                bonus += WarehouseItemDefinition.GetItemRoomTimeBonus(PermanentEquipment[i].GetCurrentEquipment());
            }
        }

        return bonus;
    }


    /// <summary>
    /// The duration comes from RoomManager for the current Level; only the timer and flag are set
    /// here, and the level rises in FinishUpgrade.
    /// </summary>
    public void StartUpgrade(RoomDefinition.RoomLevelDefinition upgrade)
    {
        float upgradeTime = RoomManager.GetRoomUpgradeTime(Level);

        UpgradeTimer = new TimeObject(TimeManager.Now, TimeManager.GetFutureDateTime(upgradeTime));
        IsBeingUpgraded = true;
    }

    /// <summary>
    /// Raises the level, updates the props and controller to match and refreshes the curable
    /// illness list.
    /// </summary>
    public void FinishUpgrade()
    {
        IsBeingUpgraded = false;
        UpgradeTimer = null;
        UpgradeItemOneLevel();
		
		RoomUpgraded();
		
		IllnessManager.UpdateHospitalCurableIllnesses();
    }

    public bool ShouldFinishUpgrade()
    {
        return IsBeingUpgraded && UpgradeTimer != null && UpgradeTimer.HasFinished;
    }

    public override bool CanBeUpgraded()
    {
        return IsUpgradePossible() && CanAffordUpgrade();
    }

    /// <summary>
    /// Requires an open room that is not under construction or already upgrading, base approval, an
    /// existing next level and a player level at least that level's required level.
    /// </summary>
    public bool IsUpgradePossible()
    {
        if (IsUnderConstruction || !IsRoomOpen)
        {
            return false;
        }

        if (IsBeingUpgraded)
        {
            return false;
        }
        
        if (!base.CanBeUpgraded())
        {
            return false;
        }
        
        RoomDefinition.RoomLevelDefinition nextUpgradeLevel = GetNextUpgradeLevel();

        if (nextUpgradeLevel == null || PlayerProfile.CurrentPlayer.Level < nextUpgradeLevel.GetRequiredLevel(RoomType))
        {
            return false;
        }

        return true;
    }

    public bool CanAffordUpgrade()
    {
        int upgradeBlueprintCost = GetUpgradeBlueprintCost();
        if (Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Misc_Blueprint) < upgradeBlueprintCost)
        {
            return false;
        }
        
        int upgradeCost = GetUpgradeCost();
        return PlayerProfile.CurrentPlayer.CanPay(upgradeCost, Currency.Regular);

    }

    /// <summary>
    /// Both checks run before anything is paid; money is taken first, and blueprints are removed
    /// and the analytics event is sent only once that payment succeeds. With payCosts false the
    /// upgrade timer starts with no payment and no event.
    /// </summary>
    public override bool Upgrade(bool payCosts = true)
    {
        if (!IsUpgradePossible())
        {
            return false;
        }

        if (payCosts && !CanAffordUpgrade())
        {
            return false;
        }

        RoomDefinition.RoomLevelDefinition upgradeLevel = GetNextUpgradeLevel();
        
        if (payCosts)
        {
            int cost = GetUpgradeCost();

            if (!PlayerProfile.CurrentPlayer.Pay(cost, Currency.Regular))
            {
                return false;
            }

            int itemCost = GetUpgradeBlueprintCost();
            
            Warehouse.PlayerWarehouse.RemoveItem(WarehouseItemType.Misc_Blueprint, itemCost);

            var itemParams = EventDefinitions.GetWarehouseItemParams(new Dictionary<WarehouseItemType, int>{{WarehouseItemType.Misc_Blueprint, itemCost}});
            var parameters = itemParams
                .Concat(EventDefinitions.GetMoneyParams(cost));

            Dictionary<string, Dictionary<string, string>> purchaseParams = EventDefinitions.CreatePurchaseParams("Construction", "RoomUpgrade", "", parameters.ToArray());
            AnalyticsManager.SendAlleTroBalanceChangeEvent(purchaseParams);
            
        }
      

        StartUpgrade(upgradeLevel);

        return true;
    }

    /// <summary>
    /// Applies the next level's stat changes and then lets base advance; when there is no next
    /// level, it logs a warning and changes nothing.
    /// </summary>
    public override void UpgradeItemOneLevel()
    {
        // this also starts the upgrade.
        RoomDefinition.RoomLevelDefinition upgradeLevel = GetNextUpgradeLevel();

        if (upgradeLevel == null)
        {
            UnityEngine.Debug.LogWarning("Couldn't find next level for room " + RoomType + " at level " + Level);
            return;
        }

        ApplyLevelUpgrade(upgradeLevel);

        base.UpgradeItemOneLevel();
    }

    /// <summary>
    /// Income and storage bonuses are added only when positive, while TimeReduction is added
    /// whenever it is non-zero, so a negative value shortens treatment. AllowedPatients replaces
    /// the allowed count, and slots are added to reach it but never removed.
    /// </summary>
    public virtual void ApplyLevelUpgrade(RoomDefinition.RoomLevelDefinition levelHolder)
    {
        if (levelHolder == null)
        {
            return;
        }

        if (levelHolder.IncomeBonus > 0)
        {
            BaseTreatmentIncome += levelHolder.IncomeBonus;
        }

        if (levelHolder.StorageIncrease > 0)
        {
            MaxStoredMoney += levelHolder.StorageIncrease;
        }

        if (levelHolder.TimeReduction != 0)
        {
            BaseTreatmentTime += levelHolder.TimeReduction;
        }

        AllowedPeople = levelHolder.AllowedPatients;
        for (int i = TreatmentSlots.Count; i < AllowedPeople; i++)
        {
            TreatmentSlots.Add(new RoomTreatmentSlot(this));
        }
    }

    public override bool IsMaxLevel()
    {
        int maxLevel = RoomDefinition.GetRoomMaxLevel(RoomType);

        // Exact match against the type's maximum level.
        return Level == maxLevel;
    }

    public override int GetUpgradeCost()
    {
        RoomDefinition.RoomLevelDefinition upgradeLevel = GetNextUpgradeLevel();
        if (upgradeLevel == null)
        {
            return base.GetUpgradeCost();
        }
        return upgradeLevel.UpgradeCost;
    }

    public RoomDefinition.RoomLevelDefinition GetNextUpgradeLevel()
    {
        return RoomDefinition.GetNextRoomLevel(RoomType, Level);
    }
    
    public int GetUpgradeBlueprintCost()
    {
        RoomDefinition.RoomLevelDefinition upgradeLevel = GetNextUpgradeLevel();
        if (upgradeLevel == null)
        {
            return 0;
        }
        return upgradeLevel.BlueprintCost;
    }

	public void RoomUpgraded()
	{
		for (int i = 0; i < RoomProps.Count; i++)
		{
			if (RoomProps[i] != null)
			{
                RoomProps[i].SetLevel(Level);
            }
		}

		RoomController.RoomUpgraded();
	}
	
    /// <summary>
    /// Example: an upgrade cost of 500 and a reward factor of 0.1 give 50 experience.
    /// </summary>
    public int GetUpgradeExpReward(RoomDefinition.RoomLevelDefinition upgrade)
    {
        if (upgrade == null)
        {
            return 0;
        }
        int rawCost = upgrade.UpgradeCost;

        return (int) (rawCost * HossimSettings.RoomUpgradeExpReward);
    }

    public int GetRankUpExpReward()
    {
        return HossimSettings.RoomRankUpExpReward;
    }




    public int InstantConstructionCost
    {
        get
        {
            // Remaining construction time is truncated to whole units before the cost is looked
            // up; ConstructionTimer must be set.
            return  RoomManager.GetRoomInstantConstructionCost((int) ConstructionTimer.TimeRemaining);
        }
    }

    /// <summary>
    /// Starts the timer, registers the room as a construction site and keeps it closed;
    /// IsUnderConstruction must be set before PlaceConstructionSiteProp, which checks it.
    /// </summary>
    public void InitConstruction()
    {
        DateTime constructionEndTime = TimeManager.GetFutureDateTime(RoomManager.GetRoomConstructionTime(RoomType));
        ConstructionTimer = new TimeObject(TimeManager.Now, constructionEndTime);
        IsUnderConstruction = true;
		
		RoomManager.AddConstructionSite(this);
	    
	    IsRoomOpen = false; // room can definitely not be open.
    

	    PlaceConstructionSiteProp();
    }

    public void UpdateConstruction()
    {
        if (ShouldFinishConstruction())
        {
            this.FinishConstruction();
        }
    }

    private bool ShouldFinishConstruction()
    {
        return ConstructionTimer != null && ConstructionTimer.HasFinished;
    }

    /// <summary>
    /// Refused when the room is already open; on a successful premium payment it finishes
    /// construction, opens the room when needed, refreshes the UI and sends analytics. A failed
    /// payment changes nothing.
    /// </summary>
    public bool FinishInstantConstruction()
    {
        if (IsRoomOpen)
        {
            return false;
        }
        int price = InstantConstructionCost;
        if (PlayerProfile.CurrentPlayer.Pay(price, Currency.Premium))
        {

            FinishConstruction();
            ConstructedRoomSelected();
            UIController.Instance.UpdateUIState();
            UIController.Instance.PlayerReceivedPremiumMoney(-price);

            AnalyticsManager.SendOnlineAnalytics("D_InstantRoomConstruction", AnalyticsManager.DiamondCostDictionary(price));
            var parameters = EventDefinitions.GetDiamondParams(price);

            Dictionary<string, Dictionary<string, string>> purchaseParams = EventDefinitions.CreatePurchaseParams("Construction", "RoomConstructionInstant", RoomType.ToString(), parameters);
            AnalyticsManager.SendAlleTroBalanceChangeEvent(purchaseParams);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Replaces the timer with one that ends now, so CanBeOpened sees it as finished; the room
    /// stays closed until OpenConstructedRoom runs.
    /// </summary>
    public void FinishConstruction()
    {
        IsUnderConstruction = false;
        ConstructionTimer = new TimeObject(TimeManager.Now, TimeManager.Now);
    }


    private void ConstructedRoomSelected()
    {
        if (!ArePropsPlaced)
        {
            OpenConstructedRoom(false);
        }

        TutorialActionManager.RoomConstructed(this);
    }

    /// <summary>
    /// Moves the room from the construction sites to the placed rooms and rechecks room
    /// achievements.
    /// </summary>
    public void OpenRoom()
    {
        IsRoomOpen = true;
        RoomManager.AddRoom(this);
		RoomManager.RemoveConstructionSite(this);
        AchievementsManager.Instance.CheckRoomAchievements();

    }

    /// <summary>
    /// Removes the construction-site prop, which also clears ArePropsPlaced so FinishRoomPlacement
    /// places the real props. A stored room being placed again skips the experience reward and
    /// effects.
    /// </summary>
    public void OpenConstructedRoom(bool isStored)
    {
        if (RoomProps.Count > 0)
        {
            RemoveProps();
        }
		
        ConstructionTimer = null;
		FinishRoomPlacement();
		IllnessManager.UpdateHospitalCurableIllnesses();
        PathManager.Instance.UpdateRoomReachableNeighbourhood(this);
        
        if (!isStored)
        {
            int expReward = GetPlacementExpReward();
            PlayerProfile.CurrentPlayer.ReceiveExp(expReward);
            VFXManager.Instance.CreateClaimParticles(Position, ClaimVFXType.Star, expReward, true);
            VFXManager.Instance.CreateWorldTextParticles(Position, WorldVFXType.WorldExpStringUp, expReward, 0f, 1f, 0.5f);
            VFXManager.Instance.CreateWorldParticles(Position + new UnityEngine.Vector3(0f, -4f, 0f), WorldVFXType.FireworksLarge);
        }
    }

    /// <summary>
    /// Only a closed room with no timer or a finished timer can be opened.
    /// </summary>
    public bool CanBeOpened()
    {
        return !IsRoomOpen && (ConstructionTimer == null || ConstructionTimer.HasFinished);
    }

    public int GetPlacementExpReward()
    {
        int rawCost = RoomDefinition.GetRoomPrice(RoomType);

        return (int) (rawCost * HossimSettings.RoomExpReward);
    }

    /// <summary>
    /// Equips slots in order from the list and stops once the items run out, leaving any remaining
    /// slots as they were.
    /// </summary>
    public void AddEquipment(List<WarehouseItemType> equipmentItems)
    {
        if (PermanentEquipment != null)
        {
            for (int i = 0; i < PermanentEquipment.Count; i++)
            {
                if (i >= equipmentItems.Count)
                {
                    return; // we ran out of items
                }
                PermanentEquipment[i].EquipItem(equipmentItems[i]);
            }
        }
    }

    public bool IsFullyEquipped()
    {
        for (int i = 0; i < PermanentEquipment.Count; i++)
        {
            if (!PermanentEquipment[i].HasEquipment())
            {
                return false;
            }
        }

        return true;
    }

    public List<WarehouseItemType> GetPermanentEquipmentItems()
    {
        List<WarehouseItemType> equipment = new List<WarehouseItemType>();
        for (int i = 0; i < PermanentEquipment.Count; i++)
        {
            equipment.Add(PermanentEquipment[i].GetCurrentEquipment());
        }

        return equipment;
    }


    public override string GetName()
    {
        return roomName;
    }

    public override string GetLongDescription()
    {
        return description;
    }

    /// <summary>
    /// A broken room describes its repair state; otherwise the text gives capacity and who is being
    /// treated, by name for one person or as a count for several.
    /// </summary>
    public override string GetShortDescription()
    {
        string description = string.Empty;
        
        if(IsBrokenDown)
        {
            description = LocalizationManager.GetText("ROOM_DESC_BROKEN_TEXT");
            
            description += "\n";
            
            if (!HandymanSummoned)
            {
                description += LocalizationManager.GetText("ROOM_DESC_NOHANDY_TEXT");
            }
            else
            {
                description += LocalizationManager.GetText("ROOM_DESC_HANDYSUMMONED_TEXT");
            }
        }
        else
        {	
            
            if (AllowedPeople > 0)
            {
                if (AllowedPeople > 1)
                {
                    description = string.Format(LocalizationManager.GetText("ROOM_DESC_CANSERVICE_PLURAL_TEXT"), AllowedPeople);
                }
                else
                {
                    description = string.Format(LocalizationManager.GetText("ROOM_DESC_CANSERVICE_SINGULAR_TEXT"));
                }

                description += "\n";
            }

            if (TreatmentSlots != null && TreatmentSlots.Count > 0)
            {
                List<RoomTreatmentSlot> slotsWithPeople = TreatmentSlots.FindAll(slot => slot != null && slot.IsActive);
                if (slotsWithPeople != null)
                {
                    if (slotsWithPeople.Count == 1)
                    {
                        description += string.Format(LocalizationManager.GetText("ROOM_DESC_TREATING_NAME_TEXT"), slotsWithPeople[0].CurrentPerson.GetName());
                    }
                    else if (slotsWithPeople.Count > 1)
                    {
                        description += string.Format(LocalizationManager.GetText("ROOM_DESC_TREATING_XPEOPLE_TEXT"), slotsWithPeople.Count);
                    }
                }
            }
        }

        return description;
    }

    public override string GetDebugDesc()
    {
        return RoomType + " #" + itemId;
    }

    public string GetDetails()
    {
        return string.Format(LocalizationManager.GetText("LEVEL_TEXT"), Level + 1);
    }

    /// <summary>
    /// A finished but unopened construction is opened first. Otherwise, if a money notification is
    /// due, the money is collected and false is returned, so the room is not selected. Only after
    /// that does normal selection run.
    /// </summary>
    public override bool DetailsSelected()
    {
		
		if (!IsRoomOpen && CanBeOpened())
		{
			ConstructedRoomSelected();
			return true;
		}
		
	    if (ShouldDisplayMoneyNotification())
	    {
		    CollectMoney(true);
		    return false;
	    }

        bool selected = base.DetailsSelected();

		if (selected && IsUnderConstruction)
		{
			AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.BuildingConstruction);
		}

        if (selected)
        {
            RoomUIController.RoomSelected();
            TutorialActionManager.RoomDetailsSelected(this);
        }
        return selected;
    }

    public override void DetailsDeselected()
    {
        base.DetailsDeselected();
        RoomUIController.RoomDeselected();
    }

    public override bool Equals(object obj)
    {
        if (obj == null || !(obj is Room))
        {
            return false;
        }

        Room other = obj as Room;

        // Two rooms are equal when both the id and the center cell match; the hash uses the id
        // only, so equal rooms get equal hashes.
        return other.ItemId == ItemId && other.CenterCell == CenterCell;
    }

    public override int GetHashCode()
    {
        return (int)ItemId;
    }

    /// <summary>
    /// Medical and reception rooms accept a new person while the count is at most their limit, so
    /// the queue can reach limit + 1. Example: with a limit of 5, a queue of 5 still accepts one
    /// more, and 6 refuses. Needs rooms use their own limit, and other types never report room.
    /// </summary>
    public override bool HasQueueRoom()
    {
        if (RoomDefinition.IsRoomDiagnosisRoom(RoomType) || RoomDefinition.IsRoomTreatmentRoom(RoomType) ||
            RoomDefinition.IsRoomReception(RoomType))
        {
            return PersonQueue.Count <= HossimSettings.MaxQueuePositionForMedicalRooms;
        }

        if (RoomDefinition.IsRoomPatientNeedsRelated(RoomType))
        {
            if (PersonQueue.Count <= HossimSettings.MaxQueuePositionForNeeds)
            {
                return true;
            }

            return false;
        }

        return false;
    }

    /// <summary>
    /// Static, so a single counter is shared by all rooms; it starts at 1.
    /// </summary>
    public static int IdGenerator = 1;
}
