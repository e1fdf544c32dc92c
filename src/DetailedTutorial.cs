/*
 * Static registry that maps each detailed tutorial type to a localization key for its title and a
 * predicate that decides whether it is unlocked. The static constructor fills the table, then
 * copies each key into its entry so icon lookups know their type. The public methods look up an
 * entry and return false, an empty string or null for types not in the table. Predicates run on
 * every call, so level changes take effect at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DetailedTutorial
{
    private class DetailedTutorialData
    {
        private string nameKey;
        /// <summary>
        /// Evaluated on each IsUnlocked call rather than once.
        /// </summary>
        private Func<bool> unlockCondition;

        public DetailedTutorialType TutType;

        public DetailedTutorialData(string nameKey, Func<bool> unlockCondition)
        {
            this.nameKey = nameKey;
            this.unlockCondition = unlockCondition;
        }

        public string GetName()
        {
            return LocalizationManager.GetText(nameKey);
        }

        public bool IsUnlocked()
        {
            // An entry without a predicate counts as locked.
            return unlockCondition != null && unlockCondition.Invoke();
        }

        public Sprite GetIcon()
        {
            return ResourcesManager.Instance.GetDetailedTutorialIcon(TutType);
        }
    }

    private static Dictionary<DetailedTutorialType, DetailedTutorialData> DefinedTutorials;

    static DetailedTutorial()
    {
        // Gear unlocks above player level 5 (level 6 onward) and Research above level 12; every
        // other entry is always unlocked.
        DefinedTutorials = new Dictionary<DetailedTutorialType, DetailedTutorialData>() {
            { DetailedTutorialType.PatientBasics, new DetailedTutorialData("DETAILED_TUTORIAL_PATIENTS_TITLE", () => { return true; }) },
            { DetailedTutorialType.PatientAdvanced, new DetailedTutorialData("DETAILED_TUTORIAL_PATIENTS_ADVANCED_TITLE", () => { return true; }) },
            { DetailedTutorialType.PatientNeeds, new DetailedTutorialData("DETAILED_TUTORIAL_PATIENT_NEEDS_TITLE", () => { return true; }) },
            { DetailedTutorialType.StaffBasics, new DetailedTutorialData("DETAILED_TUTORIAL_STAFF_TITLE", () => { return true; }) },
            { DetailedTutorialType.StaffAdvanced, new DetailedTutorialData("DETAILED_TUTORIAL_STAFF_ADVANCED_TITLE", () => { return true; }) },
            { DetailedTutorialType.PropEffects, new DetailedTutorialData("DETAILED_TUTORIAL_PROP_EFFECTS_TITLE", () => { return true; }) },
            { DetailedTutorialType.MedicalSupplies, new DetailedTutorialData("DETAILED_TUTORIAL_CURES_TITLE", () => { return true; }) },
            { DetailedTutorialType.Gear, new DetailedTutorialData("DETAILED_TUTORIAL_GEAR_TITLE", () => { return PlayerProfile.CurrentPlayer.Level > 5; }) },
            { DetailedTutorialType.Research, new DetailedTutorialData("DETAILED_TUTORIAL_RESEARCH_TITLE", () => { return PlayerProfile.CurrentPlayer.Level > 12; }) },
        };

        // TutType is not a constructor argument, so it is filled in here from the dictionary key;
        // GetIcon relies on it.
        foreach (KeyValuePair<DetailedTutorialType, DetailedTutorialData> kvp in DefinedTutorials)
        {
            kvp.Value.TutType = kvp.Key;
        }
    }

    private static DetailedTutorialData GetTutorialData(DetailedTutorialType tutType)
    {
        if (DefinedTutorials.ContainsKey(tutType))
        {
            return DefinedTutorials[tutType];
        }
        return null;
    }

    public static bool IsTutorialUnlocked(DetailedTutorialType tutType)
    {
        DetailedTutorialData data = GetTutorialData(tutType);
        // Unknown types are reported as locked instead of throwing.
        return data != null && data.IsUnlocked();
    }

    public static string GetTutorialName(DetailedTutorialType tutType)
    {
        DetailedTutorialData data = GetTutorialData(tutType);
        if (data != null)
        {
            return data.GetName();
        }
        return string.Empty;
    }

    public static Sprite GetTutorialIcon(DetailedTutorialType tutType)
    {
        DetailedTutorialData data = GetTutorialData(tutType);
        if(data != null)
        {
            return data.GetIcon();
        }
        return null;
    }
}
