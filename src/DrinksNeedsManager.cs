/*
 * Handles the patient drink need. It defines two drink qualities with localized level names, sends
 * patients to a reachable vending machine, and reacts when a patient has a drink. PatientHadDrinks
 * passes the patient's expected quality and the quality received to the inherited PatientMetNeed.
 * The overrides below add drink or no-drink thoughts on top of the base handling.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrinksNeedManager : PatientNeedManager
{
	#region API

	public static List<PatientNeedLevel> DrinksNeedLevels = new List<PatientNeedLevel>()
	{
		new DrinksNeedLevel(DrinksNeedQuality.None, "UI_PLAYERREP_NEEDS_NONE_TEXT"),
		new DrinksNeedLevel(DrinksNeedQuality.Drinks, "UI_PLAYERREP_NEEDS_DRINKS_TEXT"),
	};

	public class DrinksNeedLevel : PatientNeedLevel
	{
		public DrinksNeedLevel(DrinksNeedQuality quality, string name) : base(name)
		{
			Quality = quality;
		}

		public DrinksNeedQuality Quality;

		public override int GetQuality()
		{
			return (int)Quality;
		}
	}

	#endregion



	#region Need Resolution

	public void PatientHadDrinks(Patient patient, DrinksNeedQuality quality)
	{
		// A need that is already sated is ignored, so a second drink has no further effect.
		if (patient == null || patient.IsNeedSated(PatientNeedType.Drinks))
		{
			return;
		}

		int expectedQuality = patient.GetExpectedNeedQuality(PatientNeedType.Drinks);
		PatientMetNeed(patient, expectedQuality, (int)quality);
	}

	public override void PatientMetExpectedNeed(Patient patient)
	{
		base.PatientMetExpectedNeed(patient);
		patient.AddPatientThought(ThoughtType.Drink);
	}

	public override void PatientNeedFailed(Patient patient)
	{
		base.PatientNeedFailed(patient);
		// A failure shows NoDrink both at the patient's current cell and on the patient.
		PatientThoughtManager.Instance.AddThought(patient.CurrentCell, ThoughtType.NoDrink, null);
		patient.AddPatientThought(ThoughtType.NoDrink);
	}

	public override void PatientNeedExceeded(Patient patient)
	{
		base.PatientNeedExceeded(patient);
		patient.AddPatientThought(ThoughtType.Drink);
	}

	#endregion



	#region Need Lifecycle

	public static bool PatientSeeksDrinks (Patient patient)
	{
		if (patient == null || !patient.NeedController.PatientNeeds.ContainsKey(PatientNeedType.Drinks))
		{
			return false;
		}

		// seek vending machine
		int maxSearchDistance = patient.MaxNeedPropSeekDistance;
		PropType propToSeek = PropType.VendingMachine;
		Prop propToEnqueue = PatientManager.FindQueueableProp(patient, propToSeek, maxSearchDistance);

		// Enqueueing is tried only when a vending machine was found within
		// MaxNeedPropSeekDistance. False means either none was in range or the queue refused the
		// patient.
		return propToEnqueue != null && patient.EnqueueForProp(propToEnqueue);
	}



	#endregion

	// singleton
	private static DrinksNeedManager instance = null;
	public static DrinksNeedManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new DrinksNeedManager();
			}

			return instance;
		}
	}

	public override PatientNeedType ManagedNeed
	{
		get
		{
			return PatientNeedType.Drinks;
		}
	}

	public override List<PatientNeedLevel> GetDefinedNeedLevels()
	{
		return DrinksNeedLevels;
	}
}
