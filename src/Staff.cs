/*
 * Abstract base for hospital staff, built on Person. It keeps three clamped base attributes and
 * derives their effective totals, and it manages energy, resting, room assignment and idle
 * wandering. Each total is the base value plus equipment bonuses, minus a penalty that grows as
 * happiness falls below the unhappy threshold; stamina also gets a flat base bonus and a league
 * percentage. CurrentEnergy is capped at total stamina, and EnergyGained sets ShouldRest once
 * energy hits zero. GoToRest then sends the staff member to the nearest staff room or on a timed
 * wandering rest, and RestComplete returns them to their assigned room or makes them inactive.
 * Room assignment rolls back on failure, and removal from a room ends any rest in progress.
 */
using AlleTro.Analytics;
using System.Collections.Generic;
using UnityEngine;

public abstract class Staff : Person
{
    public int ModelVariation;
    public Room AssignedRoom;
    /// <summary>
    /// Seconds left until the next idle wander. WanderingUpdateStep counts it down, and
    /// BecomeInactive zeroes it so the next step wanders at once.
    /// </summary>
    protected float WanderingTimer;

    private int skill;      // Staff skill attribute
    private int charisma;   // Staff charisma attribute
    private int stamina;    // Staff energy attribute

    /// <summary>
    /// Backing field for CurrentEnergy; being protected, derived classes can write it directly and
    /// bypass the setter's clamp.
    /// </summary>
    protected float currentEnergy;
    public List<IEquipmentSlot> EquipmentSlots;
    /// <summary>
    /// ShouldRest is set when energy runs out outside of a rest, and cleared by positive energy in
    /// EnergyGained or by RestComplete. IsResting is set by GoToRest or BeginWanderingRest when a
    /// rest starts, and cleared by RestComplete.
    /// </summary>
    public bool ShouldRest;
    public bool IsResting;
    /// <summary>
    /// Countdown for a wandering rest. BeginWanderingRest creates it and RestComplete sets it to
    /// null; RestTimer falls back to it when no staff room slot applies.
    /// </summary>
    public TimeObject WalkingRestTimer;

    public int Skill
    {
        get 
        { 
            return skill; 
        }
        set
        {
            // Keep skill attribute within predefined min and max bounds
            skill = Mathf.Clamp( value, HossimSettings.MinStaffAttribute, HossimSettings.MaxStaffAttribute);
        }
    }

    public int Charisma
    {
        get
        {
            return charisma;
        }
        set
        {
            // Keep charisma attribute within predefined min and max bounds 
            charisma = Mathf.Clamp(value, HossimSettings.MinStaffAttribute, HossimSettings.MaxStaffAttribute);
        }
    }

    public int Stamina
    {
        get 
        { 
            // Reads add HossimSettings.BaseStaminaBonus on top of the stored value, while the
            // setter clamps and stores the given value as it is, so the returned stamina can
            // exceed MaxStaffAttribute.
            return stamina + HossimSettings.BaseStaminaBonus; 
        }
        set 
        {
           // Keep stamina attribute within predefined min and max bounds 
           stamina = Mathf.Clamp( value, HossimSettings.MinStaffAttribute, HossimSettings.MaxStaffAttribute);
        }
    }

    public float CurrentEnergy
    {
        get 
        { 
            return currentEnergy; 
        }
        set 
        { 
            // Clamped to 0..GetTotalStamina() only at write time. If the total later drops, for
            // example when equipment is removed or the league bonus changes, the stored energy
            // stays above it until the next write.
            currentEnergy = Mathf.Clamp( value, 0, GetTotalStamina()); 
        }
    }

    public abstract bool IsFired();

    protected abstract void CheckHappinessLoss();

    public abstract void StartedWalkingRest();

    public abstract void StartedGoingToStaffRoom();

    public override float MaxHappiness
    {
        get
        {
            return HossimSettings.MaxStaffHappiness;
        }
    }

    #region Equipment
    /// <summary>
    /// Matches items to slots by index, so item i goes into slot i. Items beyond the slot count are
    /// ignored, the loop returns once items run out, and a null slot list does nothing.
    /// </summary>
    public void AddEquipment(List<WarehouseItemType> equipmentItems)
    {
        if (EquipmentSlots != null)
        {
            for (int i = 0; i < EquipmentSlots.Count; i++)
            {
                if (i >= equipmentItems.Count)
                {
                    return;
                }
                EquipmentSlots[i].EquipItem(equipmentItems[i]);
            }
        }
    }

