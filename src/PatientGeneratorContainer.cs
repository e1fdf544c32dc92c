/*
 * Saves the patient generator's seed and next dialog time as JSON under "seed" and
 * "next_dialog_patient_time".
 */
using Newtonsoft.Json;

public class PatientGeneratorContainer : DataContainer
{
	[JsonProperty("seed")]
	public int GeneratorSeed;

	[JsonProperty("next_dialog_patient_time")]
	public long NextDialogPatientTime;

	[JsonConstructor]
	public PatientGeneratorContainer()
	{
		NextDialogPatientTime = TimeManager.DateTimeToUnixTimeStamp(TimeManager.Now);
	}

	/// <summary>
	/// A null generator leaves the defaults in place; the time is stored as the Unix timestamp of
	/// the timer's end.
	/// </summary>
	public PatientGeneratorContainer(PatientGenerator generator)
	{
		if (generator == null) { return; }

		GeneratorSeed = generator.RandomSeed;
		if (generator.NextDialogTime != null)
		{
			NextDialogPatientTime = TimeManager.DateTimeToUnixTimeStamp(generator.NextDialogTime.EndTime);
		}
	}
}
