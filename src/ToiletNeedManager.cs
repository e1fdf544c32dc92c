/*
 * Handles the toilet need for patients. It defines two levels, none and toilet, and passes the
 * expected and received quality to the base PatientMetNeed, adding toilet or no-toilet thoughts.
 * PatientSeeksToilet queues the patient at the best toilet within walking range, and
 * PatientUsedToilet reports the visit (or, with None, that no toilet could be used). The manager
 * is a singleton created on first access.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToiletNeedManager : PatientNeedManager
{
    //Singleton
    static ToiletNeedManager instance = null;
    public static ToiletNeedManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ToiletNeedManager();
            }
            return instance;
        }
    }

    public class ToiletNeedLevel : PatientNeedLevel
    {
        public ToiletNeedQuality Quality;

        public ToiletNeedLevel(ToiletNeedQuality quality, string name) : base(name)
        {
            Quality = quality;
        }

        public override int GetQuality()
        {
            return (int)Quality;
        }
    }

    /// <summary>
    /// Listed from None to Toilet.
    /// </summary>
    public static List<PatientNeedLevel> ToiletNeedLevels = new List<PatientNeedLevel>()
    {
        new ToiletNeedLevel(ToiletNeedQuality.None, "UI_PLAYERREP_NEEDS_NONE_TEXT"),
        new ToiletNeedLevel(ToiletNeedQuality.Toilet, "UI_PLAYERREP_NEEDS_TOILETS_TEXT"),
    };

    public override PatientNeedType ManagedNeed
    {
        get
        {
            return PatientNeedType.Toilet;
        }
    }

    public override List<PatientNeedLevel> GetDefinedNeedLevels()
    {
        return ToiletNeedLevels;
    }

    public void PatientUsedToilet(Patient patient, ToiletNeedQuality quality)
    {
        if (patient == null)
        {
            return;
        }

        int expectedNeed = patient.GetExpectedNeedQuality(PatientNeedType.Toilet);
        PatientMetNeed(patient, expectedNeed, (int)quality);
    }

    public override void PatientMetExpectedNeed(Patient patient)
    {
        base.PatientMetExpectedNeed(patient);
        patient.AddPatientThought(ThoughtType.Toilet);
    }

    public override void PatientNeedFailed(Patient patient)
    {
        base.PatientNeedFailed(patient);
        PatientThoughtManager.Instance.AddThought(patient.CurrentCell, ThoughtType.NoToilet);
        patient.AddPatientThought(ThoughtType.NoToilet);
    }

    public override void PatientNeedExceeded(Patient patient)
    {
        base.PatientNeedExceeded(patient);
        patient.AddPatientThought(ThoughtType.Toilet);
    }

    public static bool PatientSeeksToilet(Patient patient)
    {
        if (patient == null)
        {
            return false;
        }

        int maxToiletWalk = patient.MaxNeedRoomSeekDistance;
        var toiletRoom = PatientManager.FindBestRoom(patient, RoomType.Toilet, patient.CurrentCell, maxToiletWalk);
        // false if no toilet is in range or if queuing there fails
        return toiletRoom != null && patient.EnqueueAtRoom(toiletRoom);
    }
}
