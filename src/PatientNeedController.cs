/*
 * Holds one patient's need state, with one holder per need type, built at construction from the
 * level each type's manager currently picks. Each holder pairs an expected quality with a clamped
 * meter and a three-way satiation state. Callers read and change these through type-keyed methods,
 * most of which log and return a neutral value when the type is absent. UpdateTimeNeeds lowers
 * three meters by one per call. SetNeedValue drops writes to sated needs, so a sated meter stays
 * frozen until UnsateNeed.
 */
using System.Collections.Generic;
using UnityEngine;

public class PatientNeedController
{
    /// <summary>
    /// Equality and hash both come from the enum's integer value, so two keys match exactly when
    /// their values match.
    /// </summary>
    private class PatientNeedTypeComparer : IEqualityComparer<PatientNeedType>
    {
        public bool Equals(PatientNeedType x, PatientNeedType y)
        {
            return x == y;
        }

        public int GetHashCode(PatientNeedType obj)
        {
            return (int)obj;
        }
    }

    public class PatientNeedHolder
    {
        public int ExpectedQuality;
        /// <summary>
        /// Every write, including the one in the constructor, is clamped to [MinMeter, MaxMeter].
        /// With bounds 0..100, setting -1 stores 0 and setting 150 stores 100. Changing the bounds
        /// later does not re-clamp the stored value.
        /// </summary>
        public float NeedMeter
        {
            get { return needMeter; }
            set { needMeter = Mathf.Clamp(value, MinMeter, MaxMeter); }
        }

        private float needMeter;

        public float MinMeter;

        public float MaxMeter;

        /// <summary>
        /// 0 means unsated and still checked, 1 means sated successfully, and -1 means sated
        /// unsuccessfully. Only 0 lets SetNeedValue change the meter.
        /// </summary>
        private int satiationStatus;

        public PatientNeedHolder(int expectedQuality, float minMeter, float maxMeter, float initialMeter = 0f)
        {
            ExpectedQuality = expectedQuality;
            // The bounds must be set before NeedMeter, because its setter clamps against them.
            // While both are still 0, any initial value would clamp to 0.
            MinMeter = minMeter;
            MaxMeter = maxMeter;
            NeedMeter = initialMeter;
            satiationStatus = 0;
        }

        public bool ShouldCheckNeed()
        {
            return satiationStatus == 0;
        }

        public void UnsateNeed()
        {
            satiationStatus = 0;
        }

        /// <summary>
        /// A failed sate still counts as sated: ShouldCheckNeed turns false for both outcomes, and
        /// only IsSatedSuccessfully tells them apart.
        /// </summary>
        public void SateNeed(bool successful)
        {
            if (successful)
            {
                satiationStatus = 1;
            }
            else
            {
                satiationStatus = -1;
            }
        }

        public bool IsSatedSuccessfully()
        {
            return satiationStatus == 1;
        }
    }

    public Patient Patient;

    /// <summary>
    /// The same three types whose meters UpdateTimeNeeds decays.
    /// </summary>
    public List<PatientNeedType> AutoHandledNeeds = new List<PatientNeedType>()
    {
        PatientNeedType.Drinks,
        PatientNeedType.Toilet,
        PatientNeedType.Cafe,
    };

    public Dictionary<PatientNeedType,PatientNeedHolder> PatientNeeds;

    public PatientNeedController(Patient patient)
    {
        Patient = patient;
        Init();
    }

    private void Init()
    {
        if (Patient == null)
        {
            return;
        }

        // The dictionary is created before the levels are fetched, so a failed fetch leaves an
        // empty map rather than null.
        PatientNeeds = new Dictionary<PatientNeedType, PatientNeedHolder>(new PatientNeedTypeComparer());
        Dictionary<PatientNeedType, PatientNeedManager.PatientNeedLevel> needLevels = GetNeedLevelsForPatient();
        if (needLevels == null)
        {
            Debug.LogError("Couldn't initialize need levels for patient " + Patient);
            return;
        }

        // Each type's manager turns the selected level into a holder, using the manager's own
        // bounds and initial meter.
        foreach (PatientNeedType needType in needLevels.Keys)
        {
            PatientNeedManager needManager = PatientNeedManager.GetNeedManagerForNeed(needType);
            PatientNeedHolder needHolder = needManager.CreateNeedHolderForPatient(needLevels[needType], Patient);
            PatientNeeds[needType] = needHolder;
        }
    }

