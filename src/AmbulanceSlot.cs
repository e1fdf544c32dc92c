using System;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
///     AmbulanceSlot class represents a single ambulance or helicopter in-game insance (on a given map) capable of fulfilling
///     a special or vip patient mission (individually). Each available ambulance or helicopter slot tracks its availability
///     state
///     (and a return timer if occupied), a patient container, a city patient group and other booleans for its proper data
///     manipulation
/// </summary>
public class AmbulanceSlot {
    /// <summary>
    ///     SlotType denotes the container's ambulance slot class, either Special (ambulance) or VIP (helicopter)
    /// </summary>
    public PatientClass SlotType;

    /// <summary>
    ///     Represents the returning timer object for the ambulance or helicopter mission
    /// </summary>
    public TimeObject ReturnTime;

    /// <summary>
    ///     Holds core patient details which are passed as a special or vip patient generator's param when this ambulance
    ///     is initiated
    /// </summary>
    public PatientContainer TargetContainer;

    /// <summary>
    ///     Holds city patient group details which are passed as a special or vip patient generator's param when this
    ///     ambulance is initiated
    /// </summary>
    public CityPatientGroup CityPatientGroup;

    /// <summary>
    ///     patientMapIndex denotes an int of inital patient state on the map collection of patients. When new ambulance or
    ///     helicopter slot is initiated and a patient arrives at the hospital, this index is passed in order to customize
    ///     a patient removal from the list of patients on the map instance
    /// </summary>
    public int PatientMapIndex;

    /// <summary>
    ///     Ambulance or helicopter holds its bound patient (after its initiation and when a patient appears in the hospital)
    /// </summary>
    public Patient TrackedPatient;

    /// <summary>
    ///     Determines whether the ambulance or helicopter is refuelling after returning with a patient group
    /// </summary>
    public bool IsRefuelling;

    /// <summary>
    ///     Constructor initiates an ambulance / helicopter instance and initiates it with some common data
    /// </summary>
    /// <param name="slotType">A <see cref="PatientClass"/>, determines whether the initial instance will be an ambulance or helicopter</param>
    public AmbulanceSlot(PatientClass slotType) {
        SlotType = slotType;
        TrackedPatient = null;
        TargetContainer = null;
        ReturnTime = null;
        CityPatientGroup = null;
        PatientMapIndex = -1;
    }

    /// <summary>
    ///     Accessor method for determining ambulance or helicopter slot availability
    /// </summary>
    /// <value>Current ambulance or helicopter slot state. If state is true, ambulance/helicopter is not initiated or fulfilling a patient's mission </value>
    public bool IsAvailable => TargetContainer == null && TrackedPatient == null && CityPatientGroup == null;

    /// <summary>
    ///     Accessor method for determining whether ambulance or helicopter slot is tracking any given patient
    /// </summary>
    /// <value>Tracked patient state value. If state is true, ambulance/helicopter has a matching patient</value>
    public bool IsTrackingPatient => TrackedPatient != null;

    /// <summary>
    ///     Initializes new return timer for a given ambulances or helicopter slot instance
    /// </summary>
    public void InitReturnTime(float missionDuration) {
        DateTime futureReturnTimeDate = TimeManager.GetFutureDateTime(missionDuration);

        if (ReturnTime == null)
            ReturnTime = new TimeObject(TimeManager.Now, futureReturnTimeDate);
        else
            ReturnTime.InitTimer(TimeManager.Now, futureReturnTimeDate);
    }

    public void UpdateStep() {
        if (CanReturn()) {
            if (IsRefuelling) {
                FinishRefueling();
            }
            else if (TargetContainer != null) {
                ReturnWithPatient();
            }
            else if (CityPatientGroup != null) {
                ReturnWithGroup();
            }
        }
    }

    private bool CanReturn() {
        return !IsAvailable && ReturnTime != null && ReturnTime.HasFinished;
    }

    public void FinishRefueling() {
        CityPatientGroup = null;
        IsRefuelling = false;
    }

    public Patient ReturnWithPatient() {
        Patient createdPatient = null;

        if (TargetContainer != null) {
            TargetContainer.Init();
            createdPatient = TargetContainer.CreatePatientFromContainer();

            if (SlotType == PatientClass.Vip) {
                GridCell targetEntranceCell = PatientGenerator.HelicopterEntranceSpot;
                createdPatient.EnterHospital(targetEntranceCell);
            }
            else {
                GridCell targetEntranceCell = PatientGenerator.AmbulanceEntranceSpot;
                createdPatient.EnterHospital(targetEntranceCell);
            }


            PersonManager.AddPatient(createdPatient);

            TrackedPatient = createdPatient;
            PatientMapIndex = -1;
        }

        //as far as ambulance object is concerned, there is no target patient left
        TargetContainer = null;
        HospitalAlertManager.Instance.CheckAmbulanceAlert();
        return createdPatient;
    }

    public void SendForPatient(PatientContainer container, int mapIndex) {
        if (container == null)
            return;
        TargetContainer = container;
        int missionLength =
            SpecialPatientGenerator.GetPatientCollectionTime(
                TargetContainer);
        PatientMapIndex = mapIndex;
        InitReturnTime(missionLength);
        HospitalAlertManager.Instance.CheckAmbulanceAlert();
    }

