/*
 * Handles the café need for patients. It defines two levels, none and café, and passes the
 * expected and received quality to the base PatientMetNeed. It then reacts to the outcome by
 * adding thoughts. PatientSeeksCafe finds the best café within the patient's walking range and
 * queues the patient there, and PatientUsedCafe reports the visit. The manager is a singleton
 * created on first access.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CafeNeedManager : PatientNeedManager 
{
	//Singleton
	static CafeNeedManager instance = null;
	public static CafeNeedManager Instance 
	{
		get
		{
			if(instance == null)
			{
				instance = new CafeNeedManager();
			}
			return instance;
		}
	}

    public class CafeNeedLevel : PatientNeedLevel
    {
        /// <summary>
        /// Cast to int, this gives the level's comparable rank through GetQuality.
        /// </summary>
        public CafeNeedQuality Quality;

        public CafeNeedLevel(CafeNeedQuality quality, string name) : base(name) 
        {
            NameKey = name;
            Quality = quality;
        }

        public override int GetQuality() 
        {
            return (int)Quality;
        }
    }

    /// <summary>
    /// Listed from None to Cafe.
    /// </summary>
    public static List<PatientNeedLevel> CafeNeedLevels = new List<PatientNeedLevel> ()
    {
        new CafeNeedLevel(CafeNeedQuality.None, "UI_PLAYERREP_NEEDS_NONE_TEXT"),
        new CafeNeedLevel(CafeNeedQuality.Cafe, "UI_PLAYERREP_NEEDS_CAFE_TEXT"),
    }; 

    // ------------------------- 
    // API
    // ------------------------- 

    public override PatientNeedType ManagedNeed 
    {
        get 
        {
            return PatientNeedType.Cafe;
        }
    }

    public override List<PatientNeedLevel> GetDefinedNeedLevels()
    {
        return CafeNeedLevels;
    }

    public void PatientUsedCafe(Patient patient, CafeNeedQuality quality) 
    {
        if (patient == null) 
        {
            return;
        }

        int expectedNeed = patient.GetExpectedNeedQuality(PatientNeedType.Cafe);

        //Cafe Satisfied. Minimum requirement level 0. Goal is to give cafe. 
        //None -> Satisfied cafe
        //Cafe -> Exceeded Expectations cafe
        PatientMetNeed(patient, expectedNeed, (int)quality);
    }

    //Events, handle every situation
    public override void PatientMetExpectedNeed(Patient patient) 
    {
        base.PatientMetExpectedNeed(patient);

        // Meeting or exceeding the expectation both give the Cafe thought; only failure differs.
        patient.AddPatientThought(ThoughtType.Cafe);
    }

    public override void PatientNeedFailed(Patient patient) 
    {
        base.PatientNeedFailed(patient);

        // Failure also posts a NoCafe thought at the patient's cell through the shared
        // PatientThoughtManager, in addition to the patient's own thought.
        PatientThoughtManager.Instance.AddThought(patient.CurrentCell, ThoughtType.NoCafe);
        patient.AddPatientThought(ThoughtType.NoCafe);
    }

    public override void PatientNeedExceeded(Patient patient) 
    {
        base.PatientNeedExceeded(patient);
        patient.AddPatientThought(ThoughtType.Cafe);
    }

    public static bool PatientSeeksCafe(Patient patient) 
    {
        if (patient == null) 
        {
            return false;
        }
        int maxCafeWalk = patient.MaxNeedRoomSeekDistance;
        var cafeRoom = PatientManager.FindBestRoom(patient, RoomType.Cafe, patient.CurrentCell, maxCafeWalk);
        // EnqueueAtRoom is attempted only when a room was found. The method returns false if no
        // café is in range or if queuing fails.
        return cafeRoom != null && patient.EnqueueAtRoom(cafeRoom);
    }
}