    /// <summary>
    /// Asks the manager of every PatientNeedType value for the level matching the current player's
    /// reputation. An entry is null when that manager finds no matching level.
    /// </summary>
    public static Dictionary<PatientNeedType,PatientNeedManager.PatientNeedLevel> GetNeedLevelsForPatient()
    {
        Dictionary<PatientNeedType,PatientNeedManager.PatientNeedLevel> needLevels = new Dictionary<PatientNeedType, PatientNeedManager.PatientNeedLevel>(new PatientNeedTypeComparer());
        foreach (PatientNeedType needType in EnumUtil.GetValues<PatientNeedType>())
        {

            PatientNeedManager needManager = PatientNeedManager.GetNeedManagerForNeed(needType);
            PatientNeedManager.PatientNeedLevel level = needManager.GetCurrentNeedLevel();
            needLevels[needType] = level;
        }
        return needLevels;
    }
    
    /// <summary>
    /// GetNeedHolder and NeedValue return null or 0 for a missing type without logging. The methods
    /// further down return similar defaults but also log an error.
    /// </summary>
    public PatientNeedHolder GetNeedHolder(PatientNeedType need)
    {
        if (!PatientNeeds.ContainsKey(need))
        {
            return null;
        }

        return PatientNeeds[need];
    }
    public float NeedValue(PatientNeedType need)
    {
        if (!PatientNeeds.ContainsKey(need))
        {
            return 0f;
        }

        return PatientNeeds[need].NeedMeter;
    }

    public bool ShouldHandleNeed(PatientNeedType need)
    {
        if (PatientNeeds.ContainsKey(need))
        {
            // True only while the need is unsated and the meter has reached its floor, e.g. a
            // Drinks meter decayed from 2 to 0 with a minimum of 0.
            return PatientNeeds[need].ShouldCheckNeed() && PatientNeeds[need].NeedMeter <= PatientNeeds[need].MinMeter;
        }

        Debug.LogError("Couldn't handle need " + need + "! Not found in the dictionary!");
        return false;
    }

    public bool IsNeedSated(PatientNeedType need)
    {
        if (PatientNeeds.ContainsKey(need))
        {
            // A failed sate also counts as sated here, since the check is only that the state is
            // no longer 0.
            return !PatientNeeds[need].ShouldCheckNeed();
        }

        Debug.LogError("Couldn't handle need " + need + "! Not found in the dictionary!");
        return false; 
    }

    public bool IsNeedSatedSuccessfully(PatientNeedType need)
    {
        if (PatientNeeds.ContainsKey(need))
        {
            return PatientNeeds[need].IsSatedSuccessfully();
        }

        Debug.LogError("Couldn't handle need " + need + "! Not found in the dictionary!");
        return false;    
    }

    public void UnsateNeed(PatientNeedType need)
    {
        if (PatientNeeds.ContainsKey(need))
        {
            PatientNeeds[need].UnsateNeed();
        }
        else
        {
            Debug.LogError("Couldn't unsate need " + need + "! Not found in the dictionary!");
        }
    }

    public void SateNeed(PatientNeedType need, bool success)
    {
        if (PatientNeeds.ContainsKey(need))
        {
            PatientNeeds[need].SateNeed(success);
        }
        else
        {
            Debug.LogError("Couldn't sate need " + need + "! Not found in the dictionary!");
        }
    }

    public int GetExpectedNeedQuality(PatientNeedType need)
    {
        if (PatientNeeds.ContainsKey(need))
        {
            return PatientNeeds[need].ExpectedQuality;
        }

        Debug.LogError("Couldn't handle need " + need + "! Not found in the dictionary!");
        return 0;
    }

    public float GetNeedValue(PatientNeedType need)
    {
        if (PatientNeeds.ContainsKey(need))
        {
            return PatientNeeds[need].NeedMeter;
        }

        Debug.LogError("Couldn't get need value for " + need + "! Not found in the dictionary!");
        return 0f;
    }

    public void UpdateTimeNeeds()
    {
        // The current value is truncated to int before subtracting, so 2.7 becomes 1, not 1.7.
        // Sated needs keep their value because SetNeedValue skips them, and the clamp stops each
        // meter at its minimum.
        int decreaseAmount = 1;
        int newDrinksAmount = (int)GetNeedValue(PatientNeedType.Drinks) - decreaseAmount;
        SetNeedValue(PatientNeedType.Drinks, newDrinksAmount);

        int newToiletAmount = (int)GetNeedValue(PatientNeedType.Toilet) - decreaseAmount;
        SetNeedValue(PatientNeedType.Toilet, newToiletAmount);

        int newCafeAmount = (int)GetNeedValue(PatientNeedType.Cafe) - decreaseAmount;
        SetNeedValue(PatientNeedType.Cafe, newCafeAmount);
    }

    public void SetNeedValue(PatientNeedType need, float value)
    {
        if (!PatientNeeds.ContainsKey(need))
        {
            return;
        }

        PatientNeedHolder holder = PatientNeeds[need];
        // Writes to a sated need are dropped, so its meter moves again only after UnsateNeed.
        if (!holder.ShouldCheckNeed())
        {
            return;
        }

        holder.NeedMeter = value;
    }
}
