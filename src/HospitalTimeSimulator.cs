/*
 * Fast-forwards the hospital through a span of elapsed seconds in a tight loop with no UI.
 * SimulateHospital winds the server clock back by that span, then repeatedly updates people,
 * rooms, props, the patient generator and an optional manager instance. It advances the clock by
 * one time step per iteration and finally puts the real clock back. Static counters record
 * patients admitted, cured and failed and reputation gained or lost, but only while
 * GameStateManager.IsSimulatingTime is set. SetSecondsToSimulate must be called before
 * SimulateHospital.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * The time simulator simulates elapsed hospital time quickly, without any UI
 */
public class HospitalTimeSimulator : MonoBehaviour
{

    /// <summary>
    /// Set through SetSecondsToSimulate, which turns negative values into zero.
    /// </summary>
    static float SecondsToSimulate;
    public static float SimulationTimeStep;
    /// <summary>
    /// Seconds still to simulate; both passes of a run share this value, and each step lowers it.
    /// </summary>
    public static float RemainingTime;

    /// <summary>
    /// A DoSimulation pass stops after this many iterations even if time remains.
    /// </summary>
    public const int MaxLoopIterations = 1500;
    private static int CurrentIteration;

    public const float MinTimeStep = 1;

    public const float FineSimulationTime = 1500f;
    public const float MaxPatientsSimulationTime = 14400f;

    static System.DateTime trueNowUtc;

    public static float GeneratorStartTime;

    // stats
    public static int MaxPatientsToAdmit;
    public static int PatientsAdmitted;
    public static int PatientsCured;
    public static int PatientsCureFailed;
    public static long ReputationGained;
    public static long ReputationLost;

    #region simulation

    /// <summary>
    /// Spreads the span over FineSimulationTime steps but never goes below one second per step. For
    /// example, 3000 seconds gives 2-second steps, while 600 seconds gives 1-second steps.
    /// </summary>
    public static float DetermineTimeStep(float timeToSimulate)
    {
        return Mathf.Max((timeToSimulate / HospitalTimeSimulator.FineSimulationTime), HospitalTimeSimulator.MinTimeStep);
    }

    public static void SetSecondsToSimulate(float value)
    {
        if (value < 0)
        {
            value = 0;
        }

        SecondsToSimulate = value;
    }

    public static float GetSecondsToSimulate()
    {
        return SecondsToSimulate;
    }

    public static void SimulateHospital()
    {
        InitHTS();
        // Spans longer than FineSimulationTime run a coarse pass and then a 1500-second pass at
        // 1-second steps. With 7200 seconds, the coarse pass uses 3.8-second steps and stops at
        // the iteration cap with about 1500 seconds left, because RemainingTime is shared.
        // Resetting CurrentIteration lets the fine pass use those remaining seconds.
        if (SecondsToSimulate > FineSimulationTime)
        {
            var fineSimulationTime = FineSimulationTime;
            var normalSimulationTime = SecondsToSimulate - fineSimulationTime;

            DoSimulation(normalSimulationTime);
            CurrentIteration = 0;
            DoSimulation(fineSimulationTime);
        }
        else
        {
            DoSimulation(SecondsToSimulate);
        }

        // The stat counters stop counting from here, because every stat method returns early while
        // this flag is false.
        GameStateManager.IsSimulatingTime = false;
        FinishHTS();
    }

    static void DoSimulation(float time)
    {
        HospitalTimeSimulator.SimulationTimeStep = DetermineTimeStep(time);

        int iterationStart = CurrentIteration;
        // Loops until RemainingTime runs out or the iteration cap is reached, whichever comes
        // first.
        while (ShouldContinueLooping())
        {
            CurrentIteration++;
            RemainingTime -= SimulationTimeStep;

            SimulatePeopleTime(SimulationTimeStep);
            SimulateRoomTime(SimulationTimeStep);
            SimulatePropTime(SimulationTimeStep);
            SimulateGeneratorTime(SimulationTimeStep);

            SimulateManagersTime(SimulationTimeStep);

            // Moves the rewound clock forward by one step, so by the end of a run it has climbed
            // back toward the real time saved in SetTime.
            TimeManager.ServerUTC = TimeManager.ServerUTC.AddSeconds(SimulationTimeStep);
        }
    }

    static void InitHTS()
    {
        GameStateManager.IsSimulatingTime = true;
        RemainingTime = SecondsToSimulate;
        CurrentIteration = 0;

        SetTime();

        PatientGenerator.Instance.SessionGeneratedPatients = 0;
        DetermineGeneratorStartTime();

        InitStats();
    }

    static void SetTime()
    {
        trueNowUtc = TimeManager.ServerUTC;
        // Rewinds the clock by the whole span so the loop can walk it forward to roughly the real
        // present.
        System.DateTime newNow = TimeManager.ServerUTC.AddSeconds(-SecondsToSimulate);     //diff time
        TimeManager.ServerUTC = newNow;
    }

    public static void FinishHTS()
    {
        RestoreTime();

        PatientGenerator.Instance.SessionGeneratedPatients = 0;
        GeneratorStartTime = 0;
    }

