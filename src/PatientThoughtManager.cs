/*
 * Keeps two kinds of patient-thought data. The first is a static table that maps each ThoughtType
 * to one shared definition holding localization keys, a positive flag and a happiness modifier.
 * GetPatientThought builds it lazily, and GetSpriteForThought supplies the matching icon. The
 * second is a lazily created singleton that tracks live PatientThought objects in AllThoughts,
 * with one list per type and a running count. AddThought either records a new thought or
 * increments the counter of the nearest existing one. The placement, cleaning and doctor handlers
 * remove thoughts whose cause has been dealt with. AllThoughts exists only after Init, which
 * AddThought and RemoveThought call on demand.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class PatientThoughtManager
{
    /// <summary>
    /// Static description of one thought type. One instance per type is stored in the
    /// PatientThoughts table and returned by GetPatientThought.
    /// </summary>
    public class PatientThoughtDefinition
    {
        public ThoughtType ThoughtType;
        public bool IsPositive;

        /// <summary>
        /// Holds the localization key, not display text. The getter passes it through
        /// LocalizationManager.GetText on every read, so nothing translated is cached here.
        /// </summary>
        private string patientKey;
        public string PatientString
        {
            get { return LocalizationManager.GetText(patientKey); }
            set { patientKey = value; }
        }

        private string advisorKey;
        /// <summary>
        /// Same scheme as PatientString. The key is stored, and GetText is called on each read.
        /// </summary>
        public string AdvisorString
        {
            get { return LocalizationManager.GetText(advisorKey); }
            set { advisorKey = value; }
        }

        /// <summary>
        /// Returned as stored, without localization. Every entry built below sets it to an empty
        /// string.
        /// </summary>
        public string AdviceString;

        /// <summary>
        /// Assigned once when the table is built. Since float is a value type, later changes to the
        /// HossimSettings values it was read from do not reach existing definitions.
        /// </summary>
        public float HappinessModifier;

        /// <summary>
        /// Delegates to the static switch, so a definition and a bare ThoughtType give the same
        /// sprite.
        /// </summary>
        public Sprite GetThoughtSprite()
        {
            return GetSpriteForThought(ThoughtType);
        }
    }

    /// <summary>
    /// Null until InitThoughtDefinitions runs. Once built, it is read only through
    /// GetPatientThought.
    /// </summary>
    private static Dictionary<ThoughtType, PatientThoughtDefinition> PatientThoughts;
    /// <summary>
    /// Guards the lazy build in GetPatientThought. It is set only after every entry has been added.
    /// </summary>
    private static bool thoughtsInitialized = false;
    private static void InitThoughtDefinitions()
    {
        // The capacity comes from the ThoughtType count that EnumUtil reports. This only presizes
        // the dictionary, so each entry must still be added explicitly below.
        int numberOfThoughtTypes = EnumUtil.GetLength<ThoughtType>();
        PatientThoughts = new Dictionary<ThoughtType, PatientThoughtDefinition>(numberOfThoughtTypes, new PatientThoughtComparer());
        // Each Add must use a ThoughtType not added before, because Dictionary.Add throws on a
        // duplicate key. Any ThoughtType not added here makes the indexer in GetPatientThought
        // throw KeyNotFoundException.
        PatientThoughts.Add(ThoughtType.NoBench,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.NoBench,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_NOBENCH_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_NOBENCH_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = HossimSettings.HappinessPenaltyStandingWait
            }
        );

        PatientThoughts.Add(ThoughtType.BadSeating,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.BadSeating,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_BADSEATING_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_BADSEATING_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = HossimSettings.HappinessPenaltyStandingWait
            }
        );

        PatientThoughts.Add(ThoughtType.Drink,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.Drink,
                IsPositive = true,
                PatientString = "THOUGHT_PATIENT_DRINK_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_DRINK_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = 0,
            }
        );

        PatientThoughts.Add(ThoughtType.NoDrink,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.NoDrink,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_NODRINK_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_NODRINK_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = HossimSettings.HappinessPenaltyThirst
            }
        );

        // Coffee, Snacks and Cafe carry a fixed +5 modifier, while the Drink, Toilet, KindPlayer
        // and BeautifulHospital entries carry 0.
        PatientThoughts.Add(ThoughtType.Coffee,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.Coffee,
                IsPositive = true,
                PatientString = "THOUGHT_PATIENT_COFFEE_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_COFFEE_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = 5,
            }
        );

        PatientThoughts.Add(ThoughtType.NoCoffee,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.NoCoffee,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_NOCOFFEE_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_NOCOFFEE_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = HossimSettings.HappinessPenaltyThirst
            }
        );

        PatientThoughts.Add(ThoughtType.Snacks,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.Snacks,
                IsPositive = true,
                PatientString = "THOUGHT_PATIENT_SNACKS_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_SNACKS_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = 5,
            }
        );

        PatientThoughts.Add(ThoughtType.NoSnacks,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.NoSnacks,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_NOSNACKS_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_NOSNACKS_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = HossimSettings.HappinessPenaltyThirst
            }
        );

        PatientThoughts.Add(ThoughtType.Cafe,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.Cafe,
                IsPositive = true,
                PatientString = "THOUGHT_PATIENT_CAFE_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_CAFE_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = 5,
            }
        );

        PatientThoughts.Add(ThoughtType.NoCafe,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.NoCafe,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_NOCAFE_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_NOCAFE_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = HossimSettings.HappinessPenaltyThirst
            }
        );

        PatientThoughts.Add(ThoughtType.KindPlayer,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.KindPlayer,
                IsPositive = true,
                PatientString = "THOUGHT_PATIENT_KINDPLAYER_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_KINDPLAYER_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = 0,
            }
        );

        PatientThoughts.Add(ThoughtType.LongQueue,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.LongQueue,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_LONGQUEUE_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_LONGQUEUE_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = HossimSettings.HappinessPenaltyLongQueue
            }
        );

        PatientThoughts.Add(ThoughtType.Toilet,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.Toilet,
                IsPositive = true,
                PatientString = "THOUGHT_PATIENT_TOILET_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_TOILET_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = 0,
            }
        );

        PatientThoughts.Add(ThoughtType.NoToilet,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.NoToilet,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_NOTOILET_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_NOTOILET_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = HossimSettings.HappinessPenaltyNoToilet
            }
        );

        PatientThoughts.Add(ThoughtType.FilthyFloor,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.FilthyFloor,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_FILTHYFLOOR_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_FILTHYFLOOR_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = HossimSettings.HappinessPenaltyFilthyFloor,
            }
        );

        PatientThoughts.Add(ThoughtType.BeautifulHospital,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.BeautifulHospital,
                IsPositive = true,
                PatientString = "THOUGHT_PATIENT_BEAUTIFULHOSPITAL_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_BEAUTIFULHOSPITAL_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = 0,
            }
        );

        // UglyHospital uses a literal -10 instead of a HossimSettings value.
        PatientThoughts.Add(ThoughtType.UglyHospital,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.UglyHospital,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_UGLYHOSPITAL_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_UGLYHOSPITAL_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = -10,
            }
        );

        PatientThoughts.Add(ThoughtType.NiceDoctor,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.NiceDoctor,
                IsPositive = true,
                PatientString = "THOUGHT_PATIENT_NICEDOCTOR_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_NICEDOCTOR_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = HossimSettings.HappinessBonusNiceDoctor
            }
        );

        PatientThoughts.Add(ThoughtType.UnkindDoctor,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.UnkindDoctor,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_UNKINDDOCTOR_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_UNKINDDOCTOR_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = HossimSettings.HappinessPenaltyUnkindDoctor
            }
        );

        PatientThoughts.Add(ThoughtType.BadDoctor,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.BadDoctor,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_BADDOCTOR_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_BADDOCTOR_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = HossimSettings.HappinessPenaltyBadDoctor
            }
        );

        // The modifier is the negative of the maximum happiness. For example, with
        // MaxPatientHappiness at 100 the modifier is -100, matching the whole range in size.
        // LongQueueForMedical below uses the same value.
        PatientThoughts.Add(ThoughtType.WrongSpecialIllness,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.WrongSpecialIllness,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_WRONGSPECIALILLNESS_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_WRONGSPECIALILLNESS_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = -HossimSettings.MaxPatientHappiness
            }
        );

        // LongQueueForFood reuses the thirst penalty, and LongQueueForToilet reuses the no-toilet
        // penalty, instead of having values of their own.
        PatientThoughts.Add(ThoughtType.LongQueueForFood,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.LongQueueForFood,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_LONGQUEUEFORFOOD_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_LONGQUEUEFORFOOD_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = HossimSettings.HappinessPenaltyThirst
            }
        );

        PatientThoughts.Add(ThoughtType.LongQueueForToilet,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.LongQueueForToilet,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_LONGQUEUEFORTOILET_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_LONGQUEUEFORTOILET_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = HossimSettings.HappinessPenaltyNoToilet
            }
        );

        PatientThoughts.Add(ThoughtType.LongQueueForMedical,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.LongQueueForMedical,
                IsPositive = false,
                PatientString = "THOUGHT_PATIENT_LONGQUEUEFORMEDICAL_TEXT",
                AdvisorString = "THOUGHT_ADVISOR_LONGQUEUEFORMEDICAL_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = -HossimSettings.MaxPatientHappiness
            }
        );

        // The GoingTo entries have an empty advisor key and a zero modifier. The drinks, coffee
        // and snacks entries below all share the GOINGTOVENDING patient key.
        PatientThoughts.Add(ThoughtType.GoingToToilet,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.GoingToToilet,
                IsPositive = true,
                PatientString = "THOUGHT_PATIENT_GOINGTOTOILET_TEXT",
                AdvisorString = string.Empty,
                AdviceString = string.Empty,
                HappinessModifier = 0
            }
        );

        PatientThoughts.Add(ThoughtType.GoingToCafe,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.GoingToCafe,
                IsPositive = true,
                PatientString = "THOUGHT_PATIENT_GOINGTOCAFE_TEXT",
                AdvisorString = string.Empty,
                AdviceString = string.Empty,
                HappinessModifier = 0
            }
        );

        PatientThoughts.Add(ThoughtType.GoingToDrinks,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.GoingToDrinks,
                IsPositive = true,
                PatientString = "THOUGHT_PATIENT_GOINGTOVENDING_TEXT",
                AdvisorString = string.Empty,
                AdviceString = string.Empty,
                HappinessModifier = 0
            }
        );

        PatientThoughts.Add(ThoughtType.GoingToCoffee,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.GoingToCoffee,
                IsPositive = true,
                PatientString = "THOUGHT_PATIENT_GOINGTOVENDING_TEXT",
                AdvisorString = string.Empty,
                AdviceString = string.Empty,
                HappinessModifier = 0
            }
        );

        PatientThoughts.Add(ThoughtType.GoingToSnacks,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.GoingToSnacks,
                IsPositive = true,
                PatientString = "THOUGHT_PATIENT_GOINGTOVENDING_TEXT",
                AdvisorString = string.Empty,
                AdviceString = string.Empty,
                HappinessModifier = 0
            }
        );

        // This is the only entry with an empty patient key. Only its advisor key is set.
        PatientThoughts.Add(ThoughtType.BinUnreachable,
            new PatientThoughtDefinition()
            {
                ThoughtType = ThoughtType.BinUnreachable,
                IsPositive = false,
                PatientString = string.Empty,
                AdvisorString = "THOUGHT_ADVISOR_BINUNREACHABLE_TEXT",
                AdviceString = string.Empty,
                HappinessModifier = 0
            }
        );

        // Set last, so if an Add throws part way the flag stays false. The next GetPatientThought
        // call then builds a fresh dictionary from the start.
        thoughtsInitialized = true;
    }

    /// <summary>
    /// Builds the static table on first use, then returns the shared definition for the type. A
    /// type with no entry throws instead of returning null.
    /// </summary>
    public static PatientThoughtDefinition GetPatientThought(ThoughtType thoughtType)
    {
        if (!thoughtsInitialized)
        {
            InitThoughtDefinitions();
        }
        return PatientThoughts[thoughtType];
    }

    /// <summary>
    /// Maps a type to an icon held by the ResourcesManager singleton, and many types share one
    /// sprite. A type that matches no case falls through to the null return, so callers receive no
    /// icon for it.
    /// </summary>
    public static Sprite GetSpriteForThought(ThoughtType thoughtType)
    {
        switch (thoughtType)
        {
            case ThoughtType.NoBench:
            case ThoughtType.BadSeating:
                return ResourcesManager.Instance.BenchSprite;
            case ThoughtType.NoDrink:
            case ThoughtType.Drink:
            case ThoughtType.GoingToDrinks:
                return ResourcesManager.Instance.DrinksMachineSprite;
            case ThoughtType.KindPlayer:
            case ThoughtType.NiceDoctor:
                return ResourcesManager.Instance.HappyFaceSprite;
            case ThoughtType.LongQueue:
            case ThoughtType.LongQueueForFood:
            case ThoughtType.LongQueueForToilet:
                return ResourcesManager.Instance.LongQueueSprite;
            case ThoughtType.NiceProp:
            case ThoughtType.BeautifulHospital:
            case ThoughtType.UglyHospital:
                return ResourcesManager.Instance.PlantSprite;
            case ThoughtType.NoToilet:
            case ThoughtType.Toilet:
            case ThoughtType.GoingToToilet:
                return ResourcesManager.Instance.ToiletSprite;
            case ThoughtType.UnkindDoctor:
            case ThoughtType.WrongSpecialIllness:
            case ThoughtType.BadDoctor:
            case ThoughtType.LongQueueForMedical:
                return ResourcesManager.Instance.SadFaceSprite;
            case ThoughtType.FilthyFloor:
                return ResourcesManager.Instance.DirtSprite;
            case ThoughtType.Coffee:
            case ThoughtType.NoCoffee:
            case ThoughtType.GoingToCoffee:
                return ResourcesManager.Instance.CoffeeMachineSprite;
            case ThoughtType.Snacks:
            case ThoughtType.NoSnacks:
            case ThoughtType.GoingToSnacks:
                return ResourcesManager.Instance.SnacksMachineSprite;
            case ThoughtType.Cafe:
            case ThoughtType.NoCafe:
            case ThoughtType.GoingToCafe:
                return ResourcesManager.Instance.CafeSprite;
            case ThoughtType.BinUnreachable:
                return ResourcesManager.Instance.BinEmptyingSprite;
        }

        return null;
    } 

    /// <summary>
    /// Backing field for the lazily created singleton. It is created on the first read of Instance.
    /// </summary>
    private static PatientThoughtManager instance;

    public static PatientThoughtManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PatientThoughtManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Live thoughts grouped by type, with a list created the first time a type is added. A list
    /// stays in the dictionary after all its thoughts are removed, so ContainsKey can be true for
    /// an empty list. The dictionary is null until Init.
    /// </summary>
    public Dictionary<ThoughtType, List<PatientThought>> AllThoughts;

    /// <summary>
    /// Checked by AddThought and RemoveThought so that they can create AllThoughts on first use.
    /// </summary>
    private bool initialized = false;
    /// <summary>
    /// Goes up by one on each add in AddThought and down by one on each RemoveThought call for a
    /// type already in AllThoughts. ClearThoughts resets it to 0.
    /// </summary>
    private int numberOfThoughts = 0;

    /// <summary>
    /// Replaces AllThoughts with a new empty dictionary, dropping any existing lists. It does not
    /// reset numberOfThoughts, so calling it again after thoughts exist leaves the count as it was.
    /// </summary>
    public void Init()
    {
        AllThoughts = new Dictionary<ThoughtType, List<PatientThought>>(new PatientThoughtComparer());
        initialized = true;
    }
    
    public int NumberOfThoughts
    {
        get { return numberOfThoughts; }
    }

    /// <summary>
    /// Returns the manager's own list, not a copy, so removing from it by hand bypasses
    /// numberOfThoughts. Returns null for a type never added. It expects AllThoughts to have been
    /// created already.
    /// </summary>
    public List<PatientThought> GetPatientThoughtsOfType(ThoughtType thoughtType)
    {
        if (AllThoughts.ContainsKey(thoughtType))
        {
            return AllThoughts[thoughtType];
        }
        return null;
    }

    /// <summary>
    /// Same lookup as GetPatientThoughtsCount's sibling methods. An unknown type counts as 0.
    /// </summary>
    public int GetPatientThoughtsCount(ThoughtType thoughtType)
    {
        if (AllThoughts.ContainsKey(thoughtType))
        {
            return AllThoughts[thoughtType].Count;
        }
        return 0;
    }

    /// <summary>
    /// Counts only the thoughts whose ShouldShowAlert returns true. For example, a list of 4 in
    /// which 1 thought qualifies gives 1, and an absent type gives 0.
    /// </summary>
    public int GetPatientAlertThoughtsCount(ThoughtType thoughtType)
    {
        if (AllThoughts.ContainsKey(thoughtType))
        {
            int alertsForThoughtTypeCount = 0;
            for (int i = 0; i < AllThoughts[thoughtType].Count; i++)
            {
                if (AllThoughts[thoughtType][i].ShouldShowAlert())
                {
                    alertsForThoughtTypeCount++;
                }
            }
            return alertsForThoughtTypeCount;
        }
        return 0;
    }

    public int GetTotalAlertThoughtCount()
    {
        // Applies the per-type alert test across every list in AllThoughts, including lists that
        // are now empty.
        int alertCount = 0;
        foreach(ThoughtType thoughtType in AllThoughts.Keys)
        {
            //Iterate through all thought types in the dictionary
            for (int i = 0; i < AllThoughts[thoughtType].Count; i++)
            {
                //Check if you should show any alert for each thought
                if (AllThoughts[thoughtType][i].ShouldShowAlert())
                {
                    alertCount++;
                }
            }
        }
        return alertCount;
    }

    /// <summary>
    /// Entry point for recording a thought at a cell. The optional item is stored on the new
    /// thought and later lets RemoveThoughtsOfType match it through LinkedItem.
    /// </summary>
    public void AddThought(GridCell cell, ThoughtType thoughtType, GridItem item = null)
    {
        // For now we need not collect thoughts during visitation
        if(GameStateManager.IsVisitingHospital)
        {
            return;
        }

        // Creates AllThoughts on first use. ShouldAddThought and GetNearestPatientThought both
        // read it.
        if(!initialized)
        {
            Init();
        } 

        // Either records a new thought or folds the repeat into the nearest existing thought of
        // that type. For example, with ThoughtBubbleGroupsDistance at 3 and a FilthyFloor thought
        // 2 cells away, no new thought is created and that thought's ThoughtCounter goes from 1 to
        // 2.
        if (ShouldAddThought(thoughtType, cell))
        {
            var newThought = new PatientThought(cell, thoughtType, item);
            if (AllThoughts.ContainsKey(thoughtType))
            {
                AllThoughts[thoughtType].Add(newThought);
                numberOfThoughts++;
            }
            else
            {
                // The first thought of a type creates its list. Later thoughts of that type append
                // to that same list.
                AllThoughts[thoughtType] = new List<PatientThought> { newThought };
                numberOfThoughts++;
            }
        }
        else
        {
            // The nearest thought is chosen by GridDistance. When no thought of this type exists
            // at all, nothing is recorded.
            var thought = GetNearestPatientThought(cell, thoughtType);

            if(thought == null)
            {
                return;
            }

            thought.ThoughtCounter++;
        }
    }

    /// <summary>
    /// Removes a live thought and keeps numberOfThoughts and the advisor panel in step with it.
    /// </summary>
    public void RemoveThought(PatientThought thought)
    {
        if (!initialized)
        {
            Init();
        }

        // A null thought, or one without a cell, is ignored before any lookup.
        if (thought == null || thought.Cell == null)
        {
            return;
        }

        if (AllThoughts.ContainsKey(thought.ThoughtType))
        {
            // The thought is matched with List.Remove, which uses the thought's own equality.
            AllThoughts[thought.ThoughtType].Remove(thought);
            numberOfThoughts--;
            // Under HossimSettings.IsTesting the UIController is not touched, so this method can
            // run without the UI.
            if(!HossimSettings.IsTesting)
                UIController.Instance.AdvisorUIController.Refresh();
        }
    }

    /// <summary>
    /// Safe to call before Init, since it skips a null AllThoughts and still zeroes the count.
    /// </summary>
    public void ClearThoughts()
    {
        if(AllThoughts != null)
            AllThoughts.Clear();
        numberOfThoughts = 0;
    }

    /// <summary>
    /// A null cell or item means no filter on that field. When both are given, a thought must match
    /// both to be removed. For example, with cell A and item R, a thought at A linked to another
    /// room is kept.
    /// </summary>
    public void RemoveThoughtsOfType(ThoughtType thoughtType, GridCell cell = null, GridItem item = null)
    {
        if (AllThoughts.ContainsKey(thoughtType))
        {
            List<PatientThought> typedThoughts = GetPatientThoughtsOfType(thoughtType);
            //Cannot remove from a collection you are iterating
            for (int i = typedThoughts.Count-1; i >= 0; i--)
            {
                bool deleteThought = true;
                PatientThought patientThought = typedThoughts[i];

                // Null entries go through RemoveThought, which returns at once for null, so they
                // stay in the list and are skipped.
                if(patientThought == null)
                {
                    RemoveThought(patientThought);
                    continue;
                }

                // Cells are compared with Equals, so only a thought at that exact cell passes the
                // cell filter.
                if (cell != null && !patientThought.Cell.Equals(cell))
                {
                    deleteThought = false;
                }
                // LinkedItem is compared to the given item with Equals. This is how the room
                // passed by RoomDoctorReplaced or BenchPlaced selects thoughts linked to that
                // room.
                if (item != null && !patientThought.LinkedItem.Equals(item))
                {
                    deleteThought = false;
                }
                if (deleteThought)
                {
                    RemoveThought(patientThought);
                }
            }
        }
    }

    /// <summary>
    /// Removes thoughts of one type whose cell lies within an inclusive GridDistance of the center.
    /// For example, with distance 5, a thought 5 cells away is removed and one 6 cells away is
    /// kept.
    /// </summary>
    private void RemoveNearbyThoughtsOfType(ThoughtType thoughtType, GridCell centerCell, int distance)
    {
        if (centerCell == null)
        {
            return;
        }

        // An absent type yields null, so a type never recorded removes nothing.
        var patientThoughts = GetPatientThoughtsOfType(thoughtType);
        if(patientThoughts == null)
        {
            return;
        }
        
        //Cannot remove from a collection you are iterating
        for (int i = patientThoughts.Count-1; i >= 0; i--)
        {
            PatientThought patientThought = patientThoughts[i];
            if(patientThought == null)
            {
                RemoveThought(patientThought);
                continue;
            }

            GridCell thoughtCell = patientThought.Cell;
            // Uses GridDistance, the same measure GetNearestPatientThought uses, and not the
            // EuclideanDistance used for grouping.
            int linearDistance = thoughtCell.GridDistance(centerCell);
            if (linearDistance <= distance)
            {
                RemoveThought(patientThought);
            }
        }
    }

    /// <summary>
    /// Clears every doctor-quality thought linked to the room, wherever its cell lies, because the
    /// new doctor makes them out of date.
    /// </summary>
    public void RoomDoctorReplaced (Room room)
    {
        if (room == null)
        {
            return;
        }

        // Also covers the case where AllThoughts is still null, which the removal calls below
        // would otherwise index.
        if (AllThoughts == null || AllThoughts.Count == 0)
        {
            return;
        }

        ThoughtType thoughtType = ThoughtType.BadDoctor; RemoveThoughtsOfType(thoughtType, null, room);
        thoughtType = ThoughtType.NiceDoctor; RemoveThoughtsOfType(thoughtType, null, room);
        thoughtType = ThoughtType.UnkindDoctor; RemoveThoughtsOfType(thoughtType, null, room);
    }

    /// <summary>
    /// Only thoughts at this exact cell are removed. Thoughts on neighbouring cells stay.
    /// </summary>
    public void CellCleaned(GridCell cell)
    {
        if(cell == null)
        {
            return;
        }

        if (AllThoughts == null || AllThoughts.Count == 0)
        {
            return;
        }

        // BeautifulHospital thoughts at the cell are removed along with FilthyFloor.
        RemoveThoughtsOfType(ThoughtType.FilthyFloor, cell);
        RemoveThoughtsOfType(ThoughtType.BeautifulHospital, cell);
    }

    /// <summary>
    /// Routes a newly placed item to the handler that clears thoughts it resolves. Props other than
    /// benches and vending machines, and rooms other than toilets and cafes, change nothing.
    /// </summary>
    public void GridItemPlaced(GridItem item)
    {
        if (item == null)
        {
            return;
        }

        if (item is Prop)
        {
            var prop = item as Prop;
            if (prop.IsBench)
            {
                BenchPlaced(prop);
            }
            else if (prop.IsVendingMachine)
            {
                VendingMachinePlaced(prop);
            }
        }
        else if (item is Room)
        {
            var room = item as Room;
            if (room.RoomType == RoomType.Toilet)
            {
                ToiletPlaced(room);
            }
            else if(room.RoomType == RoomType.Cafe)
            {
                CafePlaced(room);
            }
        }
    }

    /// <summary>
    /// For each placed room whose reachable neighbourhood contains the bench's interaction cell,
    /// clears the NoBench and BadSeating thoughts linked to that room. Rooms that cannot reach the
    /// bench keep theirs.
    /// </summary>
    public void BenchPlaced(Prop prop)
    {
        if (prop == null || prop.CurrentInteractionCell == null)
        {
            return;
        }

        for (int i = 0; i < RoomManager.PlacedRooms.Count; i++)
        {
            var room = RoomManager.PlacedRooms[i];

            if (room == null)
            {
                continue;
            }

            // A room that PathManager returns no neighbourhood for is skipped and keeps its
            // seating thoughts.
            var reachableNeighbourhood = PathManager.Instance.GetRoomReachableNeighbourhood(room);
            if (reachableNeighbourhood == null)
            {
                continue;
            }

            if (reachableNeighbourhood.Contains(prop.CurrentInteractionCell))
            {
                ThoughtType thoughtTypeToRemove = ThoughtType.NoBench; RemoveThoughtsOfType(thoughtTypeToRemove, null, room);
                thoughtTypeToRemove = ThoughtType.BadSeating; RemoveThoughtsOfType(thoughtTypeToRemove, null, room);
            }
        }
    }

    public void VendingMachinePlaced(Prop prop)
    {
        if (prop == null)
        {
            return;
        }

        // Only NoDrink thoughts within MaxNeedPropSeekDistance of the machine's interaction cell
        // are cleared. A null interaction cell makes RemoveNearbyThoughtsOfType return without
        // removing anything.
        RemoveNearbyThoughtsOfType(ThoughtType.NoDrink, prop.CurrentInteractionCell, HossimSettings.MaxNeedPropSeekDistance);
    }

    public void ToiletPlaced(Room toilet)
    {
        if (toilet == null)
        {
            return;
        }

        // The radius is measured from the toilet's RoomExit cell.
        RemoveNearbyThoughtsOfType(ThoughtType.NoToilet, toilet.RoomExit, HossimSettings.MaxNeedPropSeekDistance);
    }

    public void CafePlaced(Room cafe)
    {
        if (cafe == null)
        {
            return;
        }

        // Same radius rule as ToiletPlaced, applied to NoCafe thoughts around the cafe's exit.
        RemoveNearbyThoughtsOfType(ThoughtType.NoCafe, cafe.RoomExit, HossimSettings.MaxNeedPropSeekDistance);
    }

    /// <summary>
    /// Decides between a new thought and a repeat. A null cell never adds.
    /// </summary>
    public bool ShouldAddThought(ThoughtType thoughtType, GridCell cell)
    {
        if (cell == null)
        {
            return false;
        }


        // Floor and unmet-need types are grouped by proximity. Any other type is deduplicated only
        // by exact cell.
        if (thoughtType == ThoughtType.FilthyFloor || thoughtType == ThoughtType.NoCoffee || thoughtType == ThoughtType.NoDrink ||
            thoughtType == ThoughtType.NoCafe || thoughtType == ThoughtType.NoSnacks || thoughtType == ThoughtType.NoToilet)
        {
            return ShouldAddGroupedThought(cell, thoughtType);
        }

        // A type with no list yet always adds.
        var thoughts = GetPatientThoughtsOfType(thoughtType);
        if(thoughts == null)
        {
            return true;
        }

        // Null entries are skipped. Any existing thought at the same cell blocks the add.
        for(int i=0; i<thoughts.Count; i++)
        {
            if (thoughts[i] == null)
            {
                continue;
            }
            if (thoughts[i].Cell.Equals(cell))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns false when an existing thought of the type lies closer than
    /// ThoughtBubbleGroupsDistance, and true when none exists or the nearest one is far enough.
    /// </summary>
    private bool ShouldAddGroupedThought(GridCell cell, ThoughtType thoughtType)
    {
        if (cell == null)
        {
            return false;
        }

        var nearestCell = GetNearestThoughtCell(cell, thoughtType);
        if (nearestCell == null)
        {
            return true;
        }

        // Distance is Euclidean here, while the nearest thought was found by GridDistance.
        var distance = nearestCell.EuclideanDistance(cell);

        // Strictly less than. For example, with a group distance of 3, a thought at Euclidean
        // distance 3 still allows a new one, and one at 2.5 does not.
        if (distance < HossimSettings.ThoughtBubbleGroupsDistance)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Thin wrapper that returns the cell of the nearest thought, or null when there is no thought
    /// of that type.
    /// </summary>
    public GridCell GetNearestThoughtCell(GridCell source, ThoughtType thoughtType)
    {
        var patientThought = GetNearestPatientThought(source, thoughtType);
        if(patientThought != null)
        {
            return patientThought.Cell;
        }
        return null;
    }

    /// <summary>
    /// Linear scan over the type's list that keeps the thought with the smallest GridDistance to
    /// the source.
    /// </summary>
    public PatientThought GetNearestPatientThought(GridCell source, ThoughtType thoughtType)
    {
        if (AllThoughts == null || AllThoughts.Count == 0)
        {
            return null;
        }
        PatientThought resultThought = null;
        // Sentinel start value, so a thought at GridDistance 100000 or more is never chosen.
        float minDistance = 100000f;

        var allThoughtsOfType = GetPatientThoughtsOfType(thoughtType);
        if (allThoughtsOfType == null)
        {
            return null;
        }

        for (int i = 0; i < allThoughtsOfType.Count; i++)
        {
            PatientThought thought = allThoughtsOfType[i];
            if (thought != null)
            {
                float dist = thought.Cell.GridDistance(source);
                // Strict comparison, so on a tie the earlier thought in the list is kept. For
                // example, distances 4, 2, 2 return the second thought.
                if (dist < minDistance)
                {
                    minDistance = dist;
                    resultThought = thought;
                }
            }
        }
        if (resultThought == null)
        {
            return null;
        }
        return resultThought;
    }
}
