/*
 * Handles the seating need of queueing patients. It defines two levels, none and basic seating.
 * A patient who waited in a room's queue reports whether it sat on a bench; the bench's seating
 * quality is compared with the expected one by the base PatientMetNeed, and a patient who had to
 * stand when seating was expected gets a no-bench thought. GetNeedQualityBenches tells which
 * bench types give a seating quality. The manager is a singleton created on first access.
 */
using System.Collections.Generic;
using UnityEngine;

public class QueueNeedManager : PatientNeedManager
{
    //Singleton
    static QueueNeedManager instance = null;
    public static QueueNeedManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new QueueNeedManager();
            }
            return instance;
        }
    }

    public class QueueNeedLevel : PatientNeedLevel
    {
        public QueueNeedQuality Quality;

        public QueueNeedLevel(QueueNeedQuality quality, string name) : base(name)
        {
            Quality = quality;
        }

        public override int GetQuality()
        {
            return (int)Quality;
        }
    }

    /// <summary>
    /// Listed from None to BasicSeating.
    /// </summary>
    public static List<PatientNeedLevel> QueueNeedLevels = new List<PatientNeedLevel>()
    {
        new QueueNeedLevel(QueueNeedQuality.None, "UI_PLAYERREP_NEEDS_NONE_TEXT"),
        new QueueNeedLevel(QueueNeedQuality.BasicSeating, "UI_PLAYERREP_NEEDS_BENCHES_TEXT"),
    };

    /// <summary>
    /// The bench types a patient expecting the seating quality sits on.
    /// </summary>
    private static readonly Dictionary<QueueNeedQuality, HashSet<PropType>> QualityBenches = new Dictionary<QueueNeedQuality, HashSet<PropType>>()
    {
        { QueueNeedQuality.None, new HashSet<PropType>() { PropType.WaitingBench } },
        { QueueNeedQuality.BasicSeating, new HashSet<PropType>() { PropType.WaitingBench } },
    };

    /// <summary>
    /// The seating quality each bench type gives.
    /// </summary>
    private static readonly Dictionary<PropType, QueueNeedQuality> BenchQualities = new Dictionary<PropType, QueueNeedQuality>()
    {
        { PropType.WaitingBench, QueueNeedQuality.BasicSeating },
    };

    public override PatientNeedType ManagedNeed
    {
        get
        {
            return PatientNeedType.Queue;
        }
    }

    public override List<PatientNeedLevel> GetDefinedNeedLevels()
    {
        return QueueNeedLevels;
    }

    public HashSet<PropType> GetNeedQualityBenches(int quality)
    {
        HashSet<PropType> benches;
        if (QualityBenches.TryGetValue((QueueNeedQuality)quality, out benches))
        {
            return benches;
        }

        return null;
    }

    /// <summary>
    /// The patient waited in the room's queue, sitting on the given bench or standing when there
    /// is none. A need that is already sated is not judged again.
    /// </summary>
    public void PatientWaitedInQueue(Patient patient, Room room, Prop bench = null)
    {
        if (patient == null || room == null || patient.IsNeedSated(PatientNeedType.Queue))
        {
            return;
        }

        QueueNeedQuality received = QueueNeedQuality.None;
        QueueNeedQuality benchQuality;
        if (bench != null && BenchQualities.TryGetValue(bench.PropType, out benchQuality))
        {
            received = benchQuality;
        }

        int expectedQuality = patient.GetExpectedNeedQuality(PatientNeedType.Queue);
        PatientMetNeed(patient, expectedQuality, (int)received);
    }

    public override void PatientNeedFailed(Patient patient)
    {
        base.PatientNeedFailed(patient);
        PatientThoughtManager.Instance.AddThought(patient.CurrentCell, ThoughtType.NoBench);
        patient.AddPatientThought(ThoughtType.NoBench);
    }
}