    /// <summary>
    /// True only if every slot reports equipment, and an empty slot list gives true. Unlike the
    /// bonus getters, it does not check for a null list or null slots.
    /// </summary>
    public bool IsFullyEquipped()
    {
        for (int i = 0; i < EquipmentSlots.Count; i++)
        {
            if (!EquipmentSlots[i].HasEquipment())
            {
                return false;
            }
        }
        return true;
    }
    #endregion

    #region Skill
    /// <summary>
    /// Positive total minus the happiness penalty. For example, skill 10 plus 2 from gear gives 12;
    /// a modifier of 0.25 takes int(3.0) = 3 off, leaving 9.
    /// </summary>
    public int GetTotalSkill()
    {
        var positiveBonus = GetTotalPositiveSkill();
        return positiveBonus - GetSkillPenalty();
    }

    public int GetTotalPositiveSkill()
    {
        var skillValue = Skill;
        return skillValue + GetEquipmentSkillBonus();
    }

    /// <summary>
    /// Sums the WarehouseItemDefinition skill bonuses over non-null slots that hold equipment, and
    /// a null slot list gives 0. The stamina and charisma versions below follow the same pattern.
    /// </summary>
    public int GetEquipmentSkillBonus()
    {
        int skillBonus = 0;
        if (EquipmentSlots != null)
        {
            for (int i = 0; i < EquipmentSlots.Count; i++)
            {
                if (EquipmentSlots[i] != null && EquipmentSlots[i].HasEquipment())
                {
                    skillBonus += WarehouseItemDefinition.GetItemSkillBonus(EquipmentSlots[i].GetCurrentEquipment());
                }
            }
        }
        return skillBonus;
    }

    public int GetSkillPenalty()
    {
        int totalSkill = GetTotalPositiveSkill(); // this could be, who knows for how long, total skill - penalty. Causing a feedback loop. Always take it from a fixed point

        // The int cast truncates toward zero, so fractional penalties round down. When the
        // modifier is 0 (staff at or above the unhappy threshold), the penalty is 0.
        return (int)(totalSkill * GetAttributeHappinessModifier());
    }
    #endregion

    #region Stamina
    public int GetTotalStamina()
    {
        var positiveBonus = GetTotalPositiveStamina();
        return positiveBonus - GetStaminaPenalty();
    }

    /// <summary>
    /// The league percentage is applied after the base bonus and equipment. For example, 20 plus 5
    /// from gear gives 25; a 0.1 league factor adds floor(2.5) = 2, giving 27.
    /// </summary>
    public int GetTotalPositiveStamina()
    {
        var staminaValue = Stamina;
        staminaValue += GetEquipmentStaminaBonus();
        var leaguesStaminaBonus = GetLeaguesStaminaBonus(staminaValue);
        return staminaValue + leaguesStaminaBonus;
    }

    /// <summary>
    /// Multiplies the given stamina by the league fraction from LeagueManager and floors the
    /// result, so a product below one point adds nothing.
    /// </summary>
    public int GetLeaguesStaminaBonus(int totalStamina)
    {
        // current effect of being in a league;
        var percentage = totalStamina * LeagueManager.Instance.GetLeagueStaffStaminaBonus();
        return Mathf.FloorToInt(percentage);
    }

    public int GetEquipmentStaminaBonus()
    {
        int staminaBonus = 0;
        if (EquipmentSlots != null)
        {
            for (int i = 0; i < EquipmentSlots.Count; i++)
            {
                if (EquipmentSlots[i] != null && EquipmentSlots[i].HasEquipment())
                {
                    staminaBonus += WarehouseItemDefinition.GetItemStaminaBonus(EquipmentSlots[i].GetCurrentEquipment());
                }
            }
        }
        return staminaBonus;
    }

    public int GetStaminaPenalty()
    {
        return 0; // No penalty affects stamina loss for now (currently only charisma and skill are affected).
    }
    #endregion

    #region Charisma 
    public int GetTotalCharisma()
    {
        var positiveBonus = GetTotalPositiveCharisma();
        return positiveBonus - GetCharismaPenalty();
    }

    public int GetTotalPositiveCharisma()
    {
        var charismaValue = Charisma;        
        return charismaValue + GetEquipmentCharismaBonus();
    }


    public int GetEquipmentCharismaBonus()
    {
        int charismaBonus = 0;
        if (EquipmentSlots != null)
        {
            for (int i = 0; i < EquipmentSlots.Count; i++)
            {
                if (EquipmentSlots[i] != null && EquipmentSlots[i].HasEquipment())
                {
                    charismaBonus += WarehouseItemDefinition.GetItemCharismaBonus(EquipmentSlots[i].GetCurrentEquipment());
                }
            }
        }
        return charismaBonus;
    }

