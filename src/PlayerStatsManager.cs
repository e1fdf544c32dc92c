/*
 * Keeps static stats for the current player: cure counters and one IllnessStats record per
 * IllnessType. Init creates fresh records for every enum value. The patient event methods then
 * raise the cured, died and admitted counts. The overall cure rate, taken over discovered
 * illnesses only, scales how fast patients lose happiness and health. Init must run before events
 * arrive; until then GetIllnessStats logs an error and returns null.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerStatsManager
{
    public static bool Initialized { get; private set; }

    /// <summary>
    /// Init creates this; if it is read before Init, GetCurrentPlayerStats creates it instead.
    /// </summary>
    private static PlayerStats currentPlayerStats;
    public static void Init()
    {
        currentPlayerStats = new PlayerStats();

        illnessStats = new Dictionary<IllnessType, IllnessStats>(new IllnessTypeComparer());
        IEnumerable<IllnessType> illnesses = EnumUtil.GetValues<IllnessType>();
        // Every enum value gets a record, so lookups fail only while the table is missing.
        foreach (IllnessType illnessType in illnesses)
        {
            IllnessStats newIllnessStats = new IllnessStats(illnessType);
            illnessStats[illnessType] = newIllnessStats;
        }

        Initialized = true;
    }

    public static void Clear()
    {
        // Rebuilds zeroed records through Init, then sets Initialized back to false until the next
        // Init call.
        Init();
        Initialized = false;
    }

    public static PlayerStats GetCurrentPlayerStats()
    {
        if (currentPlayerStats == null)
        {
            currentPlayerStats = new PlayerStats();
        }

        return currentPlayerStats;
    }    

    public static void PatientCured(Patient patient, bool success)
    {
        if (patient == null)
        {
            return;
        }

        // The player's totals change only on success. A failed cure still looks up the illness
        // record but increments nothing.
        if (success)
        {
            currentPlayerStats.PatientCured(patient);
        }
        
        if (patient.Illness == null)
        {
            return;
        }

        IllnessStats stats = GetIllnessStats(patient.Illness.IllnessType);

        if (stats != null && success)
        {
            stats.PatientsCured++;
        }
    }

    public static void PatientDied(Patient patient)
    {
        if (patient == null || patient.Illness == null)
        {
            return;
        }

        IllnessStats stats = GetIllnessStats(patient.Illness.IllnessType);

        if (stats != null)
        {
            stats.PatientsDied++;
        }
    }

    public static void PatientAdmitted(Patient patient)
    {
        if (patient == null || patient.Illness == null)
        {
            return;
        }

        IllnessStats stats = GetIllnessStats(patient.Illness.IllnessType);

        if (stats != null)
        {
            ++stats.PatientsAdmitted;
        }
    }

    /// <summary>
    /// Null until Init runs. GetAllStats returns this same dictionary, so callers work on the live
    /// records.
    /// </summary>
    private static Dictionary<IllnessType, IllnessStats> illnessStats;    
    public static IllnessStats GetIllnessStats(IllnessType illnessType)
    {
        if (illnessStats != null && illnessStats.ContainsKey(illnessType))
        {
            return illnessStats[illnessType];
        }

        Debug.LogError("No illness stats kept for " + illnessType);
        return null;
    }

    public static Dictionary<IllnessType, IllnessStats> GetAllStats()
    {
        return illnessStats;
    }

    public static float GetOverallCureRate()
    {
        int totalCured = 0;
        int totalIllness = 0;
        if (illnessStats != null)
        {
            foreach (IllnessType illnessType in illnessStats.Keys)
            {
                IllnessStats stats = GetIllnessStats(illnessType);
                // Only discovered illnesses count. The denominator is the value of
                // GetTotalAdmittedNotPresent rather than the raw admitted count.
                if (stats != null && IllnessManager.IsIllnessDiscovered(illnessType))
                {
                    totalCured += stats.PatientsCured;
                    totalIllness += stats.GetTotalAdmittedNotPresent();
                }
            }
        }

        // When there is nothing to count, the rate is 1. Example: 6 cured out of 8 gives 0.75. The
        // clamp keeps the result within 0..1 even if cured exceeds that total.
        if (totalIllness > 0)
        {
            float cureRate = totalCured / (float)totalIllness;
            return Mathf.Clamp(cureRate, 0f, 1f);
        }

        return 1f;
    }

    public static float CalculatePatientHappinessLossInterval(PatientSubClass subclass)
    {
        // Example: with base interval B, an OldFemale starts at 1.5B; at a cure rate of 0.7 the
        // third tier applies, giving 1.5B / 8 = 0.1875B. Higher cure rates return shorter
        // intervals.
        float hLossInterval = HossimSettings.HappinessLossBaseInterval;
        if (subclass == PatientSubClass.OldMale)
        {
            hLossInterval *= 1.3f;
        }

        if (subclass == PatientSubClass.OldFemale)
        {
            hLossInterval *= 1.5f;
        }

        float cureRate = GetOverallCureRate();

        // Tiers are checked in ascending order, so the first threshold the rate falls below wins;
        // at 0.85 or above the divisor is 16.
        if (cureRate < 0.5)
        {
            return hLossInterval;
        }
        if (cureRate < 0.65)
        {
            return hLossInterval / 3;
        }
        if (cureRate < 0.75)
        {
            return hLossInterval / 8;
        }
        if (cureRate < 0.85)
        {
            return hLossInterval / 12;
        }

        return hLossInterval / 16;        
    }

    public static float CalculatePatientHealthLossInterval(float interval)
    {
        // Here a low cure rate lengthens the interval: at 0.3 it is multiplied by 1.8, and at 0.75
        // or above it is returned unchanged.
        float cureRate = GetOverallCureRate();

        if (cureRate < 0.4)
        {
            return interval * 1.8f;
        }

        if (cureRate < 0.55)
        {
            return interval * 1.4f;
        }

        if (cureRate < 0.65)
        {
            return interval * 1.2f;
        }

        if (cureRate < 0.75)
        {
            return interval * 1.05f;
        }

        return interval;
    }
}
