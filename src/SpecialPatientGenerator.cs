/*
 * Runs two shared generators, one for the Special and one for the Vip patient class. Each keeps up
 * to four waiting patients in a fixed array that can have gaps, plus a list of ambulance slots
 * that fetch them. InitGenerators must run before GetGenerator returns anything but null. After
 * that, each UpdateStep call drops patients whose leave time has passed. Once the generator is
 * unlocked, the timer has finished and fewer than four patients wait, it also creates one patient
 * and restarts the timer. SendSpecialRequest hands a waiting patient to the first free slot,
 * purchases add slots up to three, and the tutorial methods force a patient straight into slot 0.
 */
using System.Collections.Generic;
using UnityEngine;

using AlleTro.Analytics;

public class SpecialPatientGenerator
{
	public PatientClass GeneratorType;

	protected List<AmbulanceSlot> AmbulanceSlots;

	/// <summary>
	/// Init fixes this at four positions. A null entry is a free position, and AddSpecialPatient
	/// fills the lowest free one, so waiting patients need not be contiguous.
	/// </summary>
	private PatientContainer[] AvailablePatients;

	/// <summary>
	/// Countdown to the next automatic patient. It is restarted after each generation attempt and
	/// after each successful send.
	/// </summary>
	public TimeObject NextSpecialPatientTime;

	/// <summary>
	/// Shared instances for the two supported classes, created or reset by InitGenerators.
	/// GetGenerator throws for any other class.
	/// </summary>
	static SpecialPatientGenerator specialGenerator;
	static SpecialPatientGenerator vipGenerator;

	const int MaxAmbulanceSlots = 3;
	const int INVALID_VALUE = -1;

	public SpecialPatientGenerator(PatientClass generatorType)
	{
		this.GeneratorType = generatorType;

		Init();
	}

	public static SpecialPatientGenerator GetGenerator(PatientClass generatorType)
	{
		if (generatorType == PatientClass.Special)
			return specialGenerator;

		if (generatorType == PatientClass.Vip)
			return vipGenerator;

		throw new System.Exception("Cannot return special generator of type: " + generatorType);
	}

	//! Should only be called on startup.
	public static void InitGenerators()
	{
		// On a repeated call the existing instances are reset in place with Init rather than
		// replaced, so references already handed out stay in use.
		if (specialGenerator == null)
			specialGenerator = new SpecialPatientGenerator(PatientClass.Special);
		else
			specialGenerator.Init();

		if (vipGenerator == null)
			vipGenerator = new SpecialPatientGenerator(PatientClass.Vip);
		else
			vipGenerator.Init();
	}

	//! Should only be called on quit
	public static void ClearGenerators()
	{
		specialGenerator.Clear();
		vipGenerator.Clear();
	}

	/// <summary>
	/// Empties slots and patients and sets the timer's start and end both to now. The generator
	/// object remains but has no slot until Init runs again.
	/// </summary>
	void Clear()
	{
		if (AmbulanceSlots != null)
			AmbulanceSlots.Clear();

		for (int i = 0; i < AvailablePatients.Length; i++)
			AvailablePatients[i] = null;

		if (NextSpecialPatientTime != null)
			NextSpecialPatientTime.InitTimer(TimeManager.Now, TimeManager.Now);
	}

	/// <summary>
	/// Resets to a fresh state: a restarted timer, four empty patient positions and a single slot
	/// of this generator's class. Any existing slots and waiting patients are discarded.
	/// </summary>
	void Init()
	{
		InitNextSpecialGenerationTime();

		AvailablePatients = new PatientContainer[4];

		AmbulanceSlots = new List<AmbulanceSlot>();
		AddAmbulanceSlot(new AmbulanceSlot(this.GeneratorType));
	}

	void InitNextSpecialGenerationTime()
	{
		// A newly created timer ends 1.0 after now, so the first patient can appear almost at
		// once. A reused timer is given 60.0, in whatever units GetFutureDateTime takes.
		if (NextSpecialPatientTime == null)
			NextSpecialPatientTime = new TimeObject(
				TimeManager.Now,
				TimeManager.GetFutureDateTime(1.0));
		else
			NextSpecialPatientTime.InitTimer(
				TimeManager.Now,
				TimeManager.GetFutureDateTime(60.0));
	}