    public void SendForGroup(CityPatientGroup group) {
        CityPatientGroup = group;
        InitReturnTime(group.ReturnTime);
    }

    public void ReturnWithGroup() {
        PatientGenerator.Instance.AdmitPatientGroup(CityPatientGroup);
        InitReturnTime(CityPatientGroup.AmbulanceRecoverTime);
        IsRefuelling = true;
    }

    public void Reset() {
        TrackedPatient = null;
        TargetContainer = null;
        ReturnTime = null;
        CityPatientGroup = null;
        PatientMapIndex = -1;
        IsRefuelling = false;
    }
}

/// <summary>
///     AmbulanceSlotIContainer represents an ambulance or helicopter data instance with all the runtime values crucial for
///     successful initiation and game-flow on save and load actions. It is a copy from an object containing a proper
///     information such as ambulance slot ID, a return timer value, ambulance / helicopter instance availability state,
///     data paths
/// </summary>
public class AmbulanceSlotContainer : DataContainer {
    /// <summary>
    ///     Container denotes patient container which is passed as a special or vip patient generator's param when the
    ///     matching ambulance or helicopter is initiated
    /// </summary>
    [JsonProperty("container", NullValueHandling = NullValueHandling.Ignore)]
    public PatientContainer Container;

    /// <summary>
    ///     CityPatientGroup denotes city patient group which is passed as a special or vip patient generator's param when the
    ///     matching ambulance or helicopter is initiated
    /// </summary>
    [JsonProperty("group_container")]
    public CityPatientGroupContainer GroupContainer;
    
    /// <summary>
    ///     TrackedPatientId denotes a long of the tracked patient's person id. When an ambulance or helicopter instance is initiated
    ///     and a patient appears bound to it, this value will update accordingly
    /// </summary>
    [JsonProperty("patient_id", NullValueHandling = NullValueHandling.Ignore)]
    public long? TrackedPatientId;

    /// <summary>
    ///     ReturnTime denotes unit value of Unix return time timestamp. On a save & load, this value is used to obtain a
    ///     new return end time value accordingly
    /// </summary>
    [JsonProperty("return_time", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public long ReturnTime;

    /// <summary>
    ///     After an ambulance container object is initiated, this int's sole purpose is obtaining a patient index on the
    ///     sent patient generator instance, so when this instance is loaded, it can be accessed
    /// </summary>
    [JsonProperty("map_pos", NullValueHandling = NullValueHandling.Ignore)]
    public int? PatientMapPos;
    
    [JsonProperty("is_refuelling")]
    public bool IsRefuelling;

    [JsonConstructor]
    public AmbulanceSlotContainer() {
    }

    /// <summary>
    ///     Initiates a save and load data object structure for an ambulance or helicopter object
    /// </summary>
    /// <param name="slot">A <see cref="AmbulanceSlot"/>, an ambulance slot reference which will be used as container data provider on a save action</param>
    public AmbulanceSlotContainer(AmbulanceSlot slot) {
        if (slot == null)
            return;

        Container = slot.TargetContainer;
        if (slot.CityPatientGroup != null) {
            GroupContainer = new CityPatientGroupContainer(slot.CityPatientGroup);
        }

        if (slot.TrackedPatient != null)
            TrackedPatientId = slot.TrackedPatient.PersonId;
        else
            TrackedPatientId = null;
        if (slot.PatientMapIndex >= 0)
            PatientMapPos = slot.PatientMapIndex;
        else
            PatientMapPos = null;
        if (slot.ReturnTime != null)
            ReturnTime = TimeManager.DateTimeToUnixTimeStamp(slot.ReturnTime.EndTime);
        this.IsRefuelling = slot.IsRefuelling;
    }

    /// <summary>
    ///     Initiates an ambulance or helicopter slot instance by passing all necessary data about its object slot through
    ///     this container. Ambulance / helicopter instance availability state
    /// </summary>
    /// <param name="slot">A <see cref="AmbulanceSlot"/>, a proper ambulance or helicopter slot instance to be initiated with a data provided from this object</param>
    public void InitAmbulanceSlot(AmbulanceSlot slot) {
        if (slot == null)
            return;

        if (Container != null) {
            slot.TargetContainer = Container;
        }

        if (GroupContainer != null) {
            slot.CityPatientGroup = GroupContainer.InitPatientGroup(slot.CityPatientGroup);
        }

        slot.IsRefuelling = this.IsRefuelling;
        

        if (TrackedPatientId != null) {
            Patient p = PersonManager.GetPatientById(TrackedPatientId.GetValueOrDefault());
            if (p == null)
                return; //patient removal in process
            slot.TrackedPatient = p;
        }

        if (PatientMapPos != null) slot.PatientMapIndex = PatientMapPos.GetValueOrDefault();
        
        DateTime returnTimeDate = TimeManager.UnixTimeStampToDateTime(ReturnTime);
        float missionDuration = (float)TimeManager.GetSecondsUntil(returnTimeDate);
        slot.InitReturnTime(missionDuration);
    }
}
