/*
 * Keeps a singleton registry of blocked patients. Blocking sets the patient's blocker and Blocked
 * state and adds them to BlockedPatients. UpdateStep polls that list and removes patients once
 * they unblock. CheckBlockPatient decides, from level, tutorial, VIP status, a per-level cap and a
 * shared dialog timer, whether a cured patient is stopped with a random dialog. Any entry point
 * that may run before Init calls Init lazily, so the list exists even when the instance was built
 * with the public constructor.
 */
using System.Collections.Generic;
using AlleTro.Analytics;
using UnityEngine;

public class PatientBlockerManager
{
	private static PatientBlockerManager instance;

	public static List<BlockerType> RegularBlockerTypes = new List<BlockerType>
	{
		BlockerType.SpecificRoom
	};

	public static List<BlockerType> DialogBlockerTypes = new List<BlockerType>
	{
		BlockerType.RandomItemDialog,
		BlockerType.TutorialDialog
	};

	public List<Patient> BlockedPatients;

	private bool initialized;

	public PatientBlockerManager()
	{
	}

	/// <summary>
	/// Creates and initializes the instance on first read; the setter can replace it with any
	/// instance, including one that has not been initialized.
	/// </summary>
	public static PatientBlockerManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new PatientBlockerManager();
				instance.Init();
			}
			return instance;
		}
		set
		{
			instance = value;
		}
	}

	/// <summary>
	/// Returns 0 rather than throwing when the list has not been created yet.
	/// </summary>
	public int BlockedPatientCount
	{
		get
		{
			if (BlockedPatients == null)
			{
				return 0;
			}
			return BlockedPatients.Count;
		}
	}

	public int GetRegularBlockedPatientsCount()
	{
		return GetBlockerTypePatientCount(RegularBlockerTypes);
	}

	public int GetDialogBlockedPatientsCount()
	{
		return GetBlockerTypePatientCount(DialogBlockerTypes);
	}

	/// <summary>
	/// Counts patients whose current blocker's type is in the given list; patients with no blocker
	/// are skipped. RegularBlockerTypes holds only SpecificRoom, so the regular count covers room
	/// blockers alone.
	/// </summary>
	private int GetBlockerTypePatientCount(List<BlockerType> blockerTypes)
	{
		if (BlockedPatients == null || blockerTypes == null)
		{
			return 0;
		}
		int count = 0;
		for (int i = 0; i < BlockedPatients.Count; i++)
		{
			Patient patient = BlockedPatients[i];
			if (patient.CurrentBlocker != null && blockerTypes.Contains(patient.CurrentBlocker.GetBlockerType()))
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Returns null when either list is null, and an empty list when nothing matches, so callers
	/// must handle both.
	/// </summary>
	public List<Patient> GetBlockedPatientsWithBlockerType(List<BlockerType> blockerTypes)
	{
		if (BlockedPatients == null || blockerTypes == null)
		{
			return null;
		}
		List<Patient> list = new List<Patient>();
		for (int i = 0; i < BlockedPatients.Count; i++)
		{
			Patient patient = BlockedPatients[i];
			if (patient.CurrentBlocker != null && blockerTypes.Contains(patient.CurrentBlocker.GetBlockerType()))
			{
				list.Add(patient);
			}
		}
		return list;
	}

	private void Init()
	{
		BlockedPatients = new List<Patient>();
		initialized = true;
	}

	/// <summary>
	/// Only empties the list; each patient's CurrentBlocker and state are left unchanged.
	/// </summary>
	public void ClearBlockers()
	{
		if (BlockedPatients != null)
		{
			BlockedPatients.Clear();
		}
	}

	public void BlockPatient(Patient patient, PatientBlocker blocker)
	{
		if (patient != null)
		{
			if (!initialized)
			{
				Init();
			}
			patient.CurrentBlocker = blocker;
			patient.CurrentPatientState = Patient.PatientState.Blocked;
			BlockedPatients.Add(patient);
		}
	}

	public void BlockPatientSpecificRoom(Patient patient, RoomType roomType)
	{
		PatientSpecificRoomBlocker blocker = new PatientSpecificRoomBlocker(roomType);
		BlockPatient(patient, blocker);
	}

	public void BlockPatientSpecial(Patient patient)
	{
		PatientSpecialIllnessBlocker blocker = new PatientSpecialIllnessBlocker();
		BlockPatient(patient, blocker);
	}

	public void BlockPatientDialog(Patient patient, BlockerType type)
	{
		PatientDialogBlocker dialogForType = PatientDialogBlocker.GetDialogForType(type);
		if (dialogForType == null)
		{
			Debug.LogError("Cannot block patient with type " + type + ": dialog not defined!");
		}
		else
		{
			BlockPatient(patient, dialogForType);
		}
	}

	public void BlockPatientFromBlockerType(Patient patient, BlockerType type)
	{
		switch (type)
		{
		case BlockerType.SpecificRoom:
			break;
		case BlockerType.SpecialIllness:
			BlockPatientSpecial(patient);
			break;
		default:
			BlockPatientDialog(patient, type);
			break;
		}
	}

	public void BlockPatientWithRandomDialog(Patient patient)
	{
		PatientDialogBlocker randomDialog = PatientDialogBlocker.GetRandomDialog(patient);
		BlockPatient(patient, randomDialog);
	}

	public void BlockPatientWithRandomManualCureDialog(Patient patient)
	{
		if (patient != null)
		{
			if (!patient.IsIllnessSpecial)
			{
				return;
			}
			PatientDialogBlocker randomDialog = PatientDialogBlocker.GetRandomDialog(patient);
			BlockPatient(patient, randomDialog);
		}
	}

	public void UpdateStep(float timeDelta)
	{
		if (!initialized)
		{
			Init();
		}
		// Iterates over a copy because TryToUnblockPatient removes entries, and changing a List
		// during foreach would throw.
		foreach (Patient patient in BlockedPatients.ToArray())
		{
			if (patient != null && patient.CanUnblock())
			{
				TryToUnblockPatient(patient);
			}
		}
	}

	public void TryToUnblockPatient(Patient patient)
	{
		if (patient != null)
		{
			if (!initialized)
			{
				Init();
			}
			// A patient whose state was changed elsewhere is dropped without being asked to
			// unblock; a still-Blocked patient stays listed until TryToUnblock returns true.
			if (patient.CurrentPatientState != Patient.PatientState.Blocked)
			{
				BlockedPatients.Remove(patient);
			}
			else if (patient.TryToUnblock())
			{
				BlockedPatients.Remove(patient);
			}
		}
	}

	/// <summary>
	/// After a dialog block, NextDialogTime restarts, so non-VIP patients wait
	/// TimeBetweenDialogPatients before the next dialog.
	/// </summary>
	public bool CheckBlockPatient(Patient patient)
	{
		if (patient != null)
		{
			if (ShouldBlockPatientWithDialog(patient))
			{
				BlockPatientWithRandomDialog(patient);
				PatientGenerator.Instance.NextDialogTime.InitTimer(TimeManager.Now, TimeManager.GetFutureDateTime(HossimSettings.TimeBetweenDialogPatients));
				return true;
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// Checks run in order and the first failing one returns false. VIP patients skip the cap and
	/// timer checks once the level and tutorial checks pass.
	/// </summary>
	private bool ShouldBlockPatientWithDialog(Patient patient)
	{
		if (GameStateManager.IsVisitingHospital)
		{
			return false;
		}
		if (patient == null || patient.VisitedRooms == null || patient.Illness == null)
		{
			return false;
		}
		if (!patient.IsCured())
		{
			return false;
		}
		if (PlayerProfile.CurrentPlayer.Level < HossimSettings.RequiredLevelForFirstDialogPatient)
		{
			return false;
		}
		if (!TutorialActionManager.ArePatientDialogsEnabled())
		{
			return false;
		}
		if (patient.PatientClass == PatientClass.Vip)
		{
			return true;
		}
		// Counts by the blocker's class rather than by DialogBlockerTypes, so any
		// PatientDialogBlocker counts toward the cap.
		int dialogBlockedCount = 0;
		for (int i = 0; i < BlockedPatients.Count; i++)
		{
			Patient blockedPatient = BlockedPatients[i];
			if (blockedPatient != null && blockedPatient.CurrentBlocker != null && blockedPatient.CurrentBlocker is PatientDialogBlocker)
			{
				dialogBlockedCount++;
			}
		}
		int level = PlayerProfile.CurrentPlayer.Level;
		// Clamps so any level indexes the table; with five entries, level 12 reads index 4 and
		// level -1 reads index 0.
		level = Mathf.Clamp(level, 0, HossimSettings.MaxNumberOfDialogsPerLevel.Length - 1);
		int maxDialogs = HossimSettings.MaxNumberOfDialogsPerLevel[level];
		return dialogBlockedCount < maxDialogs && PatientGenerator.Instance.NextDialogTime.HasFinished;
	}
}