	#region Generator Update Func

	//! Updates all available Patients & Slots
	public void UpdateStep()
	{
		// Expiry and generation run on every call. Only the slot updates depend on
		// GameLoopController.ShouldRunUpdate.
		CheckPatientExpiration();

		CheckPatientGeneration();
		
		if (!GameLoopController.ShouldRunUpdate())
			return;

		for (int i = 0; i < AmbulanceSlots.Count; i++)
			AmbulanceSlots[i].UpdateStep();
	}

	void CheckPatientExpiration()
	{
		// HospitalLeaveTime is a Unix timestamp. A patient whose time is now or past is removed by
		// nulling its position, which leaves a gap for the next addition.
		for (int i = AvailablePatients.Length - 1; i >= 0; i--)
		{
			if (AvailablePatients[i] != null)
			{
				long leaveTimestamp = AvailablePatients[i].HospitalLeaveTime;
				System.DateTime leaveDate = TimeManager.UnixTimeStampToDateTime(leaveTimestamp);

				double seconds = TimeManager.GetSecondsUntil(leaveDate);

				if (seconds <= 0.0)
					AvailablePatients[i] = null;
			}
		}
	}

	void CheckPatientGeneration()
	{
		if (IsGeneratorLocked())
			return;

		// Matches the four positions of AvailablePatients, so generation never tries to add to a
		// full array.
		int maxSpecialCount = 4;
		int patsCount = GetSpecialPatientsCount();
		
		if (patsCount >= maxSpecialCount)
			return;

		if (!NextSpecialPatientTime.HasFinished)
			return;

		AddNewSpecialPatientAndInitNextTimer();
	}

	void AddNewSpecialPatientAndInitNextTimer()
	{
		// CreateNewSpecialPatient returns null when no illness fits, and AddSpecialPatient ignores
		// null. The timer is restarted either way, so the next attempt waits a full interval.
		PatientContainer container = CreateNewSpecialPatient();
		AddSpecialPatient(container);

		InitNextSpecialGenerationTime();
	}

	#endregion

	#region Patient CRUD

	public PatientContainer CreateNewSpecialPatient()
	{
		// IllnessType.None means no illness is available for this class, and no patient is made.
		IllnessType illness = IllnessManager.GetCustomIllnessForClass(this.GeneratorType);
		if (illness == IllnessType.None)
			return null;

		PersonGender gender = PatientGenerator.GetRandomGender();
		PatientSubClass subClass = PatientGenerator.GetRandomPatientSubclass(this.GeneratorType, gender);

		PatientContainer container = PatientGenerator.CreatePatientContainer(illness, this.GeneratorType, subClass);
		
		float timeToCure = HossimSettings.TimeToCureSpecialPatients;
		// The leave time is now plus HossimSettings.TimeToCureSpecialPatients.
		// CheckPatientExpiration compares this timestamp with now.
		container.HospitalLeaveTime = TimeManager.DateTimeToUnixTimeStamp(TimeManager.GetFutureDateTime(timeToCure));

		container.LevelAdmitted = PlayerProfile.CurrentPlayer.Level;
		int playerLevel = PlayerProfile.CurrentPlayer.Level;
		GeneratePatientDifficulty(playerLevel, container);

		if (GeneratorType == PatientClass.Special) 
		{
			InitSpecialPatient(container);
		}
		else
		{
			InitVipPatient(container);
		}
		
		return container;
	}

	void InitSpecialPatient(PatientContainer container)
	{
		if (container == null)
			return;

		SpecialIllness specialIllness = IllnessManager.GetIllnessByType(container.IllnessType) as SpecialIllness;
		container.SpecialSymptoms.Add(specialIllness.GetInitialSymptom());
	}

	void InitVipPatient(PatientContainer container)
	{
		if (container == null)
			return;
	}

