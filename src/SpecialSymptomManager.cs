/*
 * Holds a fixed catalogue of special symptoms. Each definition pairs a localization key with a
 * SpecialSymptomType, and a second table puts every symptom in an ordered list under a body-area
 * group. A symptom's group and its position in that list together pick its icon from
 * ResourcesManager, so reordering a list changes which sprite each symptom shows. Init must run
 * once before GetSymptomName, because it builds the type-to-definition lookup that method reads;
 * the group and sprite lookups need no setup. GetSymptomFrequency counts how many special
 * illnesses list a symptom by walking every IllnessType through IllnessManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecialSymptomManager
{
    /// <summary>
    /// Type-to-definition lookup. It stays null until Init fills it, so calling GetSymptomName
    /// before Init throws on the null dictionary.
    /// </summary>
    private static Dictionary<SpecialSymptomType, SpecialSymptomDefinition> SymptomDefinitions;

    // Definitions
    public static SpecialSymptomDefinition RunnyNose = new SpecialSymptomDefinition("SYMPTOM_DEF_RUNNYNOSE_NAME", SpecialSymptomType.Runny_Nose);
    /// <summary>
    /// Every definition field here is also registered in Init and appears in exactly one group
    /// list. A new symptom needs all three entries, or its name or icon lookup logs an error.
    /// </summary>
    public static SpecialSymptomDefinition Vomiting = new SpecialSymptomDefinition("SYMPTOM_DEF_VOMITING_NAME", SpecialSymptomType.Vomiting);
    public static SpecialSymptomDefinition Fatigue = new SpecialSymptomDefinition("SYMPTOM_DEF_FATIGUE_NAME", SpecialSymptomType.Fatigue);
    public static SpecialSymptomDefinition Headache = new SpecialSymptomDefinition("SYMPTOM_DEF_HEADACHE_NAME", SpecialSymptomType.Headache);
    public static SpecialSymptomDefinition MusclePain = new SpecialSymptomDefinition("SYMPTOM_DEF_MUSCLEPAIN_NAME", SpecialSymptomType.Muscle_Pain);
    public static SpecialSymptomDefinition Nausea = new SpecialSymptomDefinition("SYMPTOM_DEF_NAUSEA_NAME", SpecialSymptomType.Nausea);
    public static SpecialSymptomDefinition SkinRash = new SpecialSymptomDefinition("SYMPTOM_DEF_SKINRASH_NAME", SpecialSymptomType.Skin_Rash);
    public static SpecialSymptomDefinition Fever = new SpecialSymptomDefinition("SYMPTOM_DEF_FEVER_NAME", SpecialSymptomType.Fever);
    public static SpecialSymptomDefinition Chills = new SpecialSymptomDefinition("SYMPTOM_DEF_CHILLS_NAME", SpecialSymptomType.Chills);
    public static SpecialSymptomDefinition Sweating = new SpecialSymptomDefinition("SYMPTOM_DEF_SWEATING_NAME", SpecialSymptomType.Sweating);
    // LAB REPORT
    public static SpecialSymptomDefinition Virus = new SpecialSymptomDefinition("SYMPTOM_DEF_VIRUS_NAME", SpecialSymptomType.Virus);
    public static SpecialSymptomDefinition Bacteria = new SpecialSymptomDefinition("SYMPTOM_DEF_BACTERIA_NAME", SpecialSymptomType.Bacteria);
    public static SpecialSymptomDefinition IronDeficiency = new SpecialSymptomDefinition("SYMPTOM_DEF_IRONDEFICIENCY_NAME", SpecialSymptomType.Iron_Deficiency);
    public static SpecialSymptomDefinition Parasite = new SpecialSymptomDefinition("SYMPTOM_DEF_PARASITE_NAME", SpecialSymptomType.Parasite);
    public static SpecialSymptomDefinition FungalInfection = new SpecialSymptomDefinition("SYMPTOM_DEF_FUNGALINFECTION_NAME", SpecialSymptomType.Fungal_Infection);
    public static SpecialSymptomDefinition HighBloodPressure = new SpecialSymptomDefinition("SYMPTOM_DEF_HIGHBLOODPRESSURE_NAME", SpecialSymptomType.High_Blood_Pressure);
    // THROAT
    public static SpecialSymptomDefinition Cough = new SpecialSymptomDefinition("SYMPTOM_DEF_COUGH_NAME", SpecialSymptomType.Cough);
    public static SpecialSymptomDefinition SwollenGlands = new SpecialSymptomDefinition("SYMPTOM_DEF_SWOLLENGLANDS_NAME", SpecialSymptomType.Swollen_Glands);
    public static SpecialSymptomDefinition SoreThroat = new SpecialSymptomDefinition("SYMPTOM_DEF_SORETHROAT_NAME", SpecialSymptomType.Sore_Throat);
    public static SpecialSymptomDefinition DifficultySwallowing = new SpecialSymptomDefinition("SYMPTOM_DEF_DIFFICULTYSWALLOWING_NAME", SpecialSymptomType.Difficulty_Swallowing);
    public static SpecialSymptomDefinition Hoarseness = new SpecialSymptomDefinition("SYMPTOM_DEF_HOARSENESS_NAME", SpecialSymptomType.Hoarseness);
    public static SpecialSymptomDefinition RapidHeartbeat = new SpecialSymptomDefinition("SYMPTOM_DEF_RAPIDHEARTBEAT_NAME", SpecialSymptomType.Rapid_Heartbeat);
    public static SpecialSymptomDefinition ChestTightness = new SpecialSymptomDefinition("SYMPTOM_DEF_CHESTTIGHTNESS_NAME", SpecialSymptomType.Chest_Tightness);
    public static SpecialSymptomDefinition IrregularHeartbeat = new SpecialSymptomDefinition("SYMPTOM_DEF_IRREGULARHEARTBEAT_NAME", SpecialSymptomType.Irregular_Heartbeat);
    public static SpecialSymptomDefinition ShortnessOfBreath = new SpecialSymptomDefinition("SYMPTOM_DEF_SHORTNESSOFBREATH_NAME", SpecialSymptomType.Shortness_of_Breath);
    public static SpecialSymptomDefinition DifficultyBreathing = new SpecialSymptomDefinition("SYMPTOM_DEF_DIFFICULTYBREATHING_NAME", SpecialSymptomType.Difficulty_Breathing);
    public static SpecialSymptomDefinition Wheezing = new SpecialSymptomDefinition("SYMPTOM_DEF_WHEEZING_NAME", SpecialSymptomType.Wheezing);
    public static SpecialSymptomDefinition ChestPain = new SpecialSymptomDefinition("SYMPTOM_DEF_CHESTPAIN_NAME", SpecialSymptomType.Chest_Pain);
    public static SpecialSymptomDefinition ThroatCloud = new SpecialSymptomDefinition("SYMPTOM_DEF_THROATCLOUD_NAME", SpecialSymptomType.Throat_Cloud);
    public static SpecialSymptomDefinition ChestCloud = new SpecialSymptomDefinition("SYMPTOM_DEF_CHESTCLOUD_NAME", SpecialSymptomType.Chest_Cloud);
    public static SpecialSymptomDefinition AbdomenCloud = new SpecialSymptomDefinition("SYMPTOM_DEF_ABDOMENCLOUD_NAME", SpecialSymptomType.Abdomen_Cloud);
    // ABDOMEN
    public static SpecialSymptomDefinition AbdominalPain = new SpecialSymptomDefinition("SYMPTOM_DEF_ABDOMINALPAIN_NAME", SpecialSymptomType.Abdominal_Pain);
    public static SpecialSymptomDefinition Diarrhea = new SpecialSymptomDefinition("SYMPTOM_DEF_DIARRHEA_NAME", SpecialSymptomType.Diarrhea);
    public static SpecialSymptomDefinition LossOfAppetite = new SpecialSymptomDefinition("SYMPTOM_DEF_LOSSOFAPPETITE_NAME", SpecialSymptomType.Loss_of_Appetite);
    public static SpecialSymptomDefinition Dizziness = new SpecialSymptomDefinition("SYMPTOM_DEF_DIZZINESS_NAME", SpecialSymptomType.Dizziness);
    public static SpecialSymptomDefinition Panic = new SpecialSymptomDefinition("SYMPTOM_DEF_PANIC_NAME", SpecialSymptomType.Panic);
    public static SpecialSymptomDefinition Confusion = new SpecialSymptomDefinition("SYMPTOM_DEF_CONFUSION_NAME", SpecialSymptomType.Confusion);
    public static SpecialSymptomDefinition Restlessnes = new SpecialSymptomDefinition("SYMPTOM_DEF_RESTLESSNES_NAME", SpecialSymptomType.Restlessnes);
    // BODY TEMPERATURE
    public static SpecialSymptomDefinition FebrileSeizure = new SpecialSymptomDefinition("SYMPTOM_DEF_FEBRILESEIZURE_NAME", SpecialSymptomType.Febrile_Seizure);
    public static SpecialSymptomDefinition Hypothermia = new SpecialSymptomDefinition("SYMPTOM_DEF_HYPOTHERMIA_NAME", SpecialSymptomType.Hypothermia);

    // Grouping
    private static Dictionary<SpecialSymptomGroup, List<SpecialSymptomType>> SymptomGroups = new Dictionary<SpecialSymptomGroup, List<SpecialSymptomType>>
    {
        { SpecialSymptomGroup.Head, new List<SpecialSymptomType> {
            SpecialSymptomType.Runny_Nose,
            SpecialSymptomType.Headache,
            SpecialSymptomType.Dizziness,
            SpecialSymptomType.Panic,
            SpecialSymptomType.Confusion
        } },
        { SpecialSymptomGroup.Lab, new List<SpecialSymptomType> {
            SpecialSymptomType.Virus,
            SpecialSymptomType.Bacteria,
            SpecialSymptomType.Iron_Deficiency,
            SpecialSymptomType.Parasite,
            SpecialSymptomType.Fungal_Infection,
            SpecialSymptomType.High_Blood_Pressure
        } },
        { SpecialSymptomGroup.Chest, new List<SpecialSymptomType> {
            SpecialSymptomType.Shortness_of_Breath,
            SpecialSymptomType.Difficulty_Breathing,
            SpecialSymptomType.Wheezing,
            SpecialSymptomType.Rapid_Heartbeat,
            SpecialSymptomType.Chest_Tightness,
            SpecialSymptomType.Irregular_Heartbeat,
            SpecialSymptomType.Chest_Cloud,
            SpecialSymptomType.Chest_Pain
        } },
        { SpecialSymptomGroup.General, new List<SpecialSymptomType> {
            SpecialSymptomType.Vomiting,
            SpecialSymptomType.Muscle_Pain,
            SpecialSymptomType.Skin_Rash,
            SpecialSymptomType.Nausea,
            SpecialSymptomType.Fatigue,
            SpecialSymptomType.Restlessnes
        } },
        { SpecialSymptomGroup.Abdomen, new List<SpecialSymptomType> {
            SpecialSymptomType.Abdomen_Cloud,
            SpecialSymptomType.Abdominal_Pain,
            SpecialSymptomType.Diarrhea,
            SpecialSymptomType.Loss_of_Appetite
        } },
        { SpecialSymptomGroup.Temperature, new List<SpecialSymptomType> {
            SpecialSymptomType.Fever,
            SpecialSymptomType.Chills,
            SpecialSymptomType.Sweating,
            SpecialSymptomType.Febrile_Seizure,
            SpecialSymptomType.Hypothermia
        } },
        { SpecialSymptomGroup.Throat, new List<SpecialSymptomType> {
            SpecialSymptomType.Cough,
            SpecialSymptomType.Swollen_Glands,
            SpecialSymptomType.Sore_Throat,
            SpecialSymptomType.Difficulty_Swallowing,
            SpecialSymptomType.Hoarseness,
            SpecialSymptomType.Throat_Cloud
        } },
    };

    /// <summary>
    /// Wraps one symptom's localization key and type; the name text and icon are resolved on each
    /// request rather than stored.
    /// </summary>
    public class SpecialSymptomDefinition
    {
        private string nameKey;
        public SpecialSymptomType SymptomType;

        public SpecialSymptomDefinition (string nameKey, SpecialSymptomType symptomType)
        {
            this.nameKey = nameKey;
            this.SymptomType = symptomType;
        }

        /// <summary>
        /// Looked up through LocalizationManager on every read, so it follows the current language.
        /// </summary>
        public string Name {
            get { return LocalizationManager.GetText(nameKey); }
        }

        /// <summary>
        /// Delegates to the group-based sprite lookup, so it returns null when the type belongs to
        /// no group.
        /// </summary>
        public Sprite GetIcon ()
        {
            return SpecialSymptomManager.GetSymptomSprite(SymptomType);
        }
    }

    /// <summary>
    /// Guards Init so that a second call returns without rebuilding the dictionary.
    /// </summary>
    private static bool initialized = false;

    /// <summary>
    /// All state and members are static, so an instance carries nothing.
    /// </summary>
    public SpecialSymptomManager ()
    {
    }

    /// <summary>
    /// Only checks, through EnumUtil, that the number is a declared SpecialSymptomType value; it
    /// does not check whether the symptom has a definition or a group.
    /// </summary>
    public static bool IsSymptomValid (int code)
    {
        return EnumUtil.IsDefined<SpecialSymptomType>(code);
    }

    /// <summary>
    /// Maps a symptom to the sprite at its list position within its group. For example, Chest_Pain
    /// is eighth in the Chest list, so it asks for the Chest group sprite at index 7.
    /// </summary>
    public static Sprite GetSymptomSprite (SpecialSymptomType symptom)
    {
        // Both this call and the index lookup search the groups, so an ungrouped symptom logs the
        // missing-group error twice.
        SpecialSymptomGroup group = GetSymptomGroup(symptom);
        int index = GetSymptomIndexInGroup(symptom);

        // An ungrouped symptom, including None, yields null without asking ResourcesManager.
        if (group == SpecialSymptomGroup.None || index < 0) {
            return null;
        }

        return ResourcesManager.Instance.GetSpecialSymptomGroupSprite(group, index);
    }

    /// <summary>
    /// Requires Init. An unregistered type logs an error and returns an empty string instead of
    /// throwing.
    /// </summary>
    public static string GetSymptomName (SpecialSymptomType symptom)
    {
        if (SymptomDefinitions.ContainsKey(symptom)) {
            return SymptomDefinitions[symptom].Name;
        } else {
            Debug.LogError("No symptom definition for " + symptom);
            return string.Empty;
        }
    }

    /// <summary>
    /// Returns the zero-based position in the group's list, or -1 when the symptom is in no group;
    /// for example, Headache is second in Head, giving 1.
    /// </summary>
    public static int GetSymptomIndexInGroup (SpecialSymptomType symptom)
    {
        SpecialSymptomGroup group = GetSymptomGroup(symptom);
        if (group == SpecialSymptomGroup.None) {
            return -1;
        }

        // The group key came from this same dictionary, so the indexer cannot miss here.
        List<SpecialSymptomType> groupSymptoms = SymptomGroups[group];
        if (groupSymptoms != null) {
            // Cannot be -1 here, because the group was found by Contains on this same list.
            return groupSymptoms.IndexOf(symptom);
        } else {
            return -1;
        }
    }

    /// <summary>
    /// Fills the lookup with one entry per definition field. Indexer assignment means a repeated
    /// key would overwrite rather than throw.
    /// </summary>
    public static void Init ()
    {
        if (initialized) {
            return;
        }

        // Static initializers have already created the definition objects before any static member
        // is used, so this step only links each type to its object.
        SymptomDefinitions = new Dictionary<SpecialSymptomType, SpecialSymptomDefinition>();
        SymptomDefinitions[SpecialSymptomType.Runny_Nose] = RunnyNose;
        SymptomDefinitions[SpecialSymptomType.Vomiting] = Vomiting;
        SymptomDefinitions[SpecialSymptomType.Fatigue] = Fatigue;
        SymptomDefinitions[SpecialSymptomType.Headache] = Headache;
        SymptomDefinitions[SpecialSymptomType.Muscle_Pain] = MusclePain;
        SymptomDefinitions[SpecialSymptomType.Nausea] = Nausea;
        SymptomDefinitions[SpecialSymptomType.Skin_Rash] = SkinRash;
        SymptomDefinitions[SpecialSymptomType.Fever] = Fever;
        SymptomDefinitions[SpecialSymptomType.Chills] = Chills;
        SymptomDefinitions[SpecialSymptomType.Sweating] = Sweating;
        SymptomDefinitions[SpecialSymptomType.Virus] = Virus;
        SymptomDefinitions[SpecialSymptomType.Bacteria] = Bacteria;
        SymptomDefinitions[SpecialSymptomType.Iron_Deficiency] = IronDeficiency;
        SymptomDefinitions[SpecialSymptomType.Parasite] = Parasite;
        SymptomDefinitions[SpecialSymptomType.Fungal_Infection] = FungalInfection;
        SymptomDefinitions[SpecialSymptomType.High_Blood_Pressure] = HighBloodPressure;
        SymptomDefinitions[SpecialSymptomType.Cough] = Cough;
        SymptomDefinitions[SpecialSymptomType.Swollen_Glands] = SwollenGlands;
        SymptomDefinitions[SpecialSymptomType.Sore_Throat] = SoreThroat;
        SymptomDefinitions[SpecialSymptomType.Difficulty_Swallowing] = DifficultySwallowing;
        SymptomDefinitions[SpecialSymptomType.Hoarseness] = Hoarseness;
        SymptomDefinitions[SpecialSymptomType.Rapid_Heartbeat] = RapidHeartbeat;
        SymptomDefinitions[SpecialSymptomType.Chest_Tightness] = ChestTightness;
        SymptomDefinitions[SpecialSymptomType.Irregular_Heartbeat] = IrregularHeartbeat;
        SymptomDefinitions[SpecialSymptomType.Shortness_of_Breath] = ShortnessOfBreath;
        SymptomDefinitions[SpecialSymptomType.Difficulty_Breathing] = DifficultyBreathing;
        SymptomDefinitions[SpecialSymptomType.Wheezing] = Wheezing;
        SymptomDefinitions[SpecialSymptomType.Chest_Pain] = ChestPain;
        SymptomDefinitions[SpecialSymptomType.Throat_Cloud] = ThroatCloud;
        SymptomDefinitions[SpecialSymptomType.Chest_Cloud] = ChestCloud;
        SymptomDefinitions[SpecialSymptomType.Abdomen_Cloud] = AbdomenCloud;
        SymptomDefinitions[SpecialSymptomType.Abdominal_Pain] = AbdominalPain;
        SymptomDefinitions[SpecialSymptomType.Diarrhea] = Diarrhea;
        SymptomDefinitions[SpecialSymptomType.Loss_of_Appetite] = LossOfAppetite;
        SymptomDefinitions[SpecialSymptomType.Dizziness] = Dizziness;
        SymptomDefinitions[SpecialSymptomType.Panic] = Panic;
        SymptomDefinitions[SpecialSymptomType.Confusion] = Confusion;
        SymptomDefinitions[SpecialSymptomType.Restlessnes] = Restlessnes;
        SymptomDefinitions[SpecialSymptomType.Febrile_Seizure] = FebrileSeizure;
        SymptomDefinitions[SpecialSymptomType.Hypothermia] = Hypothermia;

        // Set only after every entry is in place.
        initialized = true;
    }

    public static SpecialSymptomGroup GetSymptomGroup (SpecialSymptomType symptom)
    {
        // Returns the first group whose list contains the symptom. Because each symptom sits in
        // only one list, the dictionary's enumeration order does not change the answer.
        foreach (SpecialSymptomGroup group in SymptomGroups.Keys) {
            List<SpecialSymptomType> groupSymptoms = SymptomGroups[group];
            if (groupSymptoms.Contains(symptom)) {
                return group;
            }
        }

        // Reached for None or for any type missing from every list; the sprite and index lookups
        // then fail as well.
        Debug.LogError("Symptom " + symptom + " doesn't belong to any group!");
        return SpecialSymptomGroup.None;
    }

    /// <summary>
    /// For example, Chest gives 8 and Abdomen gives 4; None, or any group without a list, logs an
    /// error and gives 0.
    /// </summary>
    public static int GetNumberOfSymptomsInGroup (SpecialSymptomGroup group)
    {
        if (SymptomGroups.ContainsKey(group)) {
            return SymptomGroups[group].Count;
        } else {
            Debug.LogError("No symptom group " + group + " defined!");
            return 0;
        }
    }

    /// <summary>
    /// Counts occurrences, not illnesses, so a symptom listed twice in one illness adds 2.
    /// </summary>
    public static int GetSymptomFrequency (SpecialSymptomType symptom)
    {
        // None short-circuits to 0 without scanning any illnesses.
        if (symptom == SpecialSymptomType.None) {
            return 0;
        }

        int result = 0;
        // Walks every IllnessType value and keeps only those IllnessManager reports as special,
        // leaving out IllnessType.None.
        IEnumerable<IllnessType> illnessTypes = EnumUtil.GetValues<IllnessType>();

        foreach (IllnessType illnessType in illnessTypes) {
            if (IllnessManager.IsIllnessTypeSpecial(illnessType) && illnessType != IllnessType.None) {
                // Illnesses that the manager does not return as a SpecialIllness are skipped
                // rather than failing.
                SpecialIllness illness = IllnessManager.GetIllnessByType(illnessType) as SpecialIllness;
                if (illness != null) {
                    for (int symptomIndex = 0; symptomIndex < illness.SpecialSymptoms.Count; symptomIndex++) {
                        if (illness.SpecialSymptoms[symptomIndex] == symptom) {
                            result++;
                        }
                    }
                }
            }
        }
        return result;
    }
}
