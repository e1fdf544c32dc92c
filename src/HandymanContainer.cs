using System;
using Newtonsoft.Json;
using UnityEngine;

public class HandymanContainer : StaffContainer
{
    [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, PropertyName = "timer")]
    public long HandymanTimerEnd;

    [JsonProperty(PropertyName = "state")]
    public Handyman.HandymanState HandymanState = Handyman.HandymanState.ReturningToCloset;

    #region // Constructors
    [JsonConstructor]
    public HandymanContainer()
    {
        this.ModelVariation = UnityEngine.Random.Range(0, 8);
    }

    public HandymanContainer(Handyman handy) : base(handy)
    {
        if (handy == null)
        {
            return;
        }

        this.HandymanState = handy.CurrentHandymanState;

        // serialize handyman timer
        if (handy.HandymanTimer != null)
        {
            HandymanTimerEnd = TimeManager.DateTimeToUnixTimeStamp(handy.HandymanTimer.EndTime);
        }
        else
        {
            HandymanTimerEnd = 0;
        }
    }

    public static HandymanContainer NewRandomHandyman()
    {
        HandymanContainer handymanContainer = new HandymanContainer();
        int currentLevel = PlayerProfile.CurrentPlayer.Level;

        StaffContainer.AssignRandomStaffStats(handymanContainer, currentLevel);

        handymanContainer.Gender = PersonGender.Male;

        handymanContainer.Info = PersonContainer.GenerateRandomInfo(handymanContainer.Gender);

        handymanContainer.Name = PersonContainer.FormName(handymanContainer.Info);

        handymanContainer.UpdateLoadedContainer();

        // handymen spawn anywhere
        handymanContainer.ItemId = -1;

        return handymanContainer;
    }
    #endregion

    [JsonIgnore]
    public override PersonType PersonType
    {
        get
        {
            return PersonType.Handyman;
        }
    }

    public override int GetPortraitIndex()
    {
        return GetPortraitIndex(Gender, ModelVariation, Name);
    }

    public static int GetPortraitIndex(PersonGender gender, int modelVariation, string name)
    {
        // 8 model variations - 4 portraits
        int portraitId = modelVariation % 4;

        // 2 patterns per model
        int patternIndex = name[0].GetHashCode();
        patternIndex %= 2;

        return portraitId * 2 + patternIndex;
    }

    public override Staff CreateStaffFromContainer(bool loadedFromServer = false)
    {
        Handyman newHandy = PersonManager.NewHandyman(this);
        if (newHandy == null)
        {
            return null;
        }

        this.InitPerson(newHandy);
        StaffManager.Instance.AddStaffMember(newHandy);

        if (loadedFromServer)
        {
            InitHandymanState(newHandy);
        }

        return newHandy;
    }

    public override void InitPerson(Person person)
    {
        base.InitPerson(person);

        if (person == null)
        {
            return;
        }

        Handyman newHandy = person as Handyman;
        if (newHandy == null)
        {
            return;
        }

        // set state before setting the parked room, so that we don't get both
        // circular dependent (add handyman to room, then add room to handyman)
        // and (cloud file order is state, then assigned handyman)
        newHandy.CurrentHandymanState = this.HandymanState;

        // get handyman's assigned closet
        if (this.AssignedRoomId != null && this.AssignedRoomId != -1)
        {
            Room room = RoomManager.GetRoomById((long)this.AssignedRoomId, false);
            if (room != null)
            {
                newHandy.AssignedRoom = room;
                if (!room.StaffAssigned(newHandy, null))
                {
                    newHandy.AssignedRoom = null;
                }
            }
        }

        newHandy.CurrentHandymanState = this.HandymanState;

        // for loading handyman's going to fix or resupply timers
        if (HandymanTimerEnd > 0)
        {
            DateTime timerEnd = TimeManager.UnixTimeStampToDateTime(HandymanTimerEnd);
            newHandy.HandymanTimer = new TimeObject(TimeManager.Now, timerEnd);
        }
    }

    protected override void InitStaffEquipment(Staff staff)
    {
        if (staff == null)
        {
            return;
        }

        staff.EquipmentSlots = new System.Collections.Generic.List<IEquipmentSlot>(HossimSettings.StaffEquipmentSlots);

        for (int i = 0; i < HossimSettings.StaffEquipmentSlots; ++i)
        {
            EquipmentSlot slot = new EquipmentSlot();
            slot.Init(EquipmentSlotType.Handyman);
            staff.EquipmentSlots.Add(slot);
        }

        if (this.Equipment != null)
        {
            // Add the staff's equipment to their equipment slots
            staff.AddEquipment(this.GetEquipmentItems());
        }
    }

    public void InitHandymanState(Handyman handy)
    {
        if (handy == null)
        {
            return;
        }

        switch (handy.CurrentHandymanState)
        {
            case Handyman.HandymanState.Resupplying:
            case Handyman.HandymanState.Fixing:
            case Handyman.HandymanState.RestingInStaffRoom:
                // handyman will finish their task after
                // their timer finish
                handy.CurrentPersonState = Person.PersonState.RoomInteracting;
                handy.PositionModelForRoomInteraction();
                break;

            case Handyman.HandymanState.Wandering:
            case Handyman.HandymanState.CleaningCell:
                // wandering and cleaning an empty cell are sibling states that are connected with the wandering interval
                // set this handyman's supplies to a random number
                handy.Supplies = UnityEngine.Random.Range(0, HossimSettings.BaseHandymanSupplies);

                // check if we're supposed to be cleaning a bin prop
                if (handy.CurrentTargetProp != null && handy.CurrentTargetProp.PropType == PropType.Bin)
                {
                    // the bin is in our block region? then walk there
                    // otherwise continue wandering
                    bool binBeingCleaned = FilthManager.BinIsBeingCleaned(handy.CurrentTargetProp);
                    if (binBeingCleaned)
                    {
                        handy.GoToProp(handy.CurrentTargetProp);
                    }
                    else
                    {
                        handy.CurrentTargetProp = null;
                    }
                }
                else
                {
                    handy.CurrentDestination = handy.NewRandomDestination();
                }

                break;

            case Handyman.HandymanState.ReturningToCloset:
            case Handyman.HandymanState.WalkingToFix:
            case Handyman.HandymanState.GoingToStaffRoom:
                // set destination to the target room's exit
                if (handy.CurrentTargetRoom != null)
                {
                    handy.CurrentDestination = handy.CurrentTargetRoom.RoomExit;
                }

                break;

            case Handyman.HandymanState.Leaving:
                // destroy this staff since we're leaving the hospital
                // they should have come back from the FireRoom
                handy.DeletePerson();

                break;
        }
    }
}