	/// <summary>
	/// The medium chance stays at 0.375 while the short chance falls as player level rises, and the
	/// remainder goes to long. Example: level 12 gives short 0.375, medium 0.375 and long 0.25. A
	/// roll of 0.6 is not below 0.375 but is below 0.75, so it yields 2 for a Special patient and 5
	/// for a Vip. The branch follows container.PatientClass.
	/// </summary>
	void GeneratePatientDifficulty(int playerLevel, PatientContainer container)
	{
		float medProbability = 0.375f;

		float shortProbability;

		if (playerLevel < 10)
			shortProbability = 0.50f;
		else if (playerLevel < 14)
			shortProbability = 0.375f;
		else if (playerLevel < 18)
			shortProbability = 0.25f;
		else
			shortProbability = 0.125f;

		int difficulty;
		
		if (container.PatientClass == PatientClass.Special)
			difficulty = GetSpecialDifficultyFromProbDistribution(shortProbability, medProbability);
		else
			difficulty = GetVipDifficultyFromProbDistribution(shortProbability, medProbability);
		
		container.Difficulty = difficulty;
	}

	//! Short, Med, Long, will use the prob distribution given.
	int GetSpecialDifficultyFromProbDistribution(float shortProbability, float medProbability)
	{
		// Random.value lies in 0..1, and the two thresholds split that range into three parts,
		// giving Special difficulties 1 to 3.
		float chance = Random.value;

		if (chance < shortProbability)
			return 1;
		else if (chance < (shortProbability + medProbability))
			return 2;
		else
			return 3;
	}

	//! Short, Med, Long, will use the prob distribution given.
	int GetVipDifficultyFromProbDistribution(float shortProbability, float medProbability)
	{
		// Same split as the Special version, offset to 4 to 6 so Vip difficulties never overlap
		// Special ones.
		float chance = Random.value;

		if (chance < shortProbability)
			return 4;
		else if (chance < (shortProbability + medProbability))
			return 5;
		else
			return 6;
	}

	/// <summary>
	/// Returns null both for an empty position and for an index out of range.
	/// </summary>
	public PatientContainer GetSpecialPatient(int index)
	{
		if (index >= 0 && index < AvailablePatients.Length)
			return AvailablePatients[index];

		return null;
	}

	public void AddSpecialPatient(PatientContainer container)
	{
		if (container == null)
			return;

		// If all four positions are taken, the container is not stored.
		for (int i = 0; i < AvailablePatients.Length; i++)
			if (AvailablePatients[i] == null)
			{
				AvailablePatients[i] = container;
				break;
			}
	}

	public int GetSpecialPatientsCount()
	{
		int patientsCount = 0;
		
		for (int i = 0; i < AvailablePatients.Length; i++)
			if (AvailablePatients[i] != null)
				patientsCount++;

		return patientsCount;
	}

	#endregion

	#region Ambulance Slot CRUD
	public AmbulanceSlot GetAmbulanceSlot(int index)
	{
		if (index >= 0 && index < AmbulanceSlots.Count)
			return AmbulanceSlots[index];

		return null;
	}

	public void AddAmbulanceSlot(AmbulanceSlot slot)
	{
		if (AmbulanceSlots != null)
			AmbulanceSlots.Add(slot);
	}

	public int GetAmbulanceSlotsCount()
	{
		if (AmbulanceSlots != null)
			return AmbulanceSlots.Count;

		return 0;
	}

	public bool CanUnlockNewSlot()
	{
		// Slots are only ever added, so this caps the total at three, including the one Init
		// creates.
		return (AmbulanceSlots.Count < MaxAmbulanceSlots);
	}

	public int GetAmbulanceSlotUnlockCost()
	{
		// The price grows with the slots already owned: with one slot the next costs 75, with two
		// it costs 150.
		int baseCost = 75;
		int currentCost = AmbulanceSlots.Count;

		return (baseCost * currentCost);
	}