    /// <summary>
    /// Puts back the exact time captured before the rewind, so any overshoot or rounding in the
    /// stepped advance leaves no drift.
    /// </summary>
    static void RestoreTime()
    {
        TimeManager.ServerUTC = trueNowUtc;
    }

    public static bool ShouldContinueLooping()
    {
        return (RemainingTime > 0) && (CurrentIteration < MaxLoopIterations);
    }

    public static void SimulatePeopleTime(float delta)
    {
        for (int i = 0; i < PersonManager.PatientsInHospital.Count; i++)
        {
            Patient patient = PersonManager.PatientsInHospital[i];
            if (patient != null)
            {
                patient.UpdateStep(delta);
            }
        }

        foreach (PersonType type in StaffManager.Instance.StaffMembers.Keys)
        {
            List<Staff> staffMems = StaffManager.Instance.GetStaffMembersOfType(type);
            for (int i = 0; i < staffMems.Count; i++)
            {
                Staff s = staffMems[i];
                if (s != null)
                {
                    s.UpdateStep(delta);
                }
            }
        }
    }

    public static void SimulateRoomTime(float delta)
    {
        for (int i = 0; i < RoomManager.PlacedRooms.Count; i++)
        {
            Room r = RoomManager.PlacedRooms[i];
            if (r != null)
            {
                r.UpdateStep(delta);
            }
        }
    }

    public static void SimulatePropTime(float delta)
    {
        for (int i = 0; i < PropManager.PlacedProps.Count; i++)
        {
            Prop prop = PropManager.PlacedProps[i];
            if (prop != null)
            {
                prop.UpdateStep(delta);
            }
        }
    }

    public static void SimulateGeneratorTime(float delta)
    {
        // RemainingTime counts down, so the generator runs only during the last GeneratorStartTime
        // seconds of the run.
        if (RemainingTime < GeneratorStartTime)
        {
            PatientGenerator.Instance.UpdateStep();
        }
    }

    static void DetermineGeneratorStartTime()
    {
        MaxPatientsToAdmit = CalculateMaxPatientsToAdmit(SecondsToSimulate, PlayerProfile.CurrentPlayer.Level);

        float genPatientsTime = HossimSettings.PatientGenerationSpeed * HossimSettings.TimeSimulationGenerationSpeedMod;
        // For example, 10 patients at 60 seconds each give 600 seconds, which becomes 690 after
        // the 1.15 factor and is then capped at the span being simulated.
        GeneratorStartTime = MaxPatientsToAdmit * genPatientsTime;
        GeneratorStartTime *= 1.15f; //put in fudge factor to ensure max patients are generated
        GeneratorStartTime = Mathf.Min(GeneratorStartTime, SecondsToSimulate);

        PatientGenerator.Instance.InitNextPatientGenerationTime();
        PatientGenerator.Instance.InitNextHospitalAdmissionTime();
    }

    public static int CalculateMaxPatientsToAdmit(float time, int playerLevel)
    {
        int normalPatientCount = PatientGenerator.GetMaxNumberOfPatients(playerLevel);

        int criticalPatientSafetyFactor = 4;
        int possibleCriticalPatientCount = normalPatientCount * criticalPatientSafetyFactor;

        // Scales the count by the span's share of MaxPatientsSimulationTime, capped at 1. For
        // example, a level allowing 5 patients has 20 possible, and 7200 seconds keeps half of
        // them, which is 10.
        float cap = time / MaxPatientsSimulationTime;
        cap = Mathf.Clamp(cap, 0, 1);

        return (int)(possibleCriticalPatientCount * cap);
    }
    #endregion simulation

    #region instaFunctions

    private static void SimulateManagersTime(float timeDelta)
    {
        if (MobusiImplementation.Instance != null)
        {
            MobusiImplementation.Instance.UpdateStep();
        }
    }

    #endregion instaFunctions

    public static void InitStats()
    {
        // Starts from the current patient count, so PatientsAdmitted includes patients already
        // present when the run began.
        PatientsAdmitted = PersonManager.PatientCount;
        PatientsCured = 0;
        PatientsCureFailed = 0;
        ReputationGained = 0;
        ReputationLost = 0;
    }

    public static void PatientAdmitted()
    {
        if (!GameStateManager.IsSimulatingTime)
        {
            return;
        }

        HospitalTimeSimulator.PatientsAdmitted++;
    }

    public static void PatientCured()
    {
        if (!GameStateManager.IsSimulatingTime)
        {
            return;
        }

        HospitalTimeSimulator.PatientsCured++;
    }

    public static void PatientCureFailed()
    {
        if (!GameStateManager.IsSimulatingTime)
        {
            return;
        }

        HospitalTimeSimulator.PatientsCureFailed++;
    }

    public static void PlayerGainedReputation(long amount)
    {
        if (!GameStateManager.IsSimulatingTime)
        {
            return;
        }

        // Positive amounts add to ReputationGained, while zero or negative amounts add their size
        // to ReputationLost; for example, -30 raises ReputationLost by 30.
        if (amount > 0)
        {
            HospitalTimeSimulator.ReputationGained += amount;
        }
        else
        {
            HospitalTimeSimulator.ReputationLost -= amount;
        }
    }

}
