/*
 * Drives a hospital patient through the simulation. Each UpdateStep dispatches on
 * CurrentPatientState to admission, idle need handling, queue wandering, blocked and cured-idle
 * steps, then drains health and happiness timers and decides whether the patient dies or walks
 * out. Moves between states go through EnqueueAtRoom and EnqueueForProp (to Queued),
 * FinishedQueuingForRoom (to RoomInteracting), TreatedAtRoom (back to Waiting or towards the cured
 * pause) and LeaveHospital (to Leaving), while overrides of the Person base react to arrivals and
 * to moved or removed rooms and props. Need methods forward to a PatientNeedController that
 * InitNeeds must create first, and blocking is shared with PatientBlockerManager through
 * CurrentBlocker. Treatment progress is the set of room types in VisitedRooms, which IsCured and
 * NextRoomToVisit both read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random=UnityEngine.Random;

/// <summary>
/// PatientState runs alongside the base PersonState, and many checks below need both, for example
/// RoomInteracting with a PersonState other than RoomInteracting means still walking to the
/// treatment spot.
/// </summary>
public class Patient : Person
{
	/// <summary>
	/// Waiting means free to pick a need or the next room, Queued means enrolled in a room or prop
	/// queue, and CuredIdle1 then CuredIdle2 are the two timed pauses between the last treatment
	/// and leaving.
	/// </summary>
	public enum PatientState {
		Waiting,
		Queued,
		RoomInteracting,
		Leaving,
		AwaitingAdmission,
		Blocked,
		CuredIdle1,
		CuredIdle2
	}

	/// <summary>
	/// AddPatientThought scans this to drop repeats when repeats are not allowed, and the leaving
	/// status text looks for LongQueueForMedical in it.
	/// </summary>
	public List<ThoughtType> PatientThoughts = new List<ThoughtType>();

	public PatientState CurrentPatientState;

	public PatientClass PatientClass;

	public PatientSubClass PatientSubClass;

	/// <summary>
	/// Written only through the Health setter, which clamps it.
	/// </summary>
	private float health;

	public Illness Illness;

	public int LevelAdmitted;

	public int Difficulty;

	public List<SpecialSymptomType> SpecialSymptoms;

	/// <summary>
	/// Holds treated room types; toilet and cafe visits are not added. Reception here means
	/// admitted, and the illness's treatment room here means cured. It must be assigned before
	/// IsCured, NextRoomToVisit or ApplyRoomTreatmentEffects run, since only HasBeenAdmitted checks
	/// it for null.
	/// </summary>
	public HashSet<RoomType> VisitedRooms;

	public List<TreatmentType> TreatmentsReceived;

	public bool SpecialPatientFinished;

	public TreatmentType CurrentTreatment;

	/// <summary>
	/// Makes FullAutoIdle alternate: cleared after a need is handled so the next idle tick tries
	/// treatment, set again after each enqueue attempt so the following tick looks at needs.
	/// </summary>
	private bool shouldCheckFullAutoNeeds = true;

	/// <summary>
	/// Counted down by the scaled delta from GetHealthLossTimerDelta and reset by
	/// LoseHealthOverTime; EnterHospital replaces this starting value with the illness-based
	/// interval.
	/// </summary>
	private float healthLossTimer = 15f;
	/// <summary>
	/// Unlike the health timer, this counts down by the unscaled delta time, so sitting or need
	/// queues do not slow happiness loss.
	/// </summary>
	private float happinessLossTimer = HossimSettings.HappinessLossBaseInterval;
	/// <summary>
	/// Countdown for the current cured pause: BeginCuredIdle loads the first duration and
	/// CuredIdleStep loads the second.
	/// </summary>
	private float curedIdleTimer = HossimSettings.CuredIdleStepDuration;

	/// <summary>
	/// For special patients, leaving waits until this has finished; null lets the time part of
	/// CheckRemainingPatientTime pass.
	/// </summary>
	public TimeObject HospitalLeaveTime;
	/// <summary>
	/// Set when the patient walks out over a too-long medical queue.
	/// </summary>
	public bool IsAngrilyLeaving;

	public PatientVipData VipData;

	// trackers
	public int MaxNeedPropSeekDistance = HossimSettings.MaxNeedPropSeekDistance;
	public int MaxNeedRoomSeekDistance = HossimSettings.MaxNeedRoomSeekDistance;

	// QUEUING
	private bool hasSatDownInCurrentQueue;
	/// <summary>
	/// Starts at zero and is reset to PatientQueueWanderingInterval on reaching the queue and after
	/// each wander move.
	/// </summary>
	private float queuedWanderingTimer;

	// FILTH
	public GridCell CellMadeFilthy;

	private PatientNeedController needController;
	private PatientBlocker currentBlocker;

	public Patient()
	{
	}

	public override PersonType PersonType {
		get {
			return PersonType.Patient;
		}
	}

	/// <summary>
	/// Every write is clamped between MinPatientHealth and MaxHealth, so a large loss stops at the
	/// minimum; the death and leave checks compare against 0.
	/// </summary>
	public float Health 
	{
		get 
		{
			return health;
		}
		set
		{
			health = Mathf.Clamp(value, HossimSettings.MinPatientHealth, MaxHealth);
		}
	}

	public float MaxHealth
	{
		get 
		{
			return HossimSettings.MaxPatientHealth;
		}
	}

	public override float MaxHappiness
	{
		get 
		{
			return HossimSettings.MaxPatientHappiness;
		}
	}

	/// <summary>
	/// Null-safe: a patient with no Illness counts as not special.
	/// </summary>
	public bool IsIllnessSpecial
	{
		get 
		{ 
			return Illness != null
				&& Illness.IllnessClass == IllnessClass.Special;
		}
	}

	public PatientNeedController NeedController
	{
		get
		{
			return needController;
		}
		set
		{
			needController = value;
		}
	}

	/// <summary>
	/// This and the need helpers below forward to NeedController, so InitNeeds must have run before
	/// any of them.
	/// </summary>
	public PatientNeedController.PatientNeedHolder GetNeedHolder(PatientNeedType need)
	{
		return NeedController.GetNeedHolder(need);
	}

	/// <summary>
	/// Read-modify-write through the controller; any limit on the stored value is left to
	/// SetNeedValue.
	/// </summary>
	public void UpdateNeed(PatientNeedType need, float delta)
	{
		float value = NeedController.GetNeedValue(need);
		NeedController.SetNeedValue(need, value + delta);
	}

	public bool ShouldHandleNeed(PatientNeedType need)
	{
		return NeedController.ShouldHandleNeed(need);
	}

	public bool IsNeedSated(PatientNeedType need)
	{
		return NeedController.IsNeedSated(need);
	}

	public bool IsNeedSatedSuccessfully(PatientNeedType need)
	{
		return NeedController.IsNeedSatedSuccessfully(need);
	}

	public float GetNeedValue(PatientNeedType need)
	{
		return NeedController.GetNeedValue(need);
	}

	public int GetExpectedNeedQuality(PatientNeedType need)
	{
		return NeedController.GetExpectedNeedQuality(need);
	}

	/// <summary>
	/// Takes the patient's expected quality tier for the need and asks the shared manager for that
	/// need type whether this tier means the need is expected at all.
	/// </summary>
	public bool IsNeedExpected(PatientNeedType need)
	{
		int qualityTier = GetExpectedNeedQuality(need);
		return PatientNeedManager.GetNeedManagerForNeed(need).IsNeedExpected(qualityTier);
	}

	public void SetNeedValue(PatientNeedType need, float value)
	{
		NeedController.SetNeedValue(need, value);
	}

	public void SateNeed(PatientNeedType need, bool success)
	{
		NeedController.SateNeed(need, success);
	}

	public void UnsateNeed(PatientNeedType need)
	{
		NeedController.UnsateNeed(need);
	}

	/// <summary>
	/// Replaces any existing controller, so earlier need values are discarded.
	/// </summary>
	public void InitNeeds()
	{
		NeedController = new PatientNeedController(this);
	}

	/// <summary>
	/// True once the illness's treatment room type is in VisitedRooms, whether or not the diagnosis
	/// was right; that outcome is kept in IsCuredSuccessfully.
	/// </summary>
	public bool IsCured ()
	{
		return VisitedRooms.Contains(Illness.TreatmentRoomType);
	}

	public bool IsSpecialCured()
	{
		return IsIllnessSpecial && SpecialPatientFinished;
	}

	/// <summary>
	/// Set by Diagnose to whether the guessed illness matched; AllRoomsVisited, LeaveHospital and
	/// the status texts read it.
	/// </summary>
	public bool IsCuredSuccessfully {get; set;}

	public bool HasBeenAdmitted()
	{
		return VisitedRooms != null && VisitedRooms.Contains(RoomType.Reception);
	}

	/// <summary>
	/// True only for a patient queued for a room with no prop target; wheelchair patients and
	/// toilet or cafe queues do not sit.
	/// </summary>
	private bool shouldSitDownForCurrentQueue {
		get { 
			return CurrentPatientState == PatientState.Queued 
				&& CurrentTargetProp == null
				&& CurrentTargetRoom != null
				&& !IsWheelchairGrandpa()
				&& !RoomDefinition.IsRoomPatientNeedsRelated(CurrentTargetRoom.RoomType);
		}
	}

	public bool IsWalkerGrandma()
	{
		return PatientSubClass == PatientSubClass.OldFemale;
	}

	public bool IsWheelchairGrandpa()
	{
		return PatientSubClass == PatientSubClass.OldMale;
	}

	/// <summary>
	/// Per tick: run the state step, drain stats, then check death before walk-out. States with no
	/// branch here, such as RoomInteracting or Leaving, only get the stat and exit checks.
	/// </summary>
	public override void UpdateStep (float deltaTime)
	{
		base.UpdateStep (deltaTime);

		if (CurrentPatientState == PatientState.AwaitingAdmission)
		{
			AwaitingAdmissionStep();
		}
		else if (CurrentPatientState == PatientState.Waiting)
		{
			// When the blocker manager blocks a Waiting patient, this tick ends early and skips
			// stat loss and the death and leave checks.
			if (PatientBlockerManager.Instance.CheckBlockPatient(this))
			{
				WaitInsideHospital();
				return;
			}
			else 
			{
				FullAutoIdle();
			}
		}
		else if (CurrentPatientState == PatientState.Queued)
		{
			QueuedStep();
		}
		else if (CurrentPatientState == PatientState.Blocked)
		{
			BlockedStep();
		}
		else if (CurrentPatientState == PatientState.CuredIdle1 
			|| CurrentPatientState == PatientState.CuredIdle2)
		{
			CuredIdleStep();
		}
			
		// Uses UpdateDeltaTime from the base class rather than the deltaTime argument.
		CheckStatsLossOverTime(UpdateDeltaTime);

		// Death wins over walking out; Die calls LeaveHospital itself, so at most one of the two
		// runs per tick.
		if (ShouldDie())
		{
			Die();
		}
		else if (ShouldLeaveHospital())
		{
			LeaveHospital();
		}
	}

	/// <summary>
	/// Each walking step is reported to the tutorial, and the camera tracks a VIP while that VIP is
	/// the followed person.
	/// </summary>
	protected override void WalkingStep()
	{
		base.WalkingStep();

		TutorialActionManager.PatientMoved(this, Position);

		// animate camera if we're following this person
		if (PatientClass == PatientClass.Vip 
			&& GameController.Instance.CurrentPerson == this)
		{
			CameraManager.Instance.AnimateCameraOverTarget(Position, true);
		}
	}

	/// <summary>
	/// Idle decision for a Waiting patient who is not blocked: a special patient whose time is up
	/// is sent out, then, only when idle or seated, one auto need is handled or the next treatment
	/// room is sought, depending on shouldCheckFullAutoNeeds.
	/// </summary>
	public void FullAutoIdle()
	{
		if (CheckRemainingPatientTime())
		{
			LeaveHospital();
		}

		// only proceed when not walking
		// when queueing for prop, wander around; when queueing for room, sit on bench
		if (CurrentPersonState != PersonState.Idle
			&& !IsSittingDown())
		{
			return;
		}

		// handle needs on time triggers
		if (HandleAutoNeeds())
		{
			// next time, start with enqueuing at treatment
			shouldCheckFullAutoNeeds = false;
			return;
		}

		// look for a queue, enqueue, go to the room
		TryToEnqueueForTreatment();

		// next time, evaluate needs, they may have passed
		// treating from queue interrupts the queue, and you can be sated while seeking a room
		shouldCheckFullAutoNeeds = true;
	}

	/// <summary>
	/// Runs every tick while awaiting admission. If already targeting a reception, it retries the
	/// enqueue until the room accepts; otherwise it picks the best reception, and when that fails
	/// it registers a reception blocker and wanders inside.
	/// </summary>
	public void AwaitingAdmissionStep()
	{
		// the patient seeks and waits for reception
		if (CurrentTargetRoom != null 
			&& CurrentTargetRoom.RoomType == RoomType.Reception)
		{
			if (CurrentTargetRoom.CanEnqueuePerson(this))
			{
				EnqueueAtRoom(CurrentTargetRoom);
			}
		}
		else 
		{
			// if the patient is new or the reception room died, look for a reception
			Room receptionRoom = PatientManager.FindBestRoom(this, RoomType.Reception);
			// EnqueueAtRoom also returns false for a null room, so a missing reception and a
			// refusing one take the same blocked path.
			bool seekResult = EnqueueAtRoom(receptionRoom);
			if (!seekResult)
			{
				// no reception found, block
				PatientBlockerManager.Instance.BlockPatientSpecificRoom(this, RoomType.Reception);
				WaitInsideHospital();
			}
		}
	}

	private void QueuedStep()
	{
		if (CurrentPatientState != PatientState.Queued)
		{
			return;
		}

		WanderDuringQueue();
	}

	/// <summary>
	/// Acts only when the patient is idle on a cell, has a target room and is not seated. On each
	/// timer expiry it prefers a free bench of a fitting type, otherwise steps to a random
	/// reachable neighbour outside rooms, and stays put if no neighbour qualifies.
	/// </summary>
	private void WanderDuringQueue()
	{
		if (CurrentCell == null)
		{
			return;
		}

		if (CurrentTargetRoom == null) 
		{
			return;
		}

		if (IsSittingDown()
			|| CurrentPersonState != PersonState.Idle)
		{
			return;
		}

		queuedWanderingTimer -= UpdateDeltaTime;
		if (queuedWanderingTimer <= 0f)
		{
			// first, look for a bench
			Prop benchProp = LookForBenchNearCurrentRoom();
			if (benchProp != null)
			{
				GoToProp(benchProp);
			}
			else 
			{
				// pick one of the cells around for a short wander
				List<GridCell> validNeighbours = CurrentCell.GetCellNeighbours(false);
				validNeighbours.Shuffle();
				for (int index = 0; index < validNeighbours.Count; index++ )
				{
					if (validNeighbours[index] != null
						&& validNeighbours[index].IsCurrentlyReachable
						&& !validNeighbours[index].IsRoomOwned)
					{
						CurrentDestination = validNeighbours[index];
						break;
					}
				}
			}

			queuedWanderingTimer = HossimSettings.PatientQueueWanderingInterval;

			// With time simulation on, the timer is set to float.MaxValue so no further wander
			// paths are made until something resets it.
			if (GameStateManager.IsSimulatingTime)
			{
				// the patient is not shown during time simulation and there's no need to make paths, set the timer super high
				queuedWanderingTimer = float.MaxValue;
			}
		}
	}

	/// <summary>
	/// Special patients leave once CheckRemainingPatientTime allows. Others whose blocker has been
	/// cleared drop any prop and go back to idle Waiting, where FullAutoIdle picks them up on a
	/// later tick.
	/// </summary>
	public void BlockedStep()
	{
		if (CurrentPatientState != PatientState.Blocked)
		{
			return;
		}

		if (IsIllnessSpecial)
		{
			if (CheckRemainingPatientTime())
			{
				LeaveHospital();
			}
		}
		else if (CurrentBlocker == null)
		{
			// this may also happen
			FinishPropInteraction();
			CurrentPersonState = PersonState.Idle;
			CurrentPatientState = PatientState.Waiting;
		}
	}

	/// <summary>
	/// Two-phase exit: when the first timer runs out, rewards are granted through AllRoomsVisited
	/// and the second timer starts; when that one runs out, the patient leaves. With durations of 2
	/// and 3 seconds, rewards come 2 s after the pause begins and the patient leaves at 5 s.
	/// </summary>
	public void CuredIdleStep()
	{
		if (CurrentPatientState != PatientState.CuredIdle1
			&& CurrentPatientState != PatientState.CuredIdle2)
		{
			return;
		}

		curedIdleTimer -= UpdateDeltaTime;
		if (curedIdleTimer <= 0f)
		{
			if (CurrentPatientState == PatientState.CuredIdle1)
			{
				AllRoomsVisited();
				CurrentPatientState = PatientState.CuredIdle2;
				curedIdleTimer = HossimSettings.CuredIdleStep2Duration;
			}
			else 
			{
				LeaveHospital();
			}
		}
	}

	/// <summary>
	/// Starts the first cured pause and turns the model to a fixed yaw of -120 degrees.
	/// </summary>
	private void BeginCuredIdle()
	{
		CurrentPatientState = PatientState.CuredIdle1;
		curedIdleTimer = HossimSettings.CuredIdleStepDuration;
		Quaternion newModelDirection = Quaternion.Euler(0, -120, 0);
		ModelController.SetModelRotation(newModelDirection);
	}

	// HEALTH

	void CheckStatsLossOverTime(float deltaTime)
	{
		if (!ShouldCheckStatsLossOverTime())
		{
			return;
		}

		float healthLossTimerDelta = GetHealthLossTimerDelta(deltaTime);
			
		healthLossTimer -= healthLossTimerDelta;
		happinessLossTimer -= deltaTime;

		if (ShouldLoseHealth())
		{
			LoseHealthOverTime();
		}

		if (ShouldLoseHappiness())
		{
			LoseHappinessOverTime();
		}
	}

	/// <summary>
	/// Stat loss pauses while blocked, while leaving, while actually being treated (both states
	/// RoomInteracting) and for special illnesses; walking to the treatment spot under
	/// RoomInteracting still drains.
	/// </summary>
	bool ShouldCheckStatsLossOverTime()
	{
		return CurrentPatientState != PatientState.Blocked 
			&& CurrentPatientState != PatientState.Leaving
			&& !(CurrentPatientState == PatientState.RoomInteracting && CurrentPersonState == PersonState.RoomInteracting)
			&& !IsIllnessSpecial;
	}

	bool ShouldLoseHealth()
	{
		return ShouldCheckStatsLossOverTime() && healthLossTimer <= 0f;
	}

	/// <summary>
	/// Loss starts from the illness amount and is scaled by the current cell's health loss
	/// modifier; a patient with no cell uses modifier 0.
	/// </summary>
	void LoseHealthOverTime()
	{
		float illnessHealthLoss = Illness.HealthLossAmount;

		int healthLossModifier = 0;
		if (CurrentCell != null)
		{
			healthLossModifier = CurrentCell.HealthLossModifier;
		}

		// The modifier is mapped onto the min to max range as a fraction. With min 0, max 10,
		// modifier 4 and illness loss 2, the fraction is 0.4, the factor 1 - 0.2 = 0.8 and the
		// loss 1.6. A modifier at the maximum halves the loss, and one below the minimum raises it
		// above the illness value.
		float healthLossModRange = (float)(healthLossModifier - HossimSettings.MinCellHealthLossReductionModifier)
			/ (HossimSettings.MaxCellHealthLossReductionModifier - HossimSettings.MinCellHealthLossReductionModifier);

		float actualHealthLossAmount = illnessHealthLoss * (1f - 0.5f * healthLossModRange);

		Health -= actualHealthLossAmount;
		// VIPs reset the timer to (interval + 6.5) / 6, so an illness interval of 5.5 gives 2; all
		// other patients get the interval from PlayerStatsManager.
		if (PatientClass == PatientClass.Vip)
		{
			float vipHealthReduction = (Illness.HealthLossInterval + 6.5f) / 6f;
			healthLossTimer = vipHealthReduction;
		}
		else 
		{
			healthLossTimer = PlayerStatsManager.CalculatePatientHealthLossInterval(Illness.HealthLossInterval);
		}
	}

	/// <summary>
	/// Slows the health countdown: 0.5 on a bench, 0.3 when the target room is a need room. The
	/// need-room check runs second, so it wins over sitting: deltaTime 0.1 while seated in a toilet
	/// queue gives 0.03.
	/// </summary>
	float GetHealthLossTimerDelta(float deltaTime)
	{
		float timerDelta = 1f;

		if (IsSittingDown())
		{
			// less fast losing on a bench
			timerDelta = 0.5f;
		}

		if (CurrentTargetRoom != null && RoomDefinition.IsRoomPatientNeedsRelated(CurrentTargetRoom.RoomType))
		{
			// look at me I have needs
			timerDelta = 0.3f;
		}

		return deltaTime * timerDelta;
	}

	// HAPPY

	bool ShouldLoseHappiness()
	{
		return ShouldCheckStatsLossOverTime() && happinessLossTimer <= 0f;
	}

	/// <summary>
	/// Same scaling scheme as health loss, using the cell's happiness modifier and the base
	/// HappinessLossAmount.
	/// </summary>
	void LoseHappinessOverTime()
	{
		float illnessHappinessLoss = HossimSettings.HappinessLossAmount;
		int happinessLossModifier = 0;
		if (CurrentCell != null)
		{
			happinessLossModifier = CurrentCell.HappinessModifier;
		}
		float happinessLossModRange = (float)(happinessLossModifier - HossimSettings.MinCellHappinessModifier)
			/ (HossimSettings.MaxCellHappinessModifier - HossimSettings.MinCellHappinessModifier);
		float actualHappinessLoss = illnessHappinessLoss * (1f - 0.5f * happinessLossModRange);
		// The cell-scaled loss is then adjusted by PatientManager for the patient class before it
		// is subtracted.
		actualHappinessLoss = PatientManager.GetPatientHappinessLoss(actualHappinessLoss, PatientClass);
		Happiness -= actualHappinessLoss;

		float happinessLossTimerReset = PlayerStatsManager.CalculatePatientHappinessLossInterval(PatientSubClass);
		happinessLossTimer = happinessLossTimerReset;
	}

	/// <summary>
	/// Places the patient at the entry cell, sends special patients to a special block and others
	/// to reception (which may already send them out), notifies illness and tutorial tracking, and
	/// then sets the first health loss interval.
	/// </summary>
	public override void EnterHospital(GridCell entryCell = null)
	{
		SetEntryCell(entryCell);

		if (IsIllnessSpecial)
		{
			// special patients stay at the entrance/lobby until an appropriate trigger activates
			PatientBlockerManager.Instance.BlockPatientSpecial(this);
			WaitInsideHospital();
		}
		else 
		{
			// non-special patients visit reception
			SeekReceptionRoom();
		}

		IllnessManager.PatientEnteredHospital(this);
		TutorialActionManager.PatientEnteredHospital(this);

		healthLossTimer = PlayerStatsManager.CalculatePatientHealthLossInterval(Illness.HealthLossInterval);
	}

	/// <summary>
	/// A null entry cell falls back to the hospital entrance.
	/// </summary>
	void SetEntryCell(GridCell entryCell = null)
	{
		if (entryCell == null)
		{
			entryCell = Hospital.Instance.HospitalEntrance;
		}

		CurrentCell = entryCell;
	}

	/// <summary>
	/// Checks in order: a too-long need room queue returns the patient to idle Waiting, a too-long
	/// vending queue drops the prop, and a too-long medical queue makes the patient leave angrily.
	/// Each check adds its own thought first, and on true the caller stops its arrival handling.
	/// </summary>
	public bool CheckAbandonQueue()
	{
		if (CheckNeedRoomQueue())
		{
			CurrentPersonState = PersonState.Idle;
			// Dequeue happens before CurrentTargetRoom is cleared, since the room is only
			// reachable through that reference.
			CurrentTargetRoom.DequeuePerson(this);
			CurrentPatientState = PatientState.Waiting;
			CurrentTargetRoom = null;
			FinishPropInteraction();
			return true;
		}
		else if (CheckPropQueue())
		{
			FinishPropInteraction();
			return true;
		}
		else if (CheckMedicalRoomQueue())
		{
			PatientThoughtManager.Instance.AddThought(CurrentTargetRoom.CenterCell, ThoughtType.LongQueueForMedical);
			AddPatientThought(ThoughtType.LongQueueForMedical);
			CurrentTargetRoom.DequeuePerson(this);
			CurrentTargetRoom = null;
			FinishPropInteraction();
			LeaveHospital();
			IsAngrilyLeaving = true;
			return true;
		}
		else 
		{
			return false;
		}
	}

	/// <summary>
	/// Only vending machine queues are checked; a position beyond MaxQueuePositionForNeeds
	/// abandons.
	/// </summary>
	private bool CheckPropQueue()
	{
		if (CurrentTargetProp == null)
		{
			return false;
		}

		if (CurrentTargetProp.IsVendingMachine)
		{
			int queuePos = CurrentTargetProp.GetPersonQueuePosition(this);
			if (queuePos > HossimSettings.MaxQueuePositionForNeeds)
			{
				PatientThoughtManager.Instance.AddThought(CurrentTargetProp.CenterCell, ThoughtType.LongQueueForFood);
				AddPatientThought(ThoughtType.LongQueueForFood);
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Cafe and toilet queues are abandoned past MaxQueuePositionForNeeds, and the toilet case also
	/// marks the need as sated unsuccessfully; other need room types return false.
	/// </summary>
	private bool CheckNeedRoomQueue()
	{
		// returns true if the queue is too long and the patient is abandoning it
		if (CurrentTargetRoom == null || !RoomDefinition.IsRoomPatientNeedsRelated(CurrentTargetRoom.RoomType))
		{
			return false;
		}

		int queuePos = CurrentTargetRoom.GetPersonQueuePosition(this);

		if (CurrentTargetRoom.RoomType == RoomType.Cafe)
		{
			if (queuePos > HossimSettings.MaxQueuePositionForNeeds)
			{
				PatientThoughtManager.Instance.AddThought(CurrentTargetRoom.CenterCell, ThoughtType.LongQueueForFood);
				AddPatientThought(ThoughtType.LongQueueForFood);
				return true;
			}
			else 
			{
				return false;
			}
		}
		else if (CurrentTargetRoom.RoomType == RoomType.Toilet)
		{
			// With a limit of 3, position 4 abandons and position 3 stays.
			if (queuePos > HossimSettings.MaxQueuePositionForNeeds)
			{
				SateNeed(PatientNeedType.Toilet, false);
				PatientThoughtManager.Instance.AddThought(CurrentTargetRoom.CenterCell, ThoughtType.LongQueueForToilet);
				AddPatientThought(ThoughtType.LongQueueForToilet);
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Applies only to non-need rooms, for non-special patients, and not to a VIP during the guided
	/// tutorial.
	/// </summary>
	private bool CheckMedicalRoomQueue()
	{
		if (CurrentTargetRoom == null || RoomDefinition.IsRoomPatientNeedsRelated(CurrentTargetRoom.RoomType))
		{
			return false;
		}

		if (IsIllnessSpecial)
		{
			return false;		// special patients never leave queues
		}

		if (PatientClass == PatientClass.Vip
			&& TutorialManager.Instance.IsGuidedTutorialActive)
		{
			return false;		// no leaving during guided tutorial
		}

		int queueTooLongPosition = HossimSettings.MaxQueuePositionForMedicalRooms;
		int queuePosition = CurrentTargetRoom.GetPersonQueuePosition(this);
		// A setting of -1 turns the limit off. With a limit of 5, position 6 abandons and 5 stays;
		// a position of -1 never exceeds a non-negative limit.
		return queueTooLongPosition != -1
			&& queuePosition > queueTooLongPosition;
		
	}

	/// <summary>
	/// True only for special patients whom the tutorial lets out, once any leave time has finished.
	/// </summary>
	public bool CheckRemainingPatientTime()
	{
		// check if the time is up before letting a person check out
		// special patients should only get there if the symptom is solved
		return IsIllnessSpecial
			&& TutorialActionManager.ShouldSpecialPatientLeaveHospital(this)
			&& (HospitalLeaveTime == null || HospitalLeaveTime.HasFinished);
	}

	/// <summary>
	/// Walk-out applies only from Waiting or Queued, and VIPs are held during the guided tutorial.
	/// Happiness at zero sends anyone out, and health at zero sends out VIPs, whom ShouldDie
	/// excludes.
	/// </summary>
	private bool ShouldLeaveHospital ()
	{
		return (CurrentPatientState == PatientState.Waiting 
			|| CurrentPatientState == PatientState.Queued)
			&& (!(PatientClass == PatientClass.Vip)
				|| !TutorialManager.Instance.IsGuidedTutorialActive)
			&& ( (PatientClass == PatientClass.Vip && Health <= 0f) || Happiness <= 0f) ;
	}
		
	/// <summary>
	/// Leaving is set first so the callbacks triggered below see it. Room and prop use is dropped,
	/// the destination becomes the entrance, and the outcome is reported with IsCuredSuccessfully;
	/// reaching the entrance later triggers LeftTheHospital through ArrivedAtDestination.
	/// </summary>
	public void LeaveHospital ()
	{
		CurrentPatientState = PatientState.Leaving;
		FinishRoomInteraction();
		CancelPropInteraction();
		CurrentDestination = Hospital.Instance.HospitalEntrance;

		if (CurrentTargetProp != null)
		{
			Debug.LogError("Patient " + GetName() + " still has a target prop when leaving the hospital!!! Target prop: " + CurrentTargetProp.GetDebugDesc());
		}

		PatientManager.PatientFinished(this, IsCuredSuccessfully);
	}

	public override void LeftTheHospital()
	{
		base.LeftTheHospital();

		if (PatientClass == PatientClass.Special
			|| PatientClass == PatientClass.Vip)
		{
			SpecialPatientGenerator.SpecialPatientLeftHospital(this);
		}
	}

	/// <summary>
	/// Death needs the PatientDeath setting and excludes special and VIP patients; after that, only
	/// Waiting, Queued, or walking to the treatment spot under RoomInteracting can die, and only at
	/// zero health.
	/// </summary>
	public bool ShouldDie ()
	{
		bool shouldDie = HossimSettings.PatientDeath
			&& !IsIllnessSpecial 
			&& PatientClass != PatientClass.Vip;

		if (!shouldDie)
		{
			return false;
		}
			
		if (CurrentPatientState == PatientState.Waiting
			|| CurrentPatientState == PatientState.Queued)
		{
			return Health <= 0f;
		}
		else if (CurrentPatientState == PatientState.RoomInteracting
			&& CurrentPersonState != PersonState.RoomInteracting)
		{
			// do not die while being treated
			return Health <= 0f;
		}

		return false;
	}

	/// <summary>
	/// Re-checks the conditions, then leaves, reports the death, and calls LeftTheHospital at once
	/// instead of waiting to reach the entrance.
	/// </summary>
	public void Die ()
	{
		if (!ShouldDie())
		{
			return;
		}
		
		LeaveHospital();
		PatientManager.PatientDied(this);
		LeftTheHospital();
	}

	/// <summary>
	/// A correct guess unblocks the patient, immediately blocks them again behind a manual cure
	/// dialog, and counts the diagnosis for achievements and quests. A wrong guess sends the
	/// patient out with IsCuredSuccessfully false.
	/// </summary>
	public bool Diagnose(IllnessType illnessType)
	{
		bool isDiagnosisCorrect = illnessType == Illness.IllnessType;
		IsCuredSuccessfully = isDiagnosisCorrect;

		if (isDiagnosisCorrect)
		{
			PatientBlockerManager.Instance.TryToUnblockPatient(this);

			// this patient will now block until they are cured
			PatientBlockerManager.Instance.BlockPatientWithRandomManualCureDialog(this);

			AchievementsManager.Instance.AddProgress(AchievementType.DiagnosePatients, 1);
			QuestManager.PatientDiagnosed();
		}
		else
		{
			LeaveHospital();
		}

		return isDiagnosisCorrect;
	}

	/// <summary>
	/// Rewards are granted whatever the outcome; the heal particles appear only when cured, judged
	/// by IsSpecialCured for special illnesses and by the diagnosis flag for others.
	/// </summary>
	public void AllRoomsVisited()
	{
		PatientManager.GrantPatientRewards(this);
		bool isCuredFinal = 
			IsIllnessSpecial 
				? IsSpecialCured() 
				: IsCuredSuccessfully;
		
		if (isCuredFinal)
		{
			VFXManager.Instance.CreateWorldParticles(Position + new Vector3(-0.3f, 1f, -0.3f), WorldVFXType.PatientHeal);
		}
	}

	/// <summary>
	/// Queue abandonment is checked before the base handler. A Leaving patient has reached the
	/// entrance and is removed; a Waiting patient whose treatment room is visited starts the cured
	/// pause.
	/// </summary>
	public override void ArrivedAtDestination ()
	{
		// if move finished while in queue, it means the place is free, so leave queue and go in
		if (CheckAbandonQueue())
		{
			return;
		}

		base.ArrivedAtDestination ();

		// check for any destination change triggers
		if (CurrentPatientState == PatientState.Leaving) 
		{
			LeftTheHospital();
			return;
		}

		// if there are no more rooms to visit - we're done!
		if (IsCured ()
			&& CurrentPatientState == PatientState.Waiting)
		{
			// wait around for a little bit to make sure player knows, then leave
			BeginCuredIdle();
		}
	}

	/// <summary>
	/// Four cases. A queued patient may abandon, then either sits on a fitting bench or counts as
	/// having waited and goes idle to wander. A patient on a cell owned by the target room begins
	/// treatment. A relocating room leaves the patient idle. Otherwise the patient walks on to the
	/// room's patient cell.
	/// </summary>
	protected override void ArrivedAtTreatmentRoom ()
	{
		// patient arrived at the treatment room
		if (CurrentPatientState == PatientState.Queued) 
		{
			// if a spot opened up immediately when arriving at room's queue spot, leave the queue for a spot
			if (CheckAbandonQueue())
			{
				return;
			}

			queuedWanderingTimer = HossimSettings.PatientQueueWanderingInterval;
			if (shouldSitDownForCurrentQueue)
			{
				Prop bench = LookForBenchNearCurrentRoom();
				if (bench != null)
				{
					GoToProp(bench);
					return;
				}
				else 
				{
					// not finding a bench is the same as finding one, notify the queue manager
					QueueNeedManager.Instance.PatientWaitedInQueue(this, CurrentTargetRoom);
				}
			}

			// set patient to idle so they can wander in queues
			CurrentPersonState = PersonState.Idle;
		}
		else if (CurrentCell.OwningRoomId == CurrentTargetRoom.ItemId) 
		{
			BeginRoomInteraction();
		}
		else if (CurrentTargetRoom.IsBeingRelocated) 
		{
		 	// room is being relocated, idle in place 
			CurrentPersonState = PersonState.Idle;
		}
		else 
		{
			CurrentDestination = CurrentTargetRoom.PatientTargetCell;
		}
	}

	public override bool ShouldRemakePath()
	{
		return base.ShouldRemakePath();
	}

	/// <summary>
	/// After the base repath, a patient using a prop heads back to it and one still queued for it
	/// waits nearby. Without a prop, blocked patients and destinations inside rooms or on cells
	/// that are not prop-free are replaced by a wait spot in the hospital.
	/// </summary>
	public override void RemakePath()
	{
		base.RemakePath();

		// check whether new destination is safe
		if (CurrentTargetProp != null)
		{
			// check if still using this prop (notable exception: using a WC)
			if (CurrentTargetProp.InteractingPerson == this)
			{
				GoToProp(CurrentTargetProp);
			}
			else 
			{
				WaitNearCurrentProp();
			}
		}
		else 
		{
			if (CurrentPatientState == PatientState.Blocked 
				|| CurrentDestination.IsRoomOwned 
				|| !CurrentDestination.IsPropFree)
			{
				WaitInsideHospital();
			}
			else 
			{
				CurrentDestination = CurrentDestination;
			}
		}
	}

	/// <summary>
	/// When the base moves the patient off an item, a new wait spot is chosen by state: anywhere in
	/// the hospital if blocked, near the prop or near the room if queued.
	/// </summary>
	public override bool ScatterFromItem(GridItem gridItem)
	{
		bool scatterResult = base.ScatterFromItem(gridItem);

		if (scatterResult)
		{
			if (CurrentPatientState == PatientState.Blocked)
			{
				WaitInsideHospital();
			}
			else if (CurrentPatientState == PatientState.Queued
				&& CurrentTargetProp != null)
			{
				WaitNearCurrentProp();
			}
			else if (CurrentPatientState == PatientState.Queued
				&& CurrentTargetRoom != null)
			{
				WaitNearCurrentRoom();
			}
		}

		return scatterResult;
	}
		
	/// <summary>
	/// A missing reception and a refused enqueue both send the patient out, unlike
	/// AwaitingAdmissionStep, which blocks and waits.
	/// </summary>
	public void SeekReceptionRoom ()
	{
		Room reception = PatientManager.FindBestRoom(this, RoomType.Reception);
		if (reception == null)
		{
			// had no target room, leave
			LeaveHospital();
			return;
		}

		bool seekResult = EnqueueAtRoom(reception);
		if (!seekResult)
		{
			// failed to seek any room, leave
			LeaveHospital();
			return;
		}
	}

	/// <summary>
	/// Prefers a free bench, except for wheelchair patients. Otherwise it picks a random cell in
	/// range of the current cell, and stays put when the range lookup returns null or every cell is
	/// filtered out.
	/// </summary>
	public void WaitInsideHospital()
	{
		// cell out in lobby / corridor for now and wait around there
		// no need to sit down, since the cell will have stuff near

		Prop freeBench = null;

		if (!IsWheelchairGrandpa()) 
		{
			// wheelchair grandpas don't seek benches :(
			freeBench = PatientManager.FindFreeBench(this);
		}

		if (freeBench != null)
		{
			GoToProp(freeBench);
		}
		else 
		{
			// The range is 15, or 5 during time simulation.
			int hospitalWanderingArea = 15;
			if (GameStateManager.IsSimulatingTime) 
			{
				// if the game is simulating, patients won't be shown, so keep things simple
				hospitalWanderingArea = 5;
			}
			
			List<GridCell> cellsInRange = GridManager.Instance.GetCellsInRange(CurrentCell, hospitalWanderingArea);
			if (cellsInRange == null)
			{
				return;
			}

			// Keeps only reachable cells that are not in a room, on a room exit, an elevator,
			// outdoors or in the lobby.
			cellsInRange.RemoveAll(
				(GridCell cell) => !cell.IsCurrentlyReachable 
					|| cell.IsRoomOwned
					|| cell.IsRoomExit
					|| cell.IsElevator
					|| cell.IsOutside
					|| cell.IsLobby);

			if (cellsInRange.IsEmpty())
			{
				return;
			}
			int randomCellIndex = Random.Range(0, cellsInRange.Count);
			GridCell waitCell = cellsInRange[randomCellIndex];
			CurrentDestination = waitCell;
		}
	}

	/// <summary>
	/// Uses a bench only when this queue calls for sitting; otherwise it picks a random cell of the
	/// room's reachable neighbourhood, or logs a warning and stays put if that is empty.
	/// </summary>
	public void WaitNearCurrentRoom()
	{
		// cell next to the room exit and wait around there, hope to enqueue again soon
		if (CurrentTargetRoom == null)
		{
			return;
		}

		Prop benchProp = null;
		if (shouldSitDownForCurrentQueue)
		{
			benchProp = LookForBenchNearCurrentRoom();
		}
		if (benchProp != null)
		{
			GoToProp(benchProp);
		}
		else 
		{
			List<GridCell> reachableCells = PathManager.Instance.GetRoomReachableNeighbourhood(CurrentTargetRoom);
			if (reachableCells == null || reachableCells.Count == 0)
			{
				Debug.LogWarning("No reachable neighbourhood near room " + CurrentTargetRoom.GetDebugDesc());
				return;
			}

			int randomCellIndex = Random.Range(0, reachableCells.Count);
			GridCell waitCell = reachableCells[randomCellIndex];
			CurrentDestination = waitCell;
		}
	}

	/// <summary>
	/// Allowed bench types come from the patient's expected queue quality tier; the first free
	/// bench of an allowed type in the nearby list is returned, so the list order decides which
	/// bench is chosen.
	/// </summary>
	private Prop LookForBenchNearCurrentRoom()
	{
		// returns null by default
		// returns the first free bench near the room that fits the expected queue quality

		if (CurrentTargetRoom == null)
		{
			return null;
		}

		Prop benchProp = null;
		int benchQuality = GetExpectedNeedQuality(PatientNeedType.Queue);
		HashSet<PropType> queueBenchTypes = QueueNeedManager.Instance.GetNeedQualityBenches(benchQuality);
		if (queueBenchTypes == null)
		{
			return null;
		}

		List<Prop> benchesNearRoom = PathManager.Instance.GetBenchesNearRoom(CurrentTargetRoom);
		if (benchesNearRoom == null || benchesNearRoom.IsEmpty())
		{
			// return null, no bench found near room
			return null;
		}

		for (int index = 0; index < benchesNearRoom.Count; index++)
		{
			Prop bench = benchesNearRoom[index];
			if (bench != null
				&& bench.FreeToInteract
				&& queueBenchTypes.Contains(bench.PropType))
			{
				benchProp = bench;
				break;
			}
		}

		return benchProp;
	}

	/// <summary>
	/// Reception sends the patient to its exit cell; other rooms pick a random reachable neighbour
	/// of the exit outside any room, falling back to the exit cell itself.
	/// </summary>
	private void WaitNearRoomExit(Room room)
	{
		if (room == null || room.RoomExit == null)
		{
			return;
		}
			
		// Leaving the room: cell outside the room and wait around there
		if (room.RoomType == RoomType.Reception)
		{
			// Reception: wait at exit cell
			CurrentDestination = room.RoomExit;
		}
		else 
		{
			// Regular: wait in reachable cells outside near exit
			List<GridCell> exitNeighbours = room.RoomExit.GetCellNeighbours(false);
			List<GridCell> validNeighbours = new List<GridCell>(exitNeighbours.Count);

			for (int index = 0; index < exitNeighbours.Count; index++)
			{
				GridCell neighbour = exitNeighbours[index];
				if (neighbour != null
					&& neighbour.IsCurrentlyReachable
					&& !neighbour.IsRoomOwned)
				{
					validNeighbours.Add(neighbour);
				}
			}

			if (validNeighbours.IsEmpty())
			{
				CurrentDestination = room.RoomExit;
			}
			else 
			{
				CurrentDestination = validNeighbours.Choose();	
			}
		}
	}

	/// <summary>
	/// Each step feeds the aesthetics need, filth and VIP tracking. CellMadeFilthy holds only the
	/// latest cell and is cleared by any step that does not soil.
	/// </summary>
	public override void CellWalkedOver(GridCell cell)
	{
		base.CellWalkedOver(cell);

		// evaluate needs
		AestheticsNeedManager.Instance.PatientWalkedOverCell(this, cell);

		// evaluate filth
		bool madeFilthy = FilthManager.PatientWalkedOverCell(this, cell);
		if (madeFilthy)
		{
			CellMadeFilthy = cell; 
		}
		else 
		{
			CellMadeFilthy = null;
		}

		if (VipData != null)
		{
			VipData.CellWalkedOver(cell);
		}
	}

	/// <summary>
	/// Any previous prop is released first so its queue is left, then the patient joins the new
	/// queue and waits near it; FinishedQueuingForProp later sends them to use it.
	/// </summary>
	public bool EnqueueForProp(Prop prop)
	{
		if (prop == null)
		{
			return false;
		}

		FinishPropInteraction();
		CurrentTargetProp = prop;
		// Set after FinishPropInteraction, which resets a patient leaving a non-bench prop to
		// Waiting.
		CurrentPatientState = PatientState.Queued;
		CurrentTargetProp.EnqueuePerson(this);
		WaitNearCurrentProp();
		return true;
	}

	public override void FinishedQueuingForProp(Prop prop)
	{
		if (prop != null)
		{
			GoToProp(prop);
		}
	}

	/// <summary>
	/// If the patient holds the prop and is mid-use, they are released, and only for a bench are
	/// they put back on their old cell with the model reset and sent to it again; if they hold it
	/// but have not started, they walk to its new spot. Patients merely queued for it wait near it
	/// again.
	/// </summary>
	public override void CurrentPropMoved()
	{
		if (CurrentTargetProp == null)
		{
			return;
		}

		if (CurrentTargetProp.InteractingPerson == this)
		{
			Prop prop = CurrentTargetProp;
			if (isInteractingWithProp)
			{
				// this situation is rare but needs to be handled, eg when you reposition a toilet from a different angle while another person is using it 
				// (without this check patient doesn't go to its new position)
				GridCell cell = currentCell;
				FinishPropInteraction();
				if (prop.IsBench)
				{
					// keep using bench exception
					CurrentCell = cell;
					ModelController.ResetModelPosition();
					GoToProp(prop);
				}
			}
			else 
			{
				GoToProp(prop);
			}
		}
		else 
		{
			WaitNearCurrentProp();
		}
	}

	/// <summary>
	/// Falls back to waiting near the target room when queued for one; otherwise the patient
	/// returns to Waiting.
	/// </summary>
	public override void CurrentPropRemoved()
	{
		// this shouldn't really happen, but anyway
		FinishPropInteraction();

		if (CurrentTargetRoom != null
			&& CurrentPatientState == PatientState.Queued)
		{
			WaitNearCurrentRoom();
		}
		else 
		{
			CurrentPatientState = PatientState.Waiting;
		}
	}

	/// <summary>
	/// Sitting while queued for a room counts as waiting in that queue. The first bench in a queue
	/// also gives prop happiness, with hasSatDownInCurrentQueue stopping repeats.
	/// </summary>
	public override void BeginPropInteraction()
	{
		base.BeginPropInteraction();

		// check if it's a wait queue
		if (CurrentTargetRoom != null 
			&& CurrentPatientState == PatientState.Queued)
		{
			QueueNeedManager.Instance.PatientWaitedInQueue(this, CurrentTargetRoom, CurrentTargetProp);
		}

		// check if it's a bench
		// ignore vending machine shuffle
		if (CurrentTargetProp != null 
			&& CurrentTargetProp.IsBench
			&& !hasSatDownInCurrentQueue)
		{
			GainPropHappiness(CurrentTargetProp);
			hasSatDownInCurrentQueue = true;
		}
	}
		
	/// <summary>
	/// Leaves the prop's queue before the base finishes the interaction.
	/// </summary>
	public override void FinishPropInteraction()
	{
		// any way the patient finishes:
		if (CurrentTargetProp != null)
		{
			CurrentTargetProp.DequeuePerson(this);
		}

		// The bench check is captured before the base call. Leaving a non-bench prop returns the
		// patient to Waiting, while leaving a bench keeps the state, so a queued patient stays
		// queued.
		bool wasPropNotBench = CurrentTargetProp != null && !CurrentTargetProp.IsBench;

		base.FinishPropInteraction();

		if (wasPropNotBench)
		{
			CurrentPatientState = PatientState.Waiting;	
		}
	}

	/// <summary>
	/// Patients in a room interaction are left alone; queued patients with a target room go back to
	/// waiting near it.
	/// </summary>
	protected override void CancelPropInteraction()
	{
		base.CancelPropInteraction();
		if (CurrentPatientState == PatientState.RoomInteracting)
		{
			return;
		}
		if (CurrentPatientState == PatientState.Queued && CurrentTargetRoom != null)
		{
			// if patient is in queue, wander around
			WaitNearCurrentRoom();
		}
	}

	/// <summary>
	/// Vending machines give happiness and count as having drinks at Drinks quality.
	/// </summary>
	public override void InteractedWithProp (Prop prop)
	{
		if (prop == null)
		{
			return;
		}

		base.InteractedWithProp(prop);
		if (prop.IsVendingMachine)
		{
			// HAPPY: vending machines give happy
			GainPropHappiness(prop);

			DrinksNeedManager.Instance.PatientHadDrinks(this, DrinksNeedQuality.Drinks);
		}
	}

	/// <summary>
	/// The gain depends on prop type and model variation and is shown as floating text above the
	/// patient.
	/// </summary>
	private void GainPropHappiness(Prop prop)
	{
		if (prop == null)
		{
			return;
		}

		int happinessGain = PropDefinition.GetPropHappinessOnUseValue(prop.PropType, prop.ModelVariation);
		Happiness += happinessGain;

		VFXManager.Instance.CreateWorldTextParticles(Position + new Vector3(0f, 1f, 0f), WorldVFXType.WorldHappinessUp, happinessGain);
	}

	/// <summary>
	/// Picks a random cell within 4 steps of the prop's interaction cell, excluding room cells and
	/// the interaction cell itself, and stays put if none remain.
	/// </summary>
	public void WaitNearCurrentProp()
	{
		if (CurrentTargetProp == null)
		{
			return;
		}

		List<GridCell> reachableCells = AStarPathfinder.ReachableNeighbourhood(CurrentTargetProp.CurrentInteractionCell, 4);
		if (reachableCells == null)
		{
			return;
		}

		reachableCells.RemoveAll( (GridCell cell) => cell.IsRoomOwned );

		// don't wait in the prop interaction cell tho (big mistake)
		reachableCells.Remove(CurrentTargetProp.CurrentInteractionCell);

		if (reachableCells.Count == 0)
		{
			return;
		}
		int randomCellIndex = Random.Range(0, reachableCells.Count);
		GridCell waitCell = reachableCells[randomCellIndex];
		CurrentDestination = waitCell;
	}

	public void UpdatePatientNeeds()
	{
		NeedController.UpdateTimeNeeds();
	}

	/// <summary>
	/// Gated by the alternation flag, by tutorial permission for special patients and by minimum
	/// health. Only the first need the controller says to handle is tried and its result returned;
	/// later needs wait for another idle tick.
	/// </summary>
	private bool HandleAutoNeeds()
	{
		if (!shouldCheckFullAutoNeeds)
		{
			return false;
		}

		if (IsIllnessSpecial
			&& !TutorialActionManager.ShouldSpecialPatientHandleNeeds(this))
		{
			return false;
		}

		if (!IsHealthHighEnoughForNeeds())
		{
			return false;
		}

		List<PatientNeedType> autoHandledNeeds = NeedController.AutoHandledNeeds;

		if (autoHandledNeeds == null || autoHandledNeeds.IsEmpty())
		{
			return false;
		}

		// Shuffles the controller's own list in place, so needs are tried in random order.
		autoHandledNeeds.Shuffle();
		for (int index = 0; index < autoHandledNeeds.Count; index++)
		{
			if (needController.ShouldHandleNeed(autoHandledNeeds[index]))
			{
				return HandleAutoNeed(autoHandledNeeds[index]);
			}
		}

		return false;
	}

	private bool IsHealthHighEnoughForNeeds()
	{
		return Health >= HossimSettings.MinPatientHealthToCheckNeeds;
	}

	/// <summary>
	/// Each branch seeks a provider. On failure the need is recorded as unmet with quality None,
	/// but only when the patient expected that need.
	/// </summary>
	private bool HandleAutoNeed(PatientNeedType needType)
	{
		if (needType == PatientNeedType.Toilet 
			&& NeedController.ShouldHandleNeed(PatientNeedType.Toilet))
		{
			bool satedResult = ToiletNeedManager.PatientSeeksToilet(this);
			if (satedResult)
			{
				AddPatientThought(ThoughtType.GoingToToilet);
			}
			else 
			{
				// only fail if this was the optimal need to handle
				if (IsNeedExpected(PatientNeedType.Toilet))
				{
					ToiletNeedManager.Instance.PatientUsedToilet(this, ToiletNeedQuality.None);
				}
			}
			return satedResult;
		}
		else if (needType == PatientNeedType.Drinks
			&& NeedController.ShouldHandleNeed(PatientNeedType.Drinks))
		{
			bool satedResult = DrinksNeedManager.PatientSeeksDrinks(this);
			if (satedResult)
			{
				if (CurrentTargetProp != null)
				{
					ThoughtType thought = ThoughtType.None;
					// Model variations 0, 1 and 2 pick the drinks, coffee and snacks thoughts; any
					// other variation adds no thought.
					switch (CurrentTargetProp.ModelVariation)
					{
					case 0:
						thought = ThoughtType.GoingToDrinks; break;
					case 1:
						thought = ThoughtType.GoingToCoffee; break;
					case 2:
						thought = ThoughtType.GoingToSnacks; break;
					default:
						break;
					}

					if (thought != ThoughtType.None)
					{
						AddPatientThought(thought);	
					}
				}
			}
			else 
			{
				// only fail if this was the optimal need to handle
				if (IsNeedExpected(PatientNeedType.Drinks))
				{
					DrinksNeedManager.Instance.PatientHadDrinks(this, DrinksNeedQuality.None);
				}
			}
			return satedResult;
		}
		else if (needType == PatientNeedType.Cafe
			&& NeedController.ShouldHandleNeed(PatientNeedType.Cafe))
		{
			bool satedResult = CafeNeedManager.PatientSeeksCafe(this);
			if (satedResult)
			{
				AddPatientThought(ThoughtType.GoingToCafe);
			}
			else 
			{
				// only fail if this was the optimal need to handle
				if (IsNeedExpected(PatientNeedType.Cafe))
				{
					CafeNeedManager.Instance.PatientUsedCafe(this, CafeNeedQuality.None);
				}
			}
			return satedResult;
		}

		return false;
	}

	/// <summary>
	/// Duplicates are dropped unless the setting allows them, and a thought with no definition is
	/// ignored.
	/// </summary>
	public void AddPatientThought(ThoughtType thoughtType)
	{
		if (!HossimSettings.MultipleSameThoughtsAllowed)
		{
			for (int index = 0; index < PatientThoughts.Count; index++)
			{
				if (PatientThoughts[index] == thoughtType)
				{
					// patient already has this thought
					return;
				}
			}
		}

		PatientThoughtManager.PatientThoughtDefinition thoughtDef = PatientThoughtManager.GetPatientThought(thoughtType);
		if (thoughtDef == null)
		{
			return;
		}

		PatientThoughts.Add(thoughtType);

		float happinessModifier = thoughtDef.HappinessModifier;
		// Happiness changes by the modifier after PatientManager adjusts it for the patient class.
		happinessModifier = PatientManager.GetPatientHappinessLoss(happinessModifier, PatientClass);

		Happiness += happinessModifier;

		if (PersonUIController != null)
		{
			PersonUIController.ShowThoughtBubble(thoughtDef.IsPositive, thoughtDef.GetThoughtSprite());
		}

		// The floating text uses the unadjusted modifier and appears only when it is positive.
		if (thoughtDef.HappinessModifier > 0f)
		{
			VFXManager.Instance.CreateWorldTextParticles(Position + new Vector3(0f, 1f, 0f), WorldVFXType.WorldHappinessUp, thoughtDef.HappinessModifier);
		}

		PatientCommentManager.Instance.SetPatientThoughtComment(this, thoughtType);
	}

	/// <summary>
	/// Special patients block and wait every time: for a manual cure once correctly diagnosed,
	/// otherwise for diagnosis. Other patients look for the best room of their next type and block
	/// on that room type when none exists or it refuses them.
	/// </summary>
	public void TryToEnqueueForTreatment()
	{
		if (IsIllnessSpecial)
		{
			if (IsCuredSuccessfully)
			{
				// once we are diagnosed, special patients can also trigger a block for manual cure
				PatientBlockerManager.Instance.BlockPatientWithRandomManualCureDialog(this);
			}
			else 
			{
				// special patients seek diagnose, get stuck until we diagnose them
				PatientBlockerManager.Instance.BlockPatientSpecial(this);
			}
			WaitInsideHospital();
		}
		else 
		{
			RoomType nextRoomToVisit = NextRoomToVisit();

			// find a good room of this type and seek it
			Room nextRoom = PatientManager.FindBestRoom(this, nextRoomToVisit);
			if (nextRoom == null)
			{
				// find out why
				PatientBlockerManager.Instance.BlockPatientSpecificRoom(this, nextRoomToVisit);
				WaitInsideHospital();
				return;
			}

			bool seekResult = EnqueueAtRoom(nextRoom);
			if (!seekResult)
			{
				// failed to seek the room, wait in the building
				PatientBlockerManager.Instance.BlockPatientSpecificRoom(this, nextRoomToVisit);
				WaitInsideHospital();
			}
		}
	}

	/// <summary>
	/// The position, -1 unless given, is passed through to EnqueuePerson; CurrentRoomStoppedWorking
	/// passes 0. A patient already near the room keeps the current cell as destination.
	/// </summary>
	public bool EnqueueAtRoom(Room room, int position = -1)
	{
		if (room == null || !room.CanEnqueuePerson(this))
		{
			return false;
		}

		CurrentTargetRoom = room;
		CurrentPatientState = PatientState.Queued;
		CurrentTargetRoom.EnqueuePerson(this, position);

		// set destination
		if (!CloseEnoughToRoom(CurrentCell, CurrentTargetRoom))
		{
			FinishPropInteraction();	// interrupt whatever we were doing outside room
			// Queued is set again because FinishPropInteraction may have reset the state to
			// Waiting.
			CurrentPatientState = PatientState.Queued;
			WaitNearCurrentRoom();
		}
		else 
		{
			// already made it close enough, likely walked in while interacting with prop outside
			CurrentDestination = CurrentCell;
		}

		hasSatDownInCurrentQueue = false;
		return true;
	}

	/// <summary>
	/// Near means the cell is in the room's reachable neighbourhood and is not an exit, or the
	/// patient's prop interaction cell is in that neighbourhood; a null or empty neighbourhood
	/// counts as not near.
	/// </summary>
	private bool CloseEnoughToRoom(GridCell cell, Room room)
	{
		if (room == null || cell == null)
		{
			return false;
		}

		List<GridCell> roomNeighborhood = PathManager.Instance.GetRoomReachableNeighbourhood(room);

		return roomNeighborhood != null 
			&& !roomNeighborhood.IsEmpty()
			&& !cell.IsRoomExit 
			&& (roomNeighborhood.Contains(cell)
				|| (CurrentTargetProp != null && roomNeighborhood.Contains(CurrentTargetProp.CurrentInteractionCell)));
	}

	/// <summary>
	/// Returns the first unvisited room in the illness's list, and the last room again once all are
	/// visited. For a list A, B, C with A visited, it returns B.
	/// </summary>
	public RoomType NextRoomToVisit()
	{
		int lastRoomIndex = Illness.RoomsToVisit.Count;
		for (int index = 0; index < Illness.RoomsToVisit.Count; index++)
		{
			RoomType roomType = Illness.RoomsToVisit[index];
			if (!VisitedRooms.Contains(roomType))
			{
				return roomType;
			}
		}
		return Illness.RoomsToVisit[lastRoomIndex - 1];
	}

	/// <summary>
	/// Switches to RoomInteracting and sends the patient to the room's exit cell before base
	/// handling.
	/// </summary>
	public override void FinishedQueuingForRoom (Room room)
	{
		if (room == null)
		{
			return;
		}

		CurrentPatientState = PatientState.RoomInteracting;

		FinishPropInteraction();
		CurrentTargetRoom = room;
		CurrentDestination = CurrentTargetRoom.RoomExit;

		base.FinishedQueuingForRoom (room);
	}

	/// <summary>
	/// Patients in an active slot are placed straight onto the new patient cell; others in
	/// treatment walk to it. Queued patients are rechecked for closeness to the moved room.
	/// </summary>
	public override void CurrentRoomMoved()
	{
		// for example, got switched out by a util, new room will "spawn" position will be set here
		// retake spot in room here 
		if (CurrentTargetRoom == null)
		{
			return;
		}

		if (CurrentPatientState == PatientState.RoomInteracting)
		{
			if (CurrentRoomSlot != null)
			{
				if (CurrentRoomSlot.IsActive)
				{
					CurrentCell = CurrentTargetRoom.PatientTargetCell;
					CurrentDestination = null;
					PositionModelForRoomInteraction();
				}
				else 
				{
					CurrentDestination = CurrentTargetRoom.PatientTargetCell;
				}
			}
		}
		else 
		{
			if (CurrentPatientState == PatientState.Queued)
			{
				GridCell currentPropInteractionCell = CurrentCell;
				// While walking, closeness is judged at the destination rather than the cell being
				// left.
				if (CurrentPersonState == PersonState.Walking)
				{
					currentPropInteractionCell = CurrentDestination;
				}
				if (!CloseEnoughToRoom(currentPropInteractionCell, CurrentTargetRoom))
				{
					// too far from the moved room, wander near it again
					FinishPropInteraction();	// interrupt whatever we were doing while arriving into room
					WaitNearCurrentRoom();
				}
			}
		}
	}

	public override void CurrentRoomRemoved()
	{
		// if room stopped working
		CurrentRoomStoppedWorking();
	}

	/// <summary>
	/// Ends the room visit and applies its effects, and diagnosis rooms refresh needs. A cured
	/// patient may be held by a block check; otherwise the state returns to Waiting and the patient
	/// moves beside the room just left.
	/// </summary>
	public void TreatedAtRoom (RoomType roomType)
	{
		if (CurrentTargetProp != null)
		{
			FinishPropInteraction();
		}
		// save the current room, we want to tell it the animation is done when we leave it
		Room ownerRoom = CurrentTargetRoom;
		// The room was captured above because CurrentTargetRoom is read before this call.
		FinishRoomInteraction();
		ApplyRoomTreatmentEffects(roomType);

		if (RoomDefinition.IsRoomDiagnosisRoom(roomType))
		{
			// on diagnosis+: now we know something - refresh needs
			UpdatePatientNeeds();
		}

		bool shouldBeginWaiting = false;

		if (IsCured() || IsSpecialCured())
		{
			// check if the patient gets blocked before leaving
			if (PatientBlockerManager.Instance.CheckBlockPatient(this))
			{
				// wait for diagnosis
				WaitInsideHospital();
			}
			else 
			{
				// wait near the room exit
				shouldBeginWaiting = true;
			}
		}
		else 
		{
			// states allow for queueing at different rooms now
			shouldBeginWaiting = true;
		}

		if (shouldBeginWaiting)
		{
			CurrentPatientState = PatientState.Waiting;
			if (ownerRoom != null)
			{
				WaitNearRoomExit(ownerRoom);
			}
		}
	}

	/// <summary>
	/// If the room is still active, the slot is cleared and the patient rejoins its queue, keeping
	/// an existing position or enqueuing at position 0, and leaves when refused. If the room is
	/// gone, interactions end and the patient returns to Waiting if admitted or special, otherwise
	/// to AwaitingAdmission.
	/// </summary>
	public override void CurrentRoomStoppedWorking()
	{
		if (CurrentTargetRoom == null)
		{
			return;
		}

		base.CurrentRoomStoppedWorking();

		if (CurrentTargetRoom.IsRoomActive)
		{
			// just gonna kick em out now
			// move back to room entrance and enqueue again
			ModelController.ResetModelPosition();
			CurrentRoomSlot = null;	// so it doesn't think it's still occupying a slot
			// check queue position: no reset if already queued up 
			if (CurrentTargetRoom.GetPersonQueuePosition(this) != -1)
			{
				CurrentPatientState = PatientState.Queued;
				WaitNearCurrentRoom();
			}
			else if (!EnqueueAtRoom(CurrentTargetRoom, 0))
			{
				// patient is blocked from returning to room
				LeaveHospital();
				return;
			}
		}
		else 
		{
			// room is removed completely
			FinishRoomInteraction();
			CancelPropInteraction();
			// visited reception? patient returns to waiting; otherwise hello new patient
			if (VisitedRooms.Contains(RoomType.Reception) || IsIllnessSpecial)
			{
				CurrentPatientState = PatientState.Waiting;
			}
			else 
			{
				CurrentPatientState = PatientState.AwaitingAdmission;
			}
		}
	}

	/// <summary>
	/// Toilet and cafe sate their needs and are not recorded as visits; any other room is added to
	/// VisitedRooms, and special patients also get CurrentTreatment applied.
	/// </summary>
	public void ApplyRoomTreatmentEffects(RoomType roomType)
	{
		if (roomType == RoomType.Toilet)
		{
			ToiletNeedManager.Instance.PatientUsedToilet(this, ToiletNeedQuality.Toilet);
		}
		else if (roomType == RoomType.Cafe)
		{
			CafeNeedManager.Instance.PatientUsedCafe(this, CafeNeedQuality.Cafe);
		}
		else 
		{
			VisitedRooms.Add(roomType);
			if (IsIllnessSpecial)
			{
				// special patients need to use stethoscope and be diagnosed
				TreatmentManager.ApplyTreatmentToPatient(CurrentTreatment, this);
			}
		}
	}

	public PatientBlocker CurrentBlocker
	{
		get
		{
			return currentBlocker;
		}
		set
		{
			currentBlocker = value;
		}
	}

	public bool CanUnblock()
	{
		return CurrentBlocker == null || CurrentBlocker.CanUnblock(this);
	}

	/// <summary>
	/// With no blocker, the patient is forced back to Waiting and idle; otherwise the blocker is
	/// asked and cleared only on success.
	/// </summary>
	public bool TryToUnblock()
	{
		// shouldn't happen
		if (CurrentPatientState != PatientState.Blocked)
		{
			return false;
		}

		if (CurrentBlocker == null)
		{
			CurrentPatientState = PatientState.Waiting;
			CurrentPersonState = PersonState.Idle;	// forced unblock, should likely stop doing interactions
			return true;
		}

		if (CurrentBlocker.Unblock(this))
		{
			CurrentBlocker = null;
			return true;
		}

		return false;
	}

	public override string GetName()
	{
		return Name;
	}

	public override string GetShortDescription()
	{
		string result = PatientClass.ToString() + " ";
		return result + Gender.ToString();
	}

	/// <summary>
	/// Special and VIP patients use 0; otherwise it is the illness's index in the sub-class list,
	/// which IndexOf returns as -1 when the illness is not listed.
	/// </summary>
	public override int GetPortraitIndex()
	{
		if (PatientClass == PatientClass.Special
			|| PatientClass == PatientClass.Vip)
		{
			return 0;
		}

		List<IllnessType> illnesses = IllnessManager.GetIllnessesForPatientSubClass(PatientSubClass);
		if (illnesses == null || illnesses.Count == 0)
		{
			return 0;
		}

		return illnesses.IndexOf(Illness.IllnessType);
	}

	public override Sprite GetPortrait()
	{
		return PersonManager.GetPatientPortrait(PatientSubClass, Illness.IllnessType);
	}

	public override string GetLongDescription()
	{
		return GetLongDescriptionString(false);
	}

	public string GetRichDescription()
	{
		return GetLongDescriptionString(true);
	}

	/// <summary>
	/// Builds the localised status line. richText colours room, prop and illness names and asks the
	/// blocker for its rich reason; a Queued patient with neither room nor prop leaves the string
	/// empty.
	/// </summary>
	private string GetLongDescriptionString(bool richText)
	{
		string statusString = string.Empty;
		switch (CurrentPatientState)
		{
		case PatientState.Waiting:
			statusString = LocalizationManager.GetText("PATIENT_STATUS_WAITING_TEXT");
			break;

		case PatientState.Queued:
			if (CurrentTargetRoom != null)
			{
				string roomName = RoomDefinition.GetRoomName(CurrentTargetRoom.RoomType);
				if (richText)
				{
					roomName = UIUtil.GetColoredText(Constants.HexColorYellow, roomName);
				}
				statusString = string.Format(LocalizationManager.GetText("PATIENT_STATUS_QUEUED_TEXT"), roomName);
			}
			else if (CurrentTargetProp != null)
			{
				string propName = PropDefinition.GetPropName(CurrentTargetProp.PropType, CurrentTargetProp.ModelVariation);
				if (richText)
				{
					propName = UIUtil.GetColoredText(Constants.HexColorYellow, propName);
				}
				statusString = string.Format(LocalizationManager.GetText("PATIENT_STATUS_QUEUED_TEXT"), propName);
			}
			break;

		case PatientState.RoomInteracting: 
			if (CurrentTargetRoom != null)
			{
				string roomName = RoomDefinition.GetRoomName(CurrentTargetRoom.RoomType);
				if (richText)
				{
					roomName = UIUtil.GetColoredText(Constants.HexColorYellow, roomName);
				}
				if (RoomDefinition.IsRoomPatientNeedsRelated(CurrentTargetRoom.RoomType))
				{
					statusString = string.Format(LocalizationManager.GetText("PATIENT_STATUS_USING_TEXT"), roomName);
				}
				else if (CurrentPersonState == PersonState.RoomInteracting)
				{
					statusString = string.Format(LocalizationManager.GetText("PATIENT_STATUS_INTREATMENT_TEXT"), roomName);
				}
				else 
				{
					statusString = string.Format(LocalizationManager.GetText("PATIENT_STATUS_GOINGTREATMENT_TEXT"), roomName);
				}
			}
			break;

		// Leaving and the second cured pause share one text: cured or not cured, the
		// queue-too-long message naming the room that was being sought, or plain leaving.
		case PatientState.Leaving:
		case PatientState.CuredIdle2:
			string illnessName = Illness.Name;
			if (richText)
			{
				illnessName = UIUtil.GetColoredText(Constants.HexColorYellow, illnessName);
			}
			if (IsSpecialCured() || IsCured())
			{
				if (IsCuredSuccessfully)
				{
					statusString = LocalizationManager.GetText("PATIENT_STATUS_CURED_TEXT");
				}
				else 
				{
					statusString = LocalizationManager.GetText("PATIENT_STATUS_NOTCURED_TEXT");
				}
			}
			else if (PatientThoughts.Contains(ThoughtType.LongQueueForMedical))
			{
				RoomType roomType;
				if (VisitedRooms.Contains(RoomType.Reception))
				{
					roomType = NextRoomToVisit();
				}
				else 
				{
					roomType = RoomType.Reception;
				}
				// This room name is coloured whether or not richText is set.
				string roomName = UIUtil.GetColoredText(Constants.HexColorYellow, RoomDefinition.GetRoomName(roomType));
				statusString = string.Format(LocalizationManager.GetText("PATIENT_STATUS_QUEUETOOLONG_TEXT"), roomName);
			}
			else 
			{
				statusString = LocalizationManager.GetText("PATIENT_STATUS_LEAVING_TEXT");
			}
			break;

		case PatientState.AwaitingAdmission:
			statusString = LocalizationManager.GetText("PATIENT_STATUS_ADMISSION_TEXT");
			break;

		case PatientState.Blocked:
			if (IsIllnessSpecial)
			{
				if (IsCuredSuccessfully)
				{
					statusString = LocalizationManager.GetText("PATIENT_STATUS_REQUIRESCURES_TEXT");
				}
				else 
				{
					statusString = LocalizationManager.GetText("PATIENT_STATUS_AWAITINGDIAG_TEXT");
				}
			}
			else if (CurrentBlocker != null)
			{
				if (richText)
				{
					statusString = string.Format(LocalizationManager.GetText("PATIENT_STATUS_BLOCKEDREASON_TEXT"), CurrentBlocker.GetRichReason(this));
				}
				else 
				{
					statusString = string.Format(LocalizationManager.GetText("PATIENT_STATUS_BLOCKEDREASON_TEXT"), CurrentBlocker.GetReason(this));
				}
			}
			else 
			{
				statusString = LocalizationManager.GetText("PATIENT_STATUS_BLOCKED_TEXT");
			}
			break;

		case PatientState.CuredIdle1:
			statusString = LocalizationManager.GetText("PATIENT_STATUS_IDLE1_TEXT");
			break;

		default:
			statusString = CurrentPatientState.ToString();
			break;
		}

		return statusString;
	}

	/// <summary>
	/// Corrects a stale special-patient queue state before the details are shown.
	/// </summary>
	public override bool DetailsSelected()
	{
		FixSpecialPatientQueuedState();

		return base.DetailsSelected();
	}

	/// <summary>
	/// Acts only for a queued special patient with a prop target and no room target; if the prop
	/// cannot queue or does not hold them, they drop it and wait in the hospital.
	/// </summary>
	private void FixSpecialPatientQueuedState()
	{
		// if this is a special patient, they can't stay queued at props that aren't queueable or not in queue
		if (CurrentPatientState != PatientState.Queued
			|| !IsIllnessSpecial
			|| CurrentTargetProp == null
			|| CurrentTargetRoom != null)
		{
			return;
		}

		if (!CurrentTargetProp.IsQueueable
			|| !CurrentTargetProp.PersonQueue.Contains(this))
		{
			FinishPropInteraction();
			WaitInsideHospital();
		}
	}

	/// <summary>
	/// Also removes the patient from PersonManager after the base deletion.
	/// </summary>
	public override void DeletePerson()
	{
		base.DeletePerson();

		PersonManager.RemovePatient(this);
	}
}