	/// <summary>
	/// Returns the premium amount charged on success. Returns INVALID_VALUE when the cap is reached
	/// or Pay refuses, and in those cases nothing changes.
	/// </summary>
	public int TryUnlockNewSlot()
	{
		if (!CanUnlockNewSlot())
			return INVALID_VALUE;

		int costToUnlock = GetAmbulanceSlotUnlockCost();
		if (PlayerProfile.CurrentPlayer.Pay(costToUnlock, Currency.Premium))
		{
			AmbulanceSlot newSlot = new AmbulanceSlot(this.GeneratorType);
			AddAmbulanceSlot(newSlot);

			UIController.Instance.PlayerReceivedPremiumMoney(-costToUnlock);

			// Buying a slot while no one waits adds a patient at once instead of waiting for the
			// timer.
			if (GetSpecialPatientsCount() == 0)
			{
				PatientContainer container = CreateNewSpecialPatient();
				AddSpecialPatient(container);
			}

			// Analytics
			Dictionary<string, Dictionary<string, string>> purchaseParams = EventDefinitions.CreatePurchaseParams(
									"SpecialFacility",
									EventDefinitions.GetSpecialFacilitySubCategory(this.GeneratorType),
									"SlotPurchase",
									EventDefinitions.GetDiamondParams(costToUnlock)
									);
			AnalyticsManager.SendAlleTroBalanceChangeEvent(purchaseParams);

			return costToUnlock;
		}
		else
		{
			return INVALID_VALUE;
		}
	}
	#endregion

	#region Ambulance Actions

	/// <summary>
	/// Clears the patient, compared by reference, from any slot of its class's generator that
	/// tracks it. GetGenerator throws when the class is neither Special nor Vip.
	/// </summary>
	public static void SpecialPatientLeftHospital(Patient patient)
	{
		if (patient == null)
			return;

		SpecialPatientGenerator generator = GetGenerator(patient.PatientClass);

		if (generator.AmbulanceSlots == null)
			return;

		for (int i = 0; i < generator.AmbulanceSlots.Count; i++)
		{
			if (generator.AmbulanceSlots[i].TrackedPatient == patient)
				generator.AmbulanceSlots[i].TrackedPatient = null;
		}
	}


	public bool IsGeneratorLocked()
	{
		// Special unlocks by player level alone. Any other type also needs the VIP tutorial to be
		// completed.
		if (this.GeneratorType == PatientClass.Special)
			return (PlayerProfile.CurrentPlayer.Level < HossimSettings.AmbulanceUnlockLevel);
		else
			return (PlayerProfile.CurrentPlayer.Level < HossimSettings.HelicopterUnlockLevel
				|| !TutorialManager.Instance.IsVipTutorialCompleted());
	}

	public bool CanSendSpecialRequest()
	{
		return (!IsGeneratorLocked() && AvailableSlots());
	}

	public bool AvailableSlots()
	{
		for (int i = 0; i < AmbulanceSlots.Count; i++)
			if (AmbulanceSlots[i].IsAvailable)
				return true;

		return false;
	}

	public void SendSpecialRequest(int index)
	{
		// Requires an unlocked generator with at least one free slot, so the loop below is
		// expected to find one.
		if (!CanSendSpecialRequest())
			return;

		PatientContainer container = GetSpecialPatient(index);
		// The position is emptied before the null check, so the patient leaves the waiting list as
		// soon as it is requested. The same index is passed on to the slot.
		AvailablePatients[index] = null;

		if (container == null)
			return;

		bool sent = false;

		for (int i = 0; i < AmbulanceSlots.Count; i++)
		{
			if (AmbulanceSlots[i].IsAvailable)
			{
				AmbulanceSlots[i].SendForPatient(container, index);
				sent = true;
				break;
			}
		}

		if (sent)
			InitNextSpecialGenerationTime();
	}

	public void SendGroupRequest(CityPatientGroup group)
	{
		for (int i = 0; i < AmbulanceSlots.Count; i++)
		{
			if (AmbulanceSlots[i].IsAvailable)
			{
				AmbulanceSlots[i].SendForGroup(group);
				break;
			}
		}
	}
	#endregion

	#region Patient Collect Time Methods

	/// <summary>
	/// Computes lazily, treating zero as not yet calculated. A patient with difficulty 0 keeps
	/// zero, so it gets 0 on every call.
	/// </summary>
	public static int GetPatientCollectionTime(PatientContainer container)
	{
		if (container == null)
			return 0;

		// If we haven't calculated the collection time yet, let's do that
		if (container.CollectionTime == 0)
			CalculatePatientCollectionTime(container);

		return container.CollectionTime;
	}

