/*
 * Copies a live Patient into a JSON-serializable record and rebuilds a Patient from one. The
 * Patient constructor copies state in three stages: base data, special-illness data and VIP data.
 * The parameterless constructor used by Json.NET runs Init, which fills empty lists and rolls a
 * starting health and happiness before the deserializer assigns the saved fields.
 * CreatePatientFromContainer makes a patient through PersonManager and copies the stored fields
 * back through InitPerson in the same three stages. For server loads it then calls
 * InitPatientState to move the patient to a spot that matches the saved state.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

public class PatientContainer : PersonContainer
{
	// ==================== base vars ====================

	[JsonProperty(PropertyName = "illness_type")] public IllnessType IllnessType;
	[JsonProperty(PropertyName = "health")] public int Health;
	[JsonProperty(PropertyName = "visited_rooms")] public List<RoomType> VisitedRooms;

	// ==================== status vars ====================

	//payment type
	[JsonProperty(PropertyName = "patient_class")] public PatientClass PatientClass;

	// patient sub class
	[JsonProperty(PropertyName = "patient_subclass")] public PatientSubClass PatientSubClass;

	// if they are queued up this is there position in the queue
	[JsonProperty(PropertyName = "queue_position", NullValueHandling = NullValueHandling.Ignore)] public int? QueuePosition;

	// when the patent's treatment should finish
	[JsonProperty(PropertyName = "treatment_end_time", DefaultValueHandling = DefaultValueHandling.Ignore)] public long TreatmentEndTime;

	/// <summary>
	/// Copied onto the patient by InitBasePatientData; InitPatientState then switches on it to
	/// decide where the patient is placed.
	/// </summary>
	[JsonProperty(PropertyName = "state")] public Patient.PatientState PatientState;

	// the block type of the patient
	[JsonProperty(PropertyName = "blocker_type", DefaultValueHandling = DefaultValueHandling.Ignore)] public int PatientBlockerType;

	// player's level when the patient is admitted
	[JsonProperty(PropertyName = "level_admitted")] public int LevelAdmitted;

	// red / yellow / green rating
	[JsonProperty(PropertyName = "difficulty", DefaultValueHandling = DefaultValueHandling.Ignore)] public int Difficulty;

	[JsonProperty(PropertyName = "col_time", DefaultValueHandling = DefaultValueHandling.Ignore)] public int CollectionTime;

	// these are the groups of the thoughts that the patient has
	[JsonProperty(PropertyName = "patient_thoughts", NullValueHandling = NullValueHandling.Ignore)] public List<ThoughtType> PatientThoughts;

	// the current values of needs
	[JsonProperty(PropertyName = "needs")] public List<int> PatientNeeds;

	// list of which needs they succecussfully / unseccesfully have sated
	[JsonProperty(PropertyName = "needs_sated")] public List<int> SatedNeeds;


	// ==================== special cases 'orthogonal' vars ====================

	// the time at which this patient should leave the hopsital
	[JsonProperty(PropertyName = "leave_time", DefaultValueHandling = DefaultValueHandling.Ignore)] public long HospitalLeaveTime;

	// the patient's special symptoms
	[JsonProperty(PropertyName = "special_symptoms", NullValueHandling = NullValueHandling.Ignore)] public List<SpecialSymptomType> SpecialSymptoms;

	// treatments the patient has seen the player use already
	[JsonProperty(PropertyName = "received_treatments", NullValueHandling = NullValueHandling.Ignore)] public List<TreatmentType> TreatmentsReceived;

	// whether or not the patient has been cured successfully
	[JsonProperty(PropertyName = "cured", DefaultValueHandling = DefaultValueHandling.Ignore)] public bool IsCuredSuccessfully;

	// the current treatment that the plyaer is treating the patient with
	[JsonProperty(PropertyName = "current_treatment", NullValueHandling = NullValueHandling.Ignore)]	public TreatmentType? CurrentTreatment;

	// this is the info about this vip patient
	[JsonProperty(PropertyName = "vip_data", NullValueHandling = NullValueHandling.Ignore)] public PatientVipDataContainer VipData;

	// ==================== functions ====================

	// default constructor
	[JsonConstructor] public PatientContainer()
	{
		Init();
	}

	/// <summary>
	/// Init is not run on this path. With a null patient, this class's lists stay null and its
	/// other fields keep their defaults.
	/// </summary>
	public PatientContainer(Patient patient) : base(patient)
	{
		if (patient == null) { return; }

		SaveBasePatientData(patient);

		SaveSpecialPatientData(patient);

		SaveVipPatientData(patient);
	}

	private void SaveBasePatientData(Patient patient)
	{
		IllnessType = patient.Illness.IllnessType;
		Health = (int)patient.Health;
		// The list constructor copies the rooms in the set's enumeration order.
		VisitedRooms = new List<RoomType>(patient.VisitedRooms);
		var i = 0;
		foreach (var room in patient.VisitedRooms)
		{
			this.VisitedRooms[i] = room;
			i++;
		}

		if (patient.PatientThoughts != null)
		{
			PatientThoughts = new List<ThoughtType>(capacity : patient.PatientThoughts.Count);
			for (var j = 0; j < patient.PatientThoughts.Count; j++)
			{
				PatientThoughts.Add(item : patient.PatientThoughts[j]);
			}
		}

		PatientNeeds = new List<int>();
		SatedNeeds = new List<int>();
		// PatientNeeds gets one value per need type, in enumeration order. InitBasePatientData
		// reads it back by casting list index i to PatientNeedType, so position i is read as the
		// need whose value is i.
		foreach (var type in EnumUtil.GetValues<PatientNeedType>())
		{
			var isSated = patient.IsNeedSated(need : type);
			if (isSated)
			{
				// A sated need is stored as its type with a sign: positive for success, negative
				// for failure. For example, need 3 is stored as 3 if it succeeded and -3 if it
				// failed.
				if (patient.IsNeedSatedSuccessfully(need : type)){ SatedNeeds.Add(item : (int)type); }
				else { SatedNeeds.Add(item : -(int)type); }
			}
			PatientNeeds.Add(item : (int)patient.NeedController.NeedValue(need : type));
		}

		// base->status states
		PatientClass = patient.PatientClass;
		PatientSubClass = patient.PatientSubClass;

		// if the patient is queued up at a room then we need to save the queue position
		PatientState = patient.CurrentPatientState;
		// A queue index is kept only for a Queued patient that has a target room. Otherwise it is
		// null, and NullValueHandling.Ignore leaves it out of the JSON.
		if (patient.CurrentTargetRoom != null && patient.CurrentPatientState == Patient.PatientState.Queued)
		{
			var queuePosition = patient.CurrentTargetRoom.PersonQueue.IndexOf(item : patient);
			QueuePosition = queuePosition;
		}
		else
		{
			QueuePosition = null;
		}

		if (patient.CurrentTargetRoom != null && patient.CurrentRoomSlot != null)
		{
			// If the slot has no timer yet, saving starts one on the live slot that ends after the
			// room's total treatment time, so there is always an end time to store as a Unix
			// timestamp.
			if (patient.CurrentRoomSlot.SlotTimer == null)
			{
				var treatmentEndTime = TimeManager.GetFutureDateTime(patient.CurrentTargetRoom.GetTotalTreatmentTime());
				patient.CurrentRoomSlot.InitSlotTimer(endTime : treatmentEndTime);
			}
			TreatmentEndTime = TimeManager.DateTimeToUnixTimeStamp(time : patient.CurrentRoomSlot.SlotTimer.EndTime);
		}

		if (patient.CurrentBlocker != null)
		{
			// The blocker is stored as an int. A value of 0 means no blocker and is omitted from
			// the JSON by DefaultValueHandling.Ignore.
			PatientBlockerType = (int)patient.CurrentBlocker.GetBlockerType();
		}
		else
		{
			PatientBlockerType = 0;
		}

		LevelAdmitted = patient.LevelAdmitted;
		Difficulty = patient.Difficulty;
	}

	private void SaveSpecialPatientData(Patient patient)
	{
		// Leave time, cure flag, symptoms and treatments are written only for patients with a
		// special illness.
		if (patient == null || !patient.IsIllnessSpecial) { return; }

		if (patient.HospitalLeaveTime != null)
		{
			HospitalLeaveTime = TimeManager.DateTimeToUnixTimeStamp(time : patient.HospitalLeaveTime.EndTime);
		}

		if (patient.IsCuredSuccessfully)
		{
			IsCuredSuccessfully = true;
		}

		if (patient.SpecialSymptoms != null)
		{
			SpecialSymptoms = new List<SpecialSymptomType>();
			for (var i = 0; i < patient.SpecialSymptoms.Count; i++)
			{
				SpecialSymptoms.Add(item : patient.SpecialSymptoms[i]);
			}
		}
		else
		{
			SpecialSymptoms = null;
		}

		if (patient.TreatmentsReceived != null)
		{
			TreatmentsReceived = new List<TreatmentType>();
			for (var i = 0; i < patient.TreatmentsReceived.Count; i++)
			{
				TreatmentsReceived.Add(item : patient.TreatmentsReceived[i]);
			}
		}
		else
		{
			TreatmentsReceived = null;
		}

		// TreatmentType.None is saved as null and left out of the JSON. InitSpecialPatient turns
		// null back into None with ??.
		CurrentTreatment = null;
		if (patient.CurrentTreatment != TreatmentType.None)
		{
			CurrentTreatment = patient.CurrentTreatment;
		}
	}

	private void SaveVipPatientData(Patient patient)
	{
		if (patient == null || patient.VipData == null) { return; }
		VipData = new PatientVipDataContainer(vipData : patient.VipData);
	}

	/// <summary>
	/// Fills any null lists, resets the state to AwaitingAdmission, stamps the current player level
	/// if none is set, then rolls health and happiness. On the JSON path these values are replaced
	/// by whatever the saved data contains.
	/// </summary>
	public void Init()
	{
		if (PatientThoughts == null) { PatientThoughts = new List<ThoughtType>(); }
		if (PatientNeeds == null) { PatientNeeds = new List<int>(); }
		if (SpecialSymptoms == null) { SpecialSymptoms = new List<SpecialSymptomType>(); }
		if (VisitedRooms == null) { VisitedRooms = new List<RoomType>(); }
		if (TreatmentsReceived == null) { TreatmentsReceived = new List<TreatmentType>(); }
		PatientState = Patient.PatientState.AwaitingAdmission;
		// A LevelAdmitted of 0 is treated as unset.
		if (LevelAdmitted == 0) { LevelAdmitted = PlayerProfile.CurrentPlayer.Level; }
		SetInitialHealth();
		SetInitialHappiness();
	}
	
	/// <summary>
	/// Health comes from one of two modes. In the illness mode it is the illness's average starting
	/// health plus or minus the deviation; with average 60 and deviation 10 that is about 50 to 70,
	/// and a VIP gets half, about 25 to 35. Otherwise it is a random value between the configured
	/// minimum and maximum. The result is truncated to an int.
	/// </summary>
	public void SetInitialHealth()
	{
		var newHealth = 0f;

		if (HossimSettings.IllnessDefinedInitialHealth && IllnessType != IllnessType.None)
		{
			var averageHealthDeviation = HossimSettings.IllnessInitialHealthDeviation;
			var illnessObject = IllnessManager.GetIllnessByType(type : IllnessType);

			// An unknown illness returns before Health is assigned, so Health keeps its previous
			// value.
			if (illnessObject == null) { return; }
			var illnessAverageHealth = illnessObject.AverageStartingHealth;
			newHealth = illnessAverageHealth + Random.Range(-averageHealthDeviation, averageHealthDeviation);
			if (PatientClass == PatientClass.Vip) { newHealth /= 2f; }
		}
		else
		{
			newHealth = Random.Range(min : HossimSettings.MinPatientInitialHealth, max : HossimSettings.MaxPatientInitialHealth);
		}
		Health = (int) newHealth;
	}

	/// <summary>
	/// Players at or below MaxPlayerLevelForCertainCure always start patients at 90% of maximum
	/// happiness, for example 90 when the maximum is 100. Other players get the initial value plus
	/// or minus the deviation, truncated to an int.
	/// </summary>
	private void SetInitialHappiness()
	{
		// if the player is under a certain level, make their patients easy to heal, otherwise set their mood randomly
		if (PlayerProfile.CurrentPlayer.Level <= HossimSettings.MaxPlayerLevelForCertainCure)
		{
			Happiness = (int)(HossimSettings.MaxPatientHappiness * 0.9f);
		}
		else
		{
			var initialHappiness = HossimSettings.InitialPatientHappiness;
			var initHappDeviation = HossimSettings.InitialPatientHappinessDeviation;
			var newHappiness = initialHappiness + Random.Range(-initHappDeviation, initHappDeviation);
			Happiness = (int) newHappiness;
		}
	}

	/// <summary>
	/// The patient is created, filled from the stored fields, then registered with PersonManager.
	/// Placement by state happens only for server loads, after the patient is registered.
	/// </summary>
	public Patient CreatePatientFromContainer(bool loadedFromServer = false)
	{
		var patient = PersonManager.NewPatient(container : this);
		InitPerson(person : patient);
		PersonManager.AddPatient(patient: patient);

		// since the patient came from the server we need to re-orient them based off of their state
		if (loadedFromServer)
		{
			InitPatientState(patient : patient);
		}
		return patient;
	}

	/// <summary>
	/// The base person fields are set first. A non-Patient person gets only that base setup. The
	/// model material is replaced last, after illness and class are assigned.
	/// </summary>
	public override void InitPerson(Person person)
	{
		base.InitPerson(person : person);
		if (person == null) { return; }
		var patient = person as Patient;
		if (patient == null) { return; }

		InitBasePatientData(patient : patient);

		InitSpecialPatient(patient : patient);

		InitVipPatient(patient : patient);

		patient.ModelController.ReplaceModelMaterial();
	}

	private void InitBasePatientData(Patient patient)
	{
		patient.Health = Health;
		patient.PatientClass = PatientClass;
		patient.PatientSubClass = PatientSubClass;
		patient.Illness = IllnessManager.GetIllnessByType(type : IllnessType);
		patient.LevelAdmitted = LevelAdmitted;
		patient.Difficulty = Difficulty;
		patient.IsCuredSuccessfully = IsCuredSuccessfully;

		// create the patients internal stats
		patient.InitNeeds();

		// special cases for older characters
		if (patient.IsWalkerGrandma())
		{
			// Walker grandmas and wheelchair grandpas get their own configured movement speeds.
			patient.MovementSpeed = HossimSettings.GrandmaMovementSpeed;
		}
		else if (patient.IsWheelchairGrandpa())
		{
			patient.MovementSpeed = HossimSettings.GrandpaMovementSpeed;
		}

		if (PatientThoughts != null && PatientThoughts.Count > 0)
		{
			for (var i = 0; i < PatientThoughts.Count; i++)
			{
				patient.PatientThoughts.Add(item : PatientThoughts[i]);
			}
		}

		// get the patient's needs
		if (PatientNeeds != null && PatientNeeds.Count > 0)
		{
			for (var i = 0; i < PatientNeeds.Count; i++)
			{
				var needType = (PatientNeedType) i;
				var needValue = PatientNeeds[i];
				patient.SetNeedValue(need: needType, value: needValue);
			}
		}

		// get the patient's needs
		if (SatedNeeds != null && SatedNeeds.Count > 0)
		{
			for (var i = 0; i < SatedNeeds.Count; i++)
			{
				// This decodes the signed storage: the absolute value gives the need type and the
				// sign gives success. For example, -3 re-sates need 3 as failed.
				var adjustedValue = Mathf.Abs(SatedNeeds[i]);
				var needType = (PatientNeedType) adjustedValue;
				var isSuccess = SatedNeeds[i] > 0; //this is so we can store whether or not it was successful in the same integer
				patient.SateNeed(need : needType, success : isSuccess);
			}
		}

		// create visited rooms
		if (VisitedRooms != null)
		{
			// The rooms are rebuilt as a HashSet with RoomTypeComparer, so duplicate rooms
			// collapse into one. Without saved rooms, the set starts empty.
			patient.VisitedRooms = new HashSet<RoomType>(collection : VisitedRooms, comparer : new RoomTypeComparer());
		}
		else
		{
			patient.VisitedRooms = new HashSet<RoomType>(comparer : new RoomTypeComparer());
		}

		// set up their state at this point
		patient.CurrentPatientState = PatientState;
		// Only RandomItemDialog and TutorialDialog blockers are restored; other positive types are
		// skipped. The random dialog is not saved. It is regenerated from this container's
		// name-based seed, admission level and difficulty.
		if (PatientBlockerType != 0 && PatientBlockerType > 0)
		{
			var blockerType = (BlockerType) PatientBlockerType;
			if (blockerType == BlockerType.RandomItemDialog)
			{
				var dialogBlocker = PatientDialogBlocker.GetRandomDialog(container : this);
				PatientBlockerManager.Instance.BlockPatient(patient : patient, blocker: dialogBlocker);
			}
			else if (blockerType == BlockerType.TutorialDialog)
			{
				PatientBlockerManager.Instance.BlockPatientFromBlockerType(patient : patient, type : blockerType);
			}
		}
	}

	private void InitSpecialPatient(Patient patient)
	{
		if (patient == null || !patient.IsIllnessSpecial) { return; }

		// The leave timer is rebuilt to run from now until the saved leave timestamp.
		patient.HospitalLeaveTime = new TimeObject(startTime: TimeManager.Now, endTime: TimeManager.UnixTimeStampToDateTime(unixTimeStamp : HospitalLeaveTime));
		patient.SpecialSymptoms = new List<SpecialSymptomType>();
		if (SpecialSymptoms != null && !SpecialSymptoms.IsEmpty())
		{
			for(var i = 0; i < SpecialSymptoms.Count; i++){
				// Symptom and treatment codes that fail their manager's validity check are dropped
				// while loading.
				if (SpecialSymptomManager.IsSymptomValid(code : (int) SpecialSymptoms[i])){
					patient.SpecialSymptoms.Add(item : SpecialSymptoms[i]);
				}
			}
		}

		if (TreatmentsReceived != null)
		{
			patient.TreatmentsReceived = new List<TreatmentType>();
			for(var i = 0; i < TreatmentsReceived.Count; i++){
				if (TreatmentManager.IsTreatmentCodeValid(code : (int)TreatmentsReceived[i])){
					patient.TreatmentsReceived.Add(item : TreatmentsReceived[i]);
				}
			}
		}

		patient.CurrentTreatment = CurrentTreatment ?? TreatmentType.None;
	}

	private void InitVipPatient(Patient patient)
	{
		if (VipData == null || patient == null) { return; }

		// re-create its vip data
		VipData.InitVipData(vipData : patient.VipData);
		patient.VipData.GenerateRewards();
	}

	// init the position of the patient based off of the patient state
	public void InitPatientState(Patient patient)
	{
		if (patient == null) { return; }
		// Waiting and Blocked patients walk back to their target prop. Queued patients are put
		// back into the prop queue and the room queue at the saved index. RoomInteracting patients
		// are placed in their room with a slot whose timer ends at the saved time. Leaving
		// patients, and any state not listed, are sent out of the hospital. Cured idle patients
		// are checked for a cure, and AwaitingAdmission needs nothing.
		switch (patient.CurrentPatientState)
		{
			case Patient.PatientState.Waiting:
			case Patient.PatientState.Blocked:
				// the target prop could be either a room or a slot
				if (patient.CurrentTargetProp != null)
				{
					patient.GoToProp(targetProp : patient.CurrentTargetProp);
				}
				break;
			case Patient.PatientState.Queued:
				var isAtQueueProp = false;

				// first make sure the patient is at the correct position in the queue if they are queuable
				if (patient.CurrentTargetProp != null)
				{
					isAtQueueProp = true;
					if (patient.CurrentTargetProp.IsQueueable)
					{
						// Without a saved position, the patient is put at index 0 of the queue.
						patient.CurrentTargetProp.EnqueuePerson(person : patient, index : QueuePosition ?? 0);
						patient.WaitNearCurrentProp();
					}
					else
					{
						patient.GoToProp(targetProp : patient.CurrentTargetProp);
					}
				}

				// then enqueue them at their room
				if (patient.CurrentTargetRoom != null)
				{
					patient.CurrentTargetRoom.EnqueuePerson(person : patient, position : QueuePosition ?? 0);
					// The patient waits near the room only when there was no target prop to wait
					// at.
					if (!isAtQueueProp) { patient.WaitNearCurrentRoom(); }
				}
				break;
			case Patient.PatientState.RoomInteracting:
				if (patient.CurrentTargetRoom != null)
				{
					patient.CurrentCell = patient.CurrentTargetRoom.PatientTargetCell;
					patient.CurrentPersonState = Person.PersonState.RoomInteracting;
					patient.PositionModelForRoomInteraction();
					var recentlyAvailable = patient.CurrentTargetRoom.NextAvailableSlot();
					patient.CurrentRoomSlot = recentlyAvailable;
					if (recentlyAvailable != null)
					{
						recentlyAvailable.InitSlot(person : patient);
						recentlyAvailable.BeginTreatment();
						var endTime = TimeManager.UnixTimeStampToDateTime(unixTimeStamp : TreatmentEndTime);
						// InitSlotTimer runs after BeginTreatment with the saved end time, so the
						// treatment resumes toward its original finish time.
						recentlyAvailable.InitSlotTimer(endTime : endTime);
					}
				}
				else
				{
					Debug.LogError(message : "Patient " + patient.GetName() + " is interacting with room, but they don't have a room!");
					// A patient saved as interacting but with no room falls back to Waiting and
					// Idle instead of staying stuck.
					patient.CurrentPatientState = Patient.PatientState.Waiting;
					patient.CurrentPersonState = Person.PersonState.Idle;
				}
				break;
			case Patient.PatientState.Leaving:
				patient.LeftTheHospital();
				break;
			case Patient.PatientState.AwaitingAdmission:
				break;
			case Patient.PatientState.CuredIdle1:
			case Patient.PatientState.CuredIdle2:
				PatientManager.CheckIfPatientIsCured(patient : patient);
				break;
			default:
				// in all other cases (interacting with heal point, etc...) we can just plop them outside of the hospital
				patient.LeftTheHospital();
				break;
		}
	}

	public override Sprite GetPortrait()
	{
		// The portrait is chosen from the stored subclass and illness, so no live Patient is
		// needed.
		return PersonManager.GetPatientPortrait(subclass : this.PatientSubClass, illnessType : this.IllnessType);
	}
}
