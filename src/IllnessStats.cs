/*
 * Running admitted, cured and died counts for one illness type, with a success rate derived from
 * them and from live patient data.
 */
using UnityEngine;

public class IllnessStats
{
  private int patientsAdmitted;
  public int PatientsAdmitted
  {
    get { return patientsAdmitted; }
    set { patientsAdmitted = value; }
  }

    
  private int patientsCured;
  public int PatientsCured
  {
    get { return patientsCured; }
    // Clamped to the range 0..patientsAdmitted using the admitted count at the moment of
    // assignment, so admitted must be set first; for example, with 5 admitted, setting cured to 7
    // stores 5.
    set { patientsCured = Mathf.Clamp(value, 0, patientsAdmitted); }
  }

  private int patientsDied;
  public int PatientsDied
  {
    get { return patientsDied; }
    set { patientsDied = Mathf.Clamp(value, 0, patientsAdmitted); }
  }

  public IllnessType IllnessType;

  public IllnessStats(IllnessType illnessType)
  {
    IllnessType = illnessType;
  }
  public int GetTotalAdmittedNotPresent()
  {
    int notCuredCount = 0;
    var patientsWithIllness = PersonManager.GetPatientsWithIllness(IllnessType);
    if (patientsWithIllness != null)
    {
      for (int i = 0; i < patientsWithIllness.Count; i++)
      {
        Patient patient = patientsWithIllness[i];
        if (!patient.IsCured())
          notCuredCount++;
      }
    }
    // Admitted minus the patients with this illness who are not yet cured; for example, 10
    // admitted and 2 uncured gives 8, and success rate divides cured by this.
    return PatientsAdmitted - notCuredCount;
  }

  public float GetSuccessRate()
  {
    if (patientsAdmitted == 0)
      return 0.0f;

    return (float)patientsCured / (float)GetTotalAdmittedNotPresent();
  }

  public bool ShouldBeSaved()
  {
    return patientsAdmitted > 0;
  }
}