	public static void CalculatePatientCollectionTime(PatientContainer container)
	{
		if (container == null)
			return;

		if (container.CollectionTime != 0)
			return;

		int i = container.Difficulty;

		if (i == 0)
			return;

		// Unity's integer Random.Range excludes its upper bound. Difficulty 1 gives 120 to 300, 2
		// gives 540 to 840 and 3 gives 1200 to 1800. Any other value, including Vip difficulties 4
		// to 6, gives 2400 to 3540, always a multiple of 60.
		if (i == 1)
			container.CollectionTime = 60 * Random.Range(2, 6);
		else if (i == 2)
			container.CollectionTime = 60 * Random.Range(9, 15);
		else if (i == 3)
			container.CollectionTime = 60 * Random.Range(20, 31);
		else
			container.CollectionTime = 60 * Random.Range(40, 60);
	}

	#endregion

	#region Tutorial
	/// <summary>
	/// Makes sure a patient waits and a slot exists, then builds a separate tutorial patient. Slot
	/// 0 is sent for it and returned at once before the manual cure tutorial starts.
	/// </summary>
	public static void AmbulanceBecameUnlocked()
	{
		SpecialPatientGenerator generator = GetGenerator(PatientClass.Special);

		if (generator.GetSpecialPatientsCount() == 0)
		{
			PatientContainer container = generator.CreateNewSpecialPatient();
			generator.AddSpecialPatient(container);
		}

		if (generator.AmbulanceSlots.Count == 0)
			generator.AddAmbulanceSlot(new AmbulanceSlot(PatientClass.Special));

		PatientContainer container2 = generator.CreateNewSpecialPatient();

		if (container2 == null)
		{
			CrashManager.LogException("ManualCuretutorial", "Could not generate a new special patient");
			return;
		}
		
		generator.InitSpecialPatientForTutorial(container2);
		
		generator.AmbulanceSlots[0].SendForPatient(container2, 0);
		generator.AmbulanceSlots[0].ReturnWithPatient();

		TutorialManager.Instance.StartTutorial(TutorialManager.ManualCureTutorial);
	}

	public static void HelicopterBecameUnlocked()
	{
		SpecialPatientGenerator generator = GetGenerator(PatientClass.Vip);

		// Unlike the ambulance path, no slot is created here; the tutorial is skipped and the
		// problem is logged.
		if (generator.AmbulanceSlots.Count == 0)
		{
			CrashManager.LogException("VipTutorial", "Expected at least one unlocked helicopter slot when helicopter becomes unlocked, got 0!");
			return;
		}

		PatientContainer container = generator.CreateNewSpecialPatient();
		if (container == null)
		{
			CrashManager.LogException("VipTutorial", "Could not generate a new VIP");
			return;
		}

		generator.InitVipPatientForTutorial(container);

		generator.AmbulanceSlots[0].SendForPatient(container, 0);
		generator.AmbulanceSlots[0].ReturnWithPatient();

		TutorialManager.Instance.StartTutorial(TutorialManager.VipTutorial);
	}

	public void InitSpecialPatientForTutorial(PatientContainer container)
	{
		if (container == null)
			return;

		// Replaces the random illness and symptoms so the tutorial always uses Special_Flu with
		// its first two symptoms, which that illness must have. The leave time becomes 12 * 60 *
		// 60 = 43200 ahead.
		IllnessType illness = IllnessType.Special_Flu;
		container.IllnessType = illness;

		SpecialIllness illnessData = IllnessManager.GetIllnessByType(illness) as SpecialIllness;

		container.SpecialSymptoms.Clear();
		container.SpecialSymptoms.Add(illnessData.SpecialSymptoms[0]);
		container.SpecialSymptoms.Add(illnessData.SpecialSymptoms[1]);
		container.HospitalLeaveTime = TimeManager.DateTimeToUnixTimeStamp(TimeManager.GetFutureDateTime(12 * 60 * 60));
	}

	public void InitVipPatientForTutorial(PatientContainer container)
	{
		if (container == null)
			return;

		container.VipData.IsTutorialVip = true;
	}
	#endregion
}