    public int GetCharismaPenalty()
    {
        int totalCharisma = GetTotalPositiveCharisma(); // this could be totalCharisma = GetTotalCharisma(), but that would be a feedback loop!

        return (int)( totalCharisma * GetAttributeHappinessModifier() );
    }
    #endregion

    /// <summary>
    /// Returns the fraction of each attribute taken off as a penalty. It is 0 at or above
    /// UnhappyStaffThreshold; below it the code returns (1 - Happiness / threshold) *
    /// MaxUnhappyStaffAttributeLoss, which is the full maximum loss at zero happiness.
    /// </summary>
    public float GetAttributeHappinessModifier()
    {
        if (Happiness >= HossimSettings.UnhappyStaffThreshold)
        {
            return 0;
        }

        float loss = Happiness / HossimSettings.UnhappyStaffThreshold;
        loss = 1 - loss;
        return loss * HossimSettings.MaxUnhappyStaffAttributeLoss;
    }

    /// <summary>
    /// Staff ignore the entry cell; entering only resets the wandering timer, so the next update
    /// step moves them.
    /// </summary>
    public override void EnterHospital(GridCell entryCell = null)
    {
        BecomeInactive();
    }

    /// <summary>
    /// Leaves the assigned room, which ends any rest and unequips the slots, then unequips every
    /// non-null slot again.
    /// </summary>
    public virtual void LeaveRoomAndHospital()
    {
        RemoveFromRoom(true);
        FinishRoomInteraction();
        for (int i = 0; i < EquipmentSlots.Count; i++)
        {
            if (EquipmentSlots[i] != null)
            {
                EquipmentSlots[i].UnequipItem();
            }
        }
    }

    public override void DeletePerson()
    {
        // Deregisters from StaffManager before Person's own deletion runs.
        StaffManager.Instance.RemoveStaffMember(this);

        base.DeletePerson();
    }

    /// <summary>
    /// AssignedRoom is set before room.StaffAssigned runs. If the room refuses, the previous room
    /// is restored and an error is logged, and a null room is ignored. A successful assignment ends
    /// any rest without refilling energy, and RestComplete then heads for the new room.
    /// </summary>
    public virtual void AssignToRoom(Room room, RoomStaffSlot preferredSlot = null)
    {
        if (room != null)
        {
            Room previousRoom = AssignedRoom;
            AssignedRoom = room;            
            bool wasAssigned = room.StaffAssigned(this, preferredSlot);            

            if (wasAssigned)
            {
                #region Resting
                if( IsResting)
                {
                    RestComplete(false);
                }
                #endregion
            }
            else
            {
                AssignedRoom = previousRoom;
                Debug.LogError("Couldn't assign staff " + GetName() + " to staff slot at room " + room.GetDebugDesc());
            }
        }
    }

    public virtual void RemoveFromRoom( bool unequip = true)
    {
        // Slots are unequipped even when no room is assigned, but only when unequip is true.
        for (int i = 0; i < EquipmentSlots.Count; i++)
        {
            if (EquipmentSlots[i] != null && unequip)
            {
                EquipmentSlots[i].UnequipItem();
            }
        }

        FinishRoomInteraction();

        if( AssignedRoom == null)
        {
            return;
        }

        AssignedRoom.StaffRemoved(this);
        AssignedRoom = null;

        #region Resting
        // Runs after AssignedRoom has been cleared, so RestComplete takes its no-room path and
        // calls BecomeInactive.
        if ( IsResting)
        {
            RestComplete(false);
        }
        #endregion
    }

    public virtual void BecomeInactive()
    {
        // A timer of zero makes ShouldWander true on the next WanderingUpdateStep.
        WanderingTimer = 0f;
    }

    #region Resting
    public bool IsUnhappy
    {
        get
        {
            return Happiness < HossimSettings.UnhappyStaffThreshold;
        }
    }

    /// <summary>
    /// Uses the staff room slot's timer while a staff room is targeted and a slot is held.
    /// Otherwise it returns the wandering rest timer, which is null when no wandering rest is
    /// running.
    /// </summary>
    public TimeObject RestTimer
    {
        get
        {
            if( IsInRestRoom() && CurrentRoomSlot != null)
            {
                return CurrentRoomSlot.SlotTimer;
            }

            return WalkingRestTimer;
        }
    }

