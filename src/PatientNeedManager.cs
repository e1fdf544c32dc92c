/*
 * Base for per-need managers. Each subclass names its need and its defined levels; this class
 * picks a level, builds a patient's holder and applies the outcome of meeting a need. A level is
 * found by matching a quality code against each level's GetQuality, where the code comes either
 * from the player's reputation level or from the caller. Holders get the manager's min, max and a
 * random initial meter, and start sated when the need is not expected. Static switches map each
 * need type to its singleton manager and its icon.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class PatientNeedManager
{
    public abstract PatientNeedType ManagedNeed { get;}

    public abstract List<PatientNeedLevel> GetDefinedNeedLevels();

    protected PatientNeedManager() { }

    /// <summary>
    /// Finds the need level for the patient, calculated by their overall hospital reputation
    /// </summary>
    public PatientNeedLevel GetCurrentNeedLevel()
    {
        // Returns null for a missing or empty level list, for a missing reputation level, or when
        // no level's quality equals the reputation's expected quality; only the last case is
        // logged. If two levels share a quality, the first one in the list wins.
        List<PatientNeedLevel> defaultLevels = GetDefinedNeedLevels();
        if (defaultLevels == null)
        {
            return null;
        }

        if (defaultLevels.Count == 0)
        {
            return null;
        }

        PlayerReputationLevel reputationLevel = PlayerReputationManager.GetPlayerReputationLevel(PlayerProfile.CurrentPlayer.Reputation);
        if (reputationLevel == null)
        {
            return null;
        }

        int quality = reputationLevel.GetExpectedNeedQuality(ManagedNeed);
        for(int i = 0; i < defaultLevels.Count; i++)
        {
            if (quality == defaultLevels[i].GetQuality())
            {
                return defaultLevels[i];
            }
        }

        Debug.LogError("Erorr: Couldn't return need level for need " + ManagedNeed + ". No need level defined for quality " + quality);
        return null;
    }

    /// <summary>
    /// Same lookup as GetCurrentNeedLevel, but with a code from the caller and no logging. Code 2
    /// returns the first defined level whose GetQuality is 2, or null if there is none.
    /// </summary>
    public PatientNeedLevel GetNeedLevelFromIntCode(int intCode)
    {
        List<PatientNeedLevel> defaultLevels = GetDefinedNeedLevels();
        if (defaultLevels == null)
        {
            return null;
        }

        if (defaultLevels.Count == 0)
        {
            return null;
        }

        for (int i = 0; i < defaultLevels.Count; i++)
        {
            int level = defaultLevels[i].GetQuality();
            if (level == intCode)
            {
                return defaultLevels[i];
            }
        }

        return null;
    }

    /// <summary>
    /// A null level or patient yields null. The holder's expected quality is the level's quality,
    /// and its satiation state is set explicitly in both branches. A holder for an unexpected need
    /// therefore starts sated, and SetNeedValue will not move its meter.
    /// </summary>
    public virtual PatientNeedController.PatientNeedHolder CreateNeedHolderForPatient(PatientNeedLevel level, Patient patient)
    {
        if (level == null || patient == null)
        {
            return null;
        }

        float initialMeter = GetInitialNeedValue(patient);
        PatientNeedController.PatientNeedHolder needHolder = new PatientNeedController.PatientNeedHolder(level.GetQuality(), GetMinNeedValue(), GetMaxNeedValue(), initialMeter);
        if (ShouldSateNeedOnInit(level))
        {
            needHolder.SateNeed(true);
        }
        else
        {
            needHolder.UnsateNeed();
        }

        return needHolder;
    }

    /// <summary>
    /// The need starts sated if the global setting forces it, or if its quality is 0 or below,
    /// which IsNeedExpected treats as not expected.
    /// </summary>
    public virtual bool ShouldSateNeedOnInit(PatientNeedLevel level)
    {
        return HossimSettings.AllNeedsStartSated || !IsNeedExpected(level.GetQuality());
    }

    public virtual bool IsNeedExpected(int needQuality)
    {
        return needQuality > 0;
    }

    /// <summary>
    /// Special-illness patients get 1 or 2, because the int form of Random.Range excludes its upper
    /// bound. Other patients get 1 up to one less than their room count, e.g. 4 rooms gives 1 to 3.
    /// Fewer than two rooms gives 0, which already meets ShouldHandleNeed's threshold under the
    /// default minimum of 0.
    /// </summary>
    public virtual float GetInitialNeedValue(Patient patient)
    {
        int val;
        if (patient.IsIllnessSpecial)
        {
            val = Random.Range(1, 3);
        }
        else
        {
            if (patient.Illness.RoomsToVisit.Count < 2)
            {
                Debug.LogWarning(patient.Illness.IllnessType + " has less than 2 rooms to visit. Need meter may cause patient to seek a need item immediately after being admitted.");
                val = 0;
            }
            else
            {
                val = Random.Range(1, patient.Illness.RoomsToVisit.Count);
            }
        }

        return val;
    }

    public virtual int GetMaxNeedValue()
    {
        return 100;
    }

    public virtual int GetMinNeedValue()
    {
        return 0;
    }

    /// <summary>
    /// Exactly one branch runs. Exceeding the expectation is handled the same as meeting it unless
    /// a subclass overrides PatientNeedExceeded.
    /// </summary>
    public virtual void PatientMetNeed(Patient patient, int expected, int received)
    {
        if (received == expected)
        {
            PatientMetExpectedNeed(patient);
        }
        else if (received > expected)
        {
            PatientNeedExceeded(patient);
        }
        else if (received < expected)
        {
            PatientNeedFailed(patient);
        }
    }

    public virtual void PatientMetExpectedNeed(Patient patient)
    {
        patient.Happiness += HossimSettings.MetNeedHappinessBonus;
        patient.SateNeed(ManagedNeed, true);
    }

    public virtual void PatientNeedExceeded(Patient patient)
    {
        patient.Happiness += HossimSettings.MetNeedHappinessBonus;
        patient.SateNeed(ManagedNeed, true);
    }

    /// <summary>
    /// Adds the configured penalty to happiness and sates the need with success set to false.
    /// </summary>
    public virtual void PatientNeedFailed(Patient patient)
    {
        patient.Happiness += HossimSettings.FailedNeedHappinessPenalty;
        patient.SateNeed(ManagedNeed, false);
    }

    /// <summary>
    /// Returns the singleton for each listed type; any other value logs an error and returns null.
    /// </summary>
    public static PatientNeedManager GetNeedManagerForNeed(PatientNeedType needType)
    {
        switch(needType)
        {
            case PatientNeedType.Drinks:
                return DrinksNeedManager.Instance;
            case PatientNeedType.Toilet:
                return ToiletNeedManager.Instance;
            case PatientNeedType.Queue:
                return QueueNeedManager.Instance;
            case PatientNeedType.Cafe:
                return CafeNeedManager.Instance;
            case PatientNeedType.Aesthetics:
                return AestheticsNeedManager.Instance;
            default:
                Debug.LogError("Cannot return need manager for need type " + needType + " : need manager not defined!");
                return null;
        }
    }

    public static Sprite GetNeedIcon(PatientNeedType needType)
    {
        switch (needType)
        {
            case PatientNeedType.Drinks:
                return ResourcesManager.Instance.DrinksNeedSprite;
            case PatientNeedType.Toilet:
                return ResourcesManager.Instance.ToiletNeedSprite;
            case PatientNeedType.Queue:
                return ResourcesManager.Instance.SeatingNeedSprite;
            case PatientNeedType.Cafe:
                return ResourcesManager.Instance.CafeNeedSprite;
            case PatientNeedType.Aesthetics:
                return ResourcesManager.Instance.AestheticsNeedSprite;
            default:
                Debug.LogError("Cannot return sprite manager for need type " + needType + " : need sprite not defined!");
                return null;
        }
    }

    /// <summary>
    /// A level pairs a localization key, turned into a display name by GetName, with a quality code
    /// that the lookups above compare against.
    /// </summary>
    public abstract class PatientNeedLevel
    {
        protected string NameKey;

        public PatientNeedLevel(string nameKey)
        {
            NameKey = nameKey;
        }

        
        public string GetName()
        {
            return LocalizationManager.GetText(NameKey);
        }

        public abstract int GetQuality();
    }
}
