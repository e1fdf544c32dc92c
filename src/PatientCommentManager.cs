/*
 * Drives the comment bubbles above patients. UpdateStep runs two countdowns: one gives a randomly
 * chosen patient an illness comment, the other a general one. Candidates are queued or
 * room-interacting patients who have no comment yet. Comments are stored by PersonId, one per
 * patient, and thought comments replace any existing one. Init must run before any comment method,
 * because the dictionary is only created there.
 */
using System.Collections.Generic;
using UnityEngine;

public class PatientCommentManager
{
	private static readonly List<string> randomCommentsList = new List<string>
	{
		"PATIENT_COMMENT_RANDOM_01", "PATIENT_COMMENT_RANDOM_02", "PATIENT_COMMENT_RANDOM_03", "PATIENT_COMMENT_RANDOM_04", "PATIENT_COMMENT_RANDOM_05", "PATIENT_COMMENT_RANDOM_06", "PATIENT_COMMENT_RANDOM_07", "PATIENT_COMMENT_RANDOM_08", "PATIENT_COMMENT_RANDOM_09", "PATIENT_COMMENT_RANDOM_10"
	};

	private static readonly Dictionary<IllnessType, List<string>> illnessCommentsDict = new Dictionary<IllnessType, List<string>>
	{
		{
			IllnessType.CommonCold,
			new List<string> { "PATIENT_COMMENT_COMMONCOLD_01", "PATIENT_COMMENT_COMMONCOLD_02", "PATIENT_COMMENT_COMMONCOLD_03" }
		},
		{
			IllnessType.Flu,
			new List<string> { "PATIENT_COMMENT_FLU_01", "PATIENT_COMMENT_FLU_02", "PATIENT_COMMENT_FLU_03" }
		}
	};

	private static readonly Dictionary<ThoughtType, List<string>> thoughtCommentsDict = new Dictionary<ThoughtType, List<string>>
	{
		{
			ThoughtType.NoBench,
			new List<string> { "PATIENT_COMMENT_NOBENCH_01", "PATIENT_COMMENT_NOBENCH_02", "PATIENT_COMMENT_NOBENCH_03", "PATIENT_COMMENT_NOBENCH_04" }
		},
		{
			ThoughtType.FilthyFloor,
			new List<string> { "PATIENT_COMMENT_FILTHYFLOOR_01", "PATIENT_COMMENT_FILTHYFLOOR_02", "PATIENT_COMMENT_FILTHYFLOOR_03", "PATIENT_COMMENT_FILTHYFLOOR_04" }
		},
		{
			ThoughtType.NoDrink,
			new List<string> { "PATIENT_COMMENT_NODRINK_01", "PATIENT_COMMENT_NODRINK_02", "PATIENT_COMMENT_NODRINK_03", "PATIENT_COMMENT_NODRINK_04" }
		},
		{
			ThoughtType.NoToilet,
			new List<string> { "PATIENT_COMMENT_NOTOILET_01", "PATIENT_COMMENT_NOTOILET_02", "PATIENT_COMMENT_NOTOILET_03" }
		},
		{
			ThoughtType.NoCafe,
			new List<string> { "PATIENT_COMMENT_NOCAFE_01", "PATIENT_COMMENT_NOCAFE_02", "PATIENT_COMMENT_NOCAFE_03" }
		},
		{
			ThoughtType.LongQueue,
			new List<string> { "PATIENT_COMMENT_LONGQUEUE_01", "PATIENT_COMMENT_LONGQUEUE_02" }
		}
	};

	private static PatientCommentManager instance;

	/// <summary>
	/// Both timers start at 0, so with a positive delta both comments fire on the first running
	/// update: 0 - 0.016 = -0.016 &lt; 0.
	/// </summary>
	private float nextIllnessCommentTimer;

	private float nextRandomCommentTimer;

	private Dictionary<long, string> PatientComments;

	public PatientCommentManager()
	{
	}

	public static PatientCommentManager Instance
	{
		get
		{
			if (instance == null)
			{
				return instance = new PatientCommentManager();
			}
			return instance;
		}
	}