    public bool IsInRestRoom()
    {
        // Tests the target room, so this is already true while the staff member is still walking
        // to the staff room.
        return CurrentTargetRoom != null && CurrentTargetRoom.RoomType == RoomType.StaffRoom;
    }

    public virtual bool CanGetTired()
    {
         return !HospitalGlobalEffects.Instance.StaffEnergyLossBlocked;
    }

    /// <summary>
    /// Gains energy or energy loss (as negative) Ticks out as energy per second
    /// </summary>
    public virtual void EnergyGained(int amount)
    {
        // When energy loss is blocked globally, energy is refilled to total stamina and any rest
        // request is dropped, whatever the amount.
        if (!CanGetTired())
        {
                // No chance to get tired or rest if job ( and thus salary also ) is guaranteed
                CurrentEnergy = GetTotalStamina();
                ShouldRest = false;
        }
        else
        {
            // The setter clamps the sum to 0..total stamina, so a large negative amount lands on 0
            // and triggers the rest request below.
            CurrentEnergy += amount;
            if( IsResting)
            {
                // Handle this in the rest update step
            }
            else{

                if (CurrentEnergy <= 0)
                {
                    ShouldRest = true;
                }
                else
                {
                    // Positive energy outside of a rest clears a pending rest request.
                    if (ShouldRest)
                    {
                        ShouldRest = false;
                    }
                    IsResting = false;
                }
            }
        }
    }

    public virtual bool CanRest()
    {
        return !IsResting;
    }

    public virtual void GoToRest()
    {
        // Ends the current room interaction first, before a staff room is chosen.
        FinishRoomInteraction();

        Room requestedStaffRoom = FindNearestStaffRoom();
        // If no staff room exists or none can enqueue this person, the rest is taken by wandering
        // instead.
        if (requestedStaffRoom != null && requestedStaffRoom.CanEnqueuePerson(this))
        {
            this.CurrentDestination = requestedStaffRoom.RoomExit;
            this.CurrentTargetRoom = requestedStaffRoom;
            requestedStaffRoom.EnqueuePerson(this);
            StartedGoingToStaffRoom();
            IsResting = true;
        }
        else
        {
            BeginWanderingRest();
        }
    }

    protected virtual void BeginWanderingRest()
    {
        // Wanders within the assigned room's block, or within an opened block when unassigned. If
        // no cell is found, neither the timer nor IsResting is set, but StartedWalkingRest is
        // still called.
        GridCell destinationCell = NewRandomDestination();
        if (destinationCell != null)
        {
            CurrentDestination = destinationCell;
            CurrentTargetRoom = null;

            // Lower current energy gives a longer rest; see GetRestTime.
            float restTime = GetRestTime(CurrentEnergy);
            WalkingRestTimer = new TimeObject(TimeManager.Now, TimeManager.GetFutureDateTime(restTime));
            IsResting = true;
        }

        StartedWalkingRest();
    }

    /// <summary>
    /// Interpolates linearly from MinStaffWanderingRestTime at full energy to
    /// MaxStaffWanderingRestTime at empty. Zero or negative energy, or zero total stamina (which
    /// would divide by zero), gives the maximum. For example, with min 10, max 30 and energy 25 of
    /// 100: 1 - 0.25 = 0.75, and 0.75 * 20 + 10 = 25.
    /// </summary>
    public float GetRestTime(float energy)
    {
        if (energy <= 0 || GetTotalStamina() == 0)
        {
            return HossimSettings.MaxStaffWanderingRestTime;
        }
        else
        {
            float energyPercent = 1 - (energy / GetTotalStamina());
            float min = HossimSettings.MinStaffWanderingRestTime;
            float max = HossimSettings.MaxStaffWanderingRestTime;

            return energyPercent * (max - min) + min;
        }
    }

    public virtual void ForceRest()
    {
        // Does nothing if already resting, or if energy exactly equals total stamina (a float
        // compared with an int).
        if (this.IsResting || CurrentEnergy == GetTotalStamina())
        {
            return;
        }

        GoToRest();
    }

    /// <summary>
    /// Allows the player to forcibly take a staff out of rest before they are fully rested (decreasing staff happiness velocity)
    /// </summary>
    public virtual void ForceBackToWork()
    {
        // Only a rest with some energy left can be interrupted. RestComplete(false) keeps the
        // current energy instead of refilling it.
        if (!CanForceBackToWork())
        {
            return;
        }

        FinishRoomInteraction();        

        RestComplete(false);

        // Happiness drops in proportion to the missing energy.
        int happinessLoss = GetHappinessLossFromForceBackToWork();

        Happiness -= happinessLoss;
    }

