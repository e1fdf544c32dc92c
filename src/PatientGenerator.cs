/*
 * Produces patients on two randomised timers. The first creates patient containers into a bounded
 * admission queue, and the second takes them from the queue into the hospital. UpdateStep runs
 * both checks on each call, and Init must run first because it sets the speeds, timers and queue
 * those checks read. Admission also waits on the patient limits, a placed reception, the tutorial
 * and the time-simulation cap. Patient groups skip the queue and enter straight at an ambulance
 * entrance, one every two seconds outside tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Patient generator class, initialized at the start of a level. This class
/// handles the generation, buffering and admission of patients.
/// </summary>
public class PatientGenerator
{
    /// <summary>
    /// Created on first read of Instance; the setter lets the instance be replaced or cleared.
    /// </summary>
    private static PatientGenerator instance;

    // The random seed of the patient generator - deterministic patient
    // Generation
    private System.Random randomGen;
    /// <summary>
    /// Holds the seed last applied by NewSeed, so PatientGeneratorContainer can save it and Init
    /// can restore it.
    /// </summary>
    public int RandomSeed;

    // Possible hospital entrances (as in ambulance entrance points)
    private static readonly Vector2[] ambulanceEntranceSpots = new[]
    {
        new Vector2(18, 12),
        new Vector2(19, 12)
    };

    // The position of the Helicopter entrance spot
    private static readonly Vector2 helicopterEntranceSpot = new Vector2(24, 26);

    // Patient admission buffer - stores the patients that are waiting to be
    // admitted. This buffer is required by the admissions time simulation as
    // patients cannot be admitted in a random batch when the player logs in.
    public Queue<PatientContainer> AdmissionBuffer;

    /// <summary>
    /// InitNextPatientGenerationTime and InitNextHospitalAdmissionTime create these on first use
    /// and reinitialise them after that.
    /// </summary>
    public TimeObject PatientGenerationTimer;
    public TimeObject HospitalAdmissionTimer;

    /// <summary>
    /// Counts patients put into the buffer; while time is simulated it is compared with
    /// HospitalTimeSimulator.MaxPatientsToAdmit.
    /// </summary>
    public int SessionGeneratedPatients;

    /// <summary>
    /// Set in Init, either from settings or from the saved container's timestamp;
    /// PatientGeneratorContainer saves its end time.
    /// </summary>
    public TimeObject NextDialogTime;

    // Speed stats (seconds between events)
    private float patientGenerationSpeed;
    private float hospitalAdmissionSpeed;

    public static PatientGenerator Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PatientGenerator();
            }
            return instance;
        }
        set { instance = value; }
    }

    public System.Random RandomGen
    {
        get
        {
            // A first read with no generator picks a seed from the hash of a new GUID and records
            // it through NewSeed.
            if (randomGen == null)
            {
                NewSeed(Guid.NewGuid().GetHashCode());
            }
            return randomGen;
        }
        set { randomGen = value; }
    }

    public void NewSeed(int seed)
    {
        RandomGen = new System.Random(seed);
        RandomSeed = seed;
    }

    //===================================
    // Entrance spots
    //===================================
    public static GridCell AmbulanceEntranceSpot
    {
        get
        {
            // Random.Range with int bounds excludes the upper bound, so each read picks one of the
            // two spots at random.
            return GridManager.Instance.GetGridCell(ambulanceEntranceSpots[UnityEngine.Random.Range(0, ambulanceEntranceSpots.Length)]);
        }
    }

    public static GridCell HelicopterEntranceSpot
    {
        get
        {
            return GridManager.Instance.GetGridCell(helicopterEntranceSpot);
        }
    }

    //===================================
    // Time management
    //===================================
    public void InitNextPatientGenerationTime()
    {
        //Generate random time between patients appearing
        float timeBetweenPatients = UnityEngine.Random.Range(0.75f * patientGenerationSpeed, 1.25f * patientGenerationSpeed);

        // The delay is uniform between 75% and 125% of the generation speed, so a speed of 40
        // seconds gives 30 to 50 seconds.
        DateTime startTime = TimeManager.Now;
        DateTime endTime = TimeManager.GetFutureDateTime(timeBetweenPatients);

        if (PatientGenerationTimer == null)
        {
            PatientGenerationTimer = new TimeObject(startTime, endTime);
        }
        else
        {
            PatientGenerationTimer.InitTimer(startTime, endTime);
        }
    }

    public void InitNextHospitalAdmissionTime()
    {
        //Generate random time between patients being admitted
        float timeBetweenPatients = UnityEngine.Random.Range(0.75f * hospitalAdmissionSpeed, 1.25f * hospitalAdmissionSpeed);

        // While time is simulated the admission delay doubles: with a speed of 40, the range of 30
        // to 50 seconds becomes 60 to 100.
        if (GameStateManager.IsSimulatingTime)
        {
            timeBetweenPatients *= 2f;
        }

        DateTime startTime = TimeManager.Now;
        DateTime endTime = TimeManager.GetFutureDateTime(timeBetweenPatients);

        if (HospitalAdmissionTimer == null)
        {
            HospitalAdmissionTimer = new TimeObject(startTime, endTime);
        }
        else
        {
            HospitalAdmissionTimer.InitTimer(startTime, endTime);
        }
    }

    /// <summary>
    /// Moves only the end times, to now plus the given seconds, and keeps the start times; a timer
    /// not yet created stays null.
    /// </summary>
    public void PostponePatientGeneratorTime(float seconds)
    {
        if (PatientGenerationTimer != null)
        {
            PatientGenerationTimer.EndTime = TimeManager.GetFutureDateTime(seconds);
        }
        if (HospitalAdmissionTimer != null)
        {
            HospitalAdmissionTimer.EndTime = TimeManager.GetFutureDateTime(seconds);
        }
    }

    //===================================
    // Generator Management
    //===================================

    /// <summary>
    /// Initializes the patient generator after level load.
    /// </summary>
    /// <param name="container">The patient generator container to restore.
    /// If null, a new starting state is created.</param>
    public void Init(PatientGeneratorContainer container = null)
    {
        // Speeds are read first because the two timer initialisers below scale them.
        patientGenerationSpeed = HossimSettings.PatientGenerationSpeed;
        hospitalAdmissionSpeed = HossimSettings.HospitalAdmissionSpeed;

        // The default next dialog time comes from settings; a saved container replaces it with its
        // stored Unix timestamp.
        NextDialogTime = new TimeObject(TimeManager.Now,
            TimeManager.GetFutureDateTime(HossimSettings.TimeBetweenDialogPatients));

        if (container != null)
        {
            NewSeed(container.GeneratorSeed);
            NextDialogTime = new TimeObject(TimeManager.Now,
                TimeManager.UnixTimeStampToDateTime(container.NextDialogPatientTime));
        }
        else
        {
            NewSeed(Guid.NewGuid().GetHashCode());
        }

        InitNextPatientGenerationTime();
        InitNextHospitalAdmissionTime();
        // The buffer is always replaced with an empty queue, so patients buffered before Init are
        // dropped.
        AdmissionBuffer = new Queue<PatientContainer>();
    }

    public void ClearGenerator()
    {
        if (AdmissionBuffer != null)
        {
            AdmissionBuffer.Clear();
        }
    }

    //===================================
    // Main loop
    //===================================
    public void UpdateStep()
    {
        // Generate a new patient IF
        // a) no bufferlimit has been reached
        // AND
        // b) it is time to generate a new patient
        if (ShouldGenerateNewPatient())
        {
            // Generation runs before admission, so a patient generated in this call can be
            // admitted in the same call; at most one of each happens per call.
            GeneratePatientIntoBuffer();
        }

        if (ShouldAdmitNextPatient())
        {
            AdmitNextPatient();
        }
    }

    //===================================
    // Patient admission
    //===================================
    public bool ShouldAdmitNextPatient()
    {
        // Conditions are checked in this order and evaluation stops at the first false one; the
        // count check needs the queue from Init.
        return
            // 1) The patient limit has not been reached
            !PatientLimitReached() &&
            // 2) There is a reception
            (RoomManager.GetPlacedRoomsCount(RoomType.Reception, true) != 0) &&
            // 3) There are patients to admit
            AdmissionBuffer.Count != 0 &&
            // 4) Patients are enabled in the tutorial
            TutorialActionManager.ArePatientsEnabled() &&
            // 5) Is not simulating time or hasnt reached the limit of admitted patients
            (!GameStateManager.IsSimulatingTime || SessionGeneratedPatients < HospitalTimeSimulator.MaxPatientsToAdmit) &&
            // 6) It is time to admit the next patient
            HospitalAdmissionTimer.HasFinished;
    }

    public Patient AdmitNextPatient()
    {
        PatientContainer container = null;
        // Returns null when the queue is empty.
        if (AdmissionBuffer.Count > 0)
        {
            container = AdmissionBuffer.Dequeue();
        }

        if (container == null) { return null; }

        return AdmitPatientIntoHospital(container);
    }

    public Patient AdmitPatientIntoHospital(PatientContainer container, GridCell entryCell = null)
    {
        if (container == null) { return null; }

        // The container is initialised before a patient is created from it.
        container.Init();

        Patient patient = container.CreatePatientFromContainer(false);
        patient.EnterHospital(entryCell); // Send patient into hospital
        PersonManager.AddPatient(patient); // Add the patient to the person manager

        // Every admission restarts the regular admission timer, group admissions included.
        InitNextHospitalAdmissionTime();
        HospitalTimeSimulator.PatientAdmitted();
        PlayerStatsManager.PatientAdmitted(patient);
        return patient;
    }

    //===================================
    // Patient buffering
    //===================================

    public void GeneratePatientIntoBuffer()
    {
        PatientContainer container = GenerateNextPatient();
        // When no container is produced, the counter and timer are left alone, and the finished
        // timer makes the next UpdateStep try again.
        if (container == null) { return; }

        AdmissionBuffer.Enqueue(container);
        SessionGeneratedPatients++;
        InitNextPatientGenerationTime();
    }

    private void AddPatientsToAdmissionBuffer(int count)
    {
        // Calls GeneratePatientIntoBuffer directly, without checking the buffer limit or the
        // timer; a count of zero or less adds nothing.
        while (count > 0)
        {
            GeneratePatientIntoBuffer();
            count--;
        }
    }

    //==================================
    // Limits & Generator conditions
    //==================================

    // 1) Someone has to visit the hospital.
    // IF
    // a) The buffer limit has not been reached
    // AND
    // b) The patient generatation timer has finished.
    public bool ShouldGenerateNewPatient()
    {
        // BufferLimitReached runs first and returns true for a null buffer, so the generation
        // timer is not read before Init.
        return !BufferLimitReached() && PatientGenerationTimer.HasFinished;
    }

    // 2) Is there space for more people in the buffer?
    private bool BufferLimitReached()
    {
        if (AdmissionBuffer == null) { return true; }

        // With a limit of 5, a queue holding 5 or more stops generation.
        int limit = HossimSettings.AdmissionBufferLimit;
        return AdmissionBuffer.Count >= limit;
    }

    public bool PatientLimitReached()
    {
        // Two limits apply: an absolute one that counts every patient, and a level one that may
        // leave out blocked patients. Take a level limit of 8, which gives an absolute limit of
        // 24. With 10 patients, 3 of them blocked, the count is 7 when blocked patients don't
        // count, so the limit is not reached.
        int levelLimit = GetMaxNumberOfPatients(PlayerProfile.CurrentPlayer.Level);
        int totalPatients = PersonManager.PatientCount;
        int absoluteLimit = GetAbsoluteMaxNumberOfPatients();

        // So you cant just spam the buffer...
        if (totalPatients >= absoluteLimit)
        {
            return true;
        }

        if (!HossimSettings.BlockedPatientsCountTowardsMax)
        {
            totalPatients -= PatientBlockerManager.Instance.BlockedPatientCount;
        }

        return totalPatients >= levelLimit;
    }

    public static int GetMaxNumberOfPatients(int playerLevel)
    {
        // The level is clamped to the table, so levels past its end use the last entry and
        // negative levels use the first.
        playerLevel = Mathf.Clamp(playerLevel, 0, HossimSettings.MaxNumberOfPatientsPerLevel.Length - 1);
        return HossimSettings.MaxNumberOfPatientsPerLevel[playerLevel];
    }

    public int GetAbsoluteMaxNumberOfPatients()
    {
        int levelLimit = GetMaxNumberOfPatients(PlayerProfile.CurrentPlayer.Level);

        // Three times the level limit, capped at 30: a level limit of 8 gives 24, and one of 12
        // gives 30.
        int limit = levelLimit * 3;
        return Mathf.Min(limit, 30);
    }

    //===================================
    // Patient generation
    //===================================
    public PatientContainer GenerateNextPatient()
    {
        return GenerateNextRandomPatientContainer();
    }

    private PatientContainer GenerateNextRandomPatientContainer()
    {
        PatientContainer container = null;

        // The blocked attempt returns null when no illness is blockable, and the non-blocked path
        // then runs.
        if (ShouldGenerateBlockedIllness())
        {
            container = GenerateBlockedContainer();
        }

        // If we didnt generate a blocked patient, generate non blocked
        if (container == null)
        {
            container = GenerateNonBlockedContainer();
        }

        return container;
    }

    public PatientContainer GenerateNonBlockedContainer()
    {
        List<IllnessType> nonBlockedTypes = IllnessManager.GetFullyTreatableIllnesses();
        // With no fully treatable illnesses a common cold container is used, so this method never
        // returns null.
        if (nonBlockedTypes == null || nonBlockedTypes.IsEmpty())
        {
            return DefaultCurableContainer();
        }

        IllnessType illnessType = nonBlockedTypes.Choose();

        return CreatePatientContainer(illnessType);
    }

    public bool ShouldGenerateBlockedIllness()
    {
        // No more blocked patients are generated once the configured maximum is reached.
        int blockedPatientCount = PatientBlockerManager.Instance.BlockedPatients.Count;
        bool blockerLimitReached = blockedPatientCount >= HossimSettings.MaxNumberOfBlockedPatients;
        if (blockerLimitReached) { return false; }

        float probability;

        if (GameStateManager.IsSimulatingTime)
        {
            // 1% probability if simulating, i.e. in the background
            probability = 0.01f;
        }
        else
        {
            // 5% probability
            probability = .05f;
        }

        // Random.value lies in [0, 1], so the check passes about 1% or 5% of the time.
        return UnityEngine.Random.value < probability;
    }

    public PatientContainer GenerateBlockedContainer()
    {
        List<IllnessType> blockableTypes = IllnessManager.GetBlockableIllnesses();

        // Failsafe
        if (blockableTypes == null || blockableTypes.IsEmpty()) { return null; }
        IllnessType illnessType = blockableTypes.Choose();

        return CreatePatientContainer(illnessType);
    }

    public void AdmitPatientGroup(CityPatientGroup group)
    {
        // In tests every group patient is admitted at once, on the calling thread.
        if (HossimSettings.IsTesting) // no need to defer if in unit tests
        {
            while (group.GroupCount > 0)
            {
                CreatePatientFromGroup(group);
            }
        }
        else
        {
            // Otherwise the coroutine goes to the main-thread dispatcher and admits one patient
            // every two seconds, so a group of 3 enters at 0, 2 and 4 seconds.
            UnityMainThreadDispatcher.Instance().Enqueue(AdmitPatientsFromGroup(group));
        }
    }

    private IEnumerator AdmitPatientsFromGroup(CityPatientGroup group)
    {
        // The loop ends because CreatePatientFromGroup lowers GroupCount; a group that starts at 0
        // admits nobody.
        while (group.GroupCount > 0)
        {
            CreatePatientFromGroup(group);
            yield return new WaitForSeconds(2f);
        }
    }

    private void CreatePatientFromGroup(CityPatientGroup group)
    {
        IllnessType illnessType = group.IllnessTypes.Choose();
        // Group patients skip the buffer and the patient limits, and they enter at a random
        // ambulance spot.
        GridCell spawnPos = AmbulanceEntranceSpot;

        var patient = AdmitPatientIntoHospital(CreatePatientContainer(illnessType), spawnPos);

        group.GroupCount--;
    }

    private static PatientContainer DefaultCurableContainer()
    {
        return CreatePatientContainer(IllnessType.CommonCold);
    }

    public static PatientContainer CreatePatientContainer(IllnessType illnessType, PatientClass pClass = PatientClass.None, PatientSubClass subclass = PatientSubClass.None)
    {
        PatientContainer container = new PatientContainer();
        container.ItemId = -1L;

        container.IllnessType = illnessType;

        // Class and subclass are derived from the illness only when neither is given; if either
        // one is given, both arguments are used as passed, even a None.
        if (pClass == PatientClass.None && subclass == PatientSubClass.None)
        {
            container.PatientSubClass = IllnessManager.GetPatientSubClassForIllness(illnessType);
            container.PatientClass = PersonManager.GetClassForSubclass(container.PatientSubClass);
        }
        else
        {
            container.PatientClass = pClass;
            container.PatientSubClass = subclass;
        }

        // VIP data is created only when Vip is passed in, not when the class derived from the
        // illness is Vip.
        if (pClass == PatientClass.Vip)
        {
            container.VipData = new PatientVipDataContainer();
        }

        // Gender follows the subclass, and the random info and the name then depend on that
        // gender.
        container.Gender = PersonManager.GetGenderForSubclass(container.PatientSubClass);

        // pick start info
        container.Info = PersonContainer.GenerateRandomInfo(container.Gender);
        container.Name = PersonContainer.FormName(container.Info);
        return container;
    }

    public static PatientSubClass GetRandomPatientSubclass(PatientClass patientClass, PersonGender gender)
    {
        // A single draw decides the subclass for the classes that have more than one option.
        float rand = UnityEngine.Random.value;

        switch (patientClass)
        {
            case PatientClass.Regular:
                if (gender == PersonGender.Male)
                {
                    // A draw above 0.5 gives the old subclass, and 0.5 or below gives the regular
                    // one.
                    if (rand > 0.5)
                    {
                        return PatientSubClass.OldMale;
                    }
                    else
                    {
                        return PatientSubClass.RegularMale;
                    }
                }
                else
                {
                    if (rand > 0.5)
                    {
                        return PatientSubClass.OldFemale;
                    }
                    else
                    {
                        return PatientSubClass.RegularFemale;
                    }
                }
            case PatientClass.UpperMiddleClass:
                if (gender == PersonGender.Male)
                {
                    return PatientSubClass.UpperMiddleMale;
                }
                else
                {
                    return PatientSubClass.UpperMiddleFemale;
                }
            case PatientClass.Rich:
                if (gender == PersonGender.Male)
                {
                    return PatientSubClass.RichMale;
                }
                else
                {
                    return PatientSubClass.RichFemale;
                }
            case PatientClass.Special:
                if (gender == PersonGender.Male)
                {
                    // Three bands: above 0.66 gives upper middle, above 0.33 gives old, and
                    // anything else gives regular.
                    if (rand > 0.66)
                    {
                        return PatientSubClass.UpperMiddleMale;
                    }
                    else if (rand > 0.33)
                    {
                        return PatientSubClass.OldMale;
                    }
                    else
                    {
                        return PatientSubClass.RegularMale;
                    }
                }
                else
                {
                    if (rand > 0.66)
                    {
                        return PatientSubClass.UpperMiddleFemale;
                    }
                    else if (rand > 0.33)
                    {
                        return PatientSubClass.OldFemale;
                    }
                    else
                    {
                        return PatientSubClass.RegularFemale;
                    }
                }
            case PatientClass.Vip:
                if (gender == PersonGender.Male)
                {
                    return PatientSubClass.VipMale;
                }
                else
                {
                    return PatientSubClass.VipFemale;
                }
            // Any other class, including None, falls back to RegularMale.
            default:
                return PatientSubClass.RegularMale;
        }
    }

    public static PersonGender GetRandomGender()
    {
        float rand = UnityEngine.Random.value;
        // A value above 0.5 gives Male, and 0.5 or below gives Female.
        if (rand > 0.5)
        {
            return PersonGender.Male;
        }
        return PersonGender.Female;
    }
}