	public void Init()
	{
		PatientComments = new Dictionary<long, string>();
	}

	public void UpdateStep(float deltaTime)
	{
		if (!GameLoopController.ShouldRunUpdate())
		{
			return;
		}
		nextIllnessCommentTimer -= deltaTime;
		nextRandomCommentTimer -= deltaTime;
		if (nextIllnessCommentTimer < 0f)
		{
			// The timer resets to the full interval, and any overshoot below zero is dropped.
			nextIllnessCommentTimer = HossimSettings.IllnessCommentInterval;
			CreateIllnessComment();
		}
		if (nextRandomCommentTimer < 0f)
		{
			nextRandomCommentTimer = HossimSettings.RandomCommentInterval;
			CreateRandomComment();
		}
	}

	private void CreateIllnessComment()
	{
		List<Patient> possibleCommentPatients = GetPossibleCommentPatients();
		if (possibleCommentPatients != null && !possibleCommentPatients.IsEmpty())
		{
			Patient patient = possibleCommentPatients.Choose();
			// Only illnesses in the dictionary (common cold and flu) have lines; for any other
			// illness this cycle adds nothing, but the timer has still reset.
			if (illnessCommentsDict.ContainsKey(patient.Illness.IllnessType))
			{
				List<string> list = illnessCommentsDict[patient.Illness.IllnessType];
				string text = LocalizationManager.GetText(list.Choose());
				AddPatientComment(patient, text);
			}
		}
	}

	private void CreateRandomComment()
	{
		List<Patient> possibleCommentPatients = GetPossibleCommentPatients();
		if (possibleCommentPatients != null && !possibleCommentPatients.IsEmpty())
		{
			Patient patient = possibleCommentPatients.Choose();
			string text = LocalizationManager.GetText(randomCommentsList.Choose());
			AddPatientComment(patient, text);
		}
	}

	public void SetPatientThoughtComment(Patient patient, ThoughtType thought)
	{
		if (patient != null && thought != ThoughtType.None && thoughtCommentsDict.ContainsKey(thought))
		{
			List<string> list = thoughtCommentsDict[thought];
			string text = LocalizationManager.GetText(list.Choose());
			// The old comment is removed first, because AddPatientComment never overwrites an
			// existing one.
			RemovePatientComment(patient);
			AddPatientComment(patient, text);
		}
	}

	/// <summary>
	/// Returns null when there are no patients and an empty list when none qualify; callers check
	/// both cases.
	/// </summary>
	private List<Patient> GetPossibleCommentPatients()
	{
		if (PersonManager.PatientCount == 0)
		{
			return null;
		}
		List<Patient> list = new List<Patient>(10);
		for (int i = 0; i < PersonManager.PatientCount; i++)
		{
			Patient patient = PersonManager.PatientsInHospital[i];
			if (patient != null && !PatientHasComment(patient) && (patient.CurrentPatientState == Patient.PatientState.Queued || patient.CurrentPatientState == Patient.PatientState.RoomInteracting))
			{
				list.Add(patient);
			}
		}
		return list;
	}

	public void AddPatientComment(Patient patient, string comment)
	{
		// A patient who already has a comment is ignored, and the bubble is shown only when a
		// comment is actually stored.
		if (patient != null && comment != null && !PatientHasComment(patient))
		{
			PatientComments.Add(patient.PersonId, comment);
			patient.PersonUIController.ShowCommentBubble();
		}
	}

	public void RemovePatientComment(Patient patient)
	{
		if (PatientHasComment(patient))
		{
			PatientComments.Remove(patient.PersonId);
		}
	}

	public string GetPatientComment(Patient patient)
	{
		if (PatientHasComment(patient))
		{
			return PatientComments[patient.PersonId];
		}
		// Returns an empty string rather than null when the patient has no comment.
		return string.Empty;
	}

	public bool PatientHasComment(Patient patient)
	{
		return patient != null && PatientComments.ContainsKey(patient.PersonId);
	}
}