    public virtual bool CanForceBackToWork()
    {
        return IsResting && CurrentEnergy != 0;
    }

    public virtual int GetHappinessLossFromForceBackToWork()
    {
        // Energy is truncated before subtracting. For example, total 100 and energy 60.7 give a
        // deficit of 40, and a multiplier of 2 gives a loss of 80.
        int forceWorkEnergyDeficit = GetTotalStamina() - (int)CurrentEnergy;
        int multi = HossimSettings.ForceWorkHappinessLossPerEnergy;
        return multi * forceWorkEnergyDeficit;
    }

    /// <summary>
    /// Heads back to the assigned room's exit, or becomes inactive if unassigned, and only a full
    /// rest refills energy. The rest flags, room slot and walking timer are cleared in every case.
    /// </summary>
    public virtual void RestComplete( bool fullyRested = true)
    {
        FinishRoomInteraction();

        if (AssignedRoom != null)
        {
            CurrentTargetRoom = AssignedRoom;
            CurrentDestination = AssignedRoom.RoomExit;
        }
        else
        {
            BecomeInactive();
        }

        if( fullyRested)
        {
            CurrentEnergy = GetTotalStamina();
        }

        this.IsResting = false;
        this.ShouldRest = false;
        CurrentRoomSlot = null;
        WalkingRestTimer = null;

    }

    public Room FindNearestStaffRoom()
    {
        var staffRooms = RoomManager.GetPlacedRoomsOfType(RoomType.StaffRoom);


        if (staffRooms.Count == 0)
        {
            return null;
        }


        // Pick the one that gives shortest path for this doctor
        float shortestDistance = 100000;
        // Because the starting distance is 100000, a room at that grid distance or farther is
        // never picked. Null is returned when no staff room can enqueue this person.
        Room bestRoom = null;
        for (int i = 0; i < staffRooms.Count; i++)
        {
            var nextRoom = staffRooms[i];
            if (nextRoom.CanEnqueuePerson(this))
            {
                // use distance, not shortest path, as shortest path is expensive over many doctors
                var distance = nextRoom.CenterCell.GridDistance(CurrentCell);
                if (distance < shortestDistance)
                {
                    shortestDistance = distance;
                    bestRoom = nextRoom;
                }
            }
        }
        return bestRoom;
    }
    #endregion    

    protected void WanderingUpdateStep()
    {
        // Counts down by the update delta. On reaching zero the timer restarts at the interval,
        // even if no new cell is found.
        WanderingTimer -= UpdateDeltaTime;

        if (ShouldWander())
        {
            WanderingTimer = GetWanderingInterval();
            WanderToNewCell();
        }
    }

    protected virtual bool ShouldWander()
    {
        return WanderingTimer <= 0;
    }

    protected virtual float GetWanderingInterval()
    {
        return HossimSettings.StaffMemberWanderingInterval;
    }

    public virtual void WanderToNewCell()
    {
        // The destination changes only when a cell exists and PathTo returns a path to it;
        // otherwise the current destination is kept.
        GridCell destCell = NewRandomDestination();
        Queue<GridCell> path = PathTo(destCell);
        if (destCell != null && path != null)
        {
            CurrentDestination = destCell;
        }
    }

    /// <summary>
    /// Unassigned staff pick among the opened blocks via Choose, and assigned staff stay in the
    /// block of their room's centre cell. PathManager supplies the actual cell, and null is
    /// returned when no block is found.
    /// </summary>
    public virtual GridCell NewRandomDestination()
    {
        GridBlock block = null;
        if (AssignedRoom == null)
        {
            var openBlocks = BlockManager.Instance.GetOpenedBlocks();
            if (openBlocks != null && !openBlocks.IsEmpty())
            {
                block = openBlocks.Choose();
            }
            else
            {
                Debug.LogError("No open block for staff member to wander to!");
            }
        }
        else
        {
            block = BlockManager.Instance.GetBlockById(AssignedRoom.CenterCell.BlockId);
        }

        if (block == null)
        {
            return null;
        }
        else
        {
            return PathManager.Instance.GetWanderingDestinationCell(block.BlockId);
        }
    }

    public override string GetLongDescription()
    {
        return GetShortDescription();
    }

    public override Sprite GetPortrait()
    {
        // The portrait is looked up by person type, gender and portrait index.
        return PersonManager.GetStaffPortrait(PersonType, Gender, GetPortraitIndex());
    }
}
