/*
 * Snapshot of one IllnessStats for JSON saving. The constructor copies the counts and type, and
 * InitStats writes them back only into a stats object of the same type. A null stats leaves the
 * default zeros.
 */
using Newtonsoft.Json;
using UnityEngine;

public class IllnessStatsContainer : DataContainer
{
  [JsonProperty("admitted")]
  private int patientsAdmitted;

  [JsonProperty("cured")]
  private int patientsCured;

  [JsonProperty("died")]
  private int patientsDied;

  [JsonProperty("illness")]
  private IllnessType illnessType;
  public IllnessStatsContainer(IllnessStats stats)
  {
    if (stats == null)
      return;

    patientsAdmitted = stats.PatientsAdmitted;
    patientsCured = stats.PatientsCured;
    patientsDied = stats.PatientsDied;
    illnessType = stats.IllnessType;


  }

  public void InitStats(IllnessStats stats)
  {
    if (stats == null)
      return;

    if (stats.IllnessType != illnessType)
    {
      Debug.Log("Attempted to init illness stats of " + stats.IllnessType + " from " + illnessType);
      return;
    }

    // Admitted is assigned before cured and died because their setters clamp to the current
    // admitted count.
    stats.PatientsAdmitted = patientsAdmitted;
    stats.PatientsCured = patientsCured;
    stats.PatientsDied = patientsDied;
  }

  public IllnessType GetIllness()
  {
    return illnessType;
  }

}
