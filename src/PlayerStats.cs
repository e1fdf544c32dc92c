/*
 * Counts cured patients, with separate tallies for special-illness and VIP patients, and reports
 * cures to the achievements system.
 */
using UnityEngine;

public class PlayerStats
{
	public int TotalPatientsCured;
	public int SpecialPatientsCured;
	public int VipPatientsCured;

	public void Init()
	{
		SpecialPatientsCured = 0;
		TotalPatientsCured = 0;
		VipPatientsCured = 0;
	}
	public void PatientCured(Patient patient) 
	{
		if (patient == null) 
        {
			return;
		}

		TotalPatientsCured += 1;

        AchievementsManager.Instance.AddProgress(AchievementType.CurePatients, 0);
		
		// The special and VIP tallies are independent, so a special VIP patient raises all three
		// counters.
		if (patient.IsIllnessSpecial) 
        {
			SpecialPatientsCured += 1;
		}

		if (patient.PatientClass == PatientClass.Vip) 
        {
            VipPatientsCured += 1;
            AchievementsManager.Instance.AddProgress(AchievementType.CureVipPatients, 0);
		}
	}
}
