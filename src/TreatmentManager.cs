/*
 * Keeps a static table from each TreatmentType to the room that performs it, a localized display
 * name, the one special symptom it examines and that symptom's group; Init builds it and most
 * other methods read it. Init must run before any lookup, because the table is null until then.
 * Lookups log an error and return a fallback when a type has no entry. On top of the table, the
 * methods pick multiple-choice treatment options for a symptom, check whether a treatment room
 * exists, record results on a patient, queue a patient at the best room and draw seeded warehouse
 * items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TreatmentManager
{
    /// <summary>
    /// One table entry. ExaminedSymptoms is a list, but the constructor fills it with exactly the
    /// one symptom it is given, and SymptomGroup is looked up from SpecialSymptomManager once, at
    /// construction.
    /// </summary>
    private class TreatmentDefinition
    {
        public RoomType RoomType;
        public string Name;
        public List<SpecialSymptomType> ExaminedSymptoms;
        public SpecialSymptomGroup SymptomGroup;

        public TreatmentDefinition(RoomType roomType, string name, SpecialSymptomType examinedSymptom)
        {
            RoomType = roomType;
            Name = name;
            ExaminedSymptoms = new List<SpecialSymptomType>() { examinedSymptom };
            if (ExaminedSymptoms.Count > 1)
            {
                Debug.LogError("Treatment " + name + " has more than 1 symptom examined! Will use the first one, ignoring the rest...");
                ExaminedSymptoms = ExaminedSymptoms.GetRange(0, 1);
            }
            SymptomGroup = SpecialSymptomManager.GetSymptomGroup(examinedSymptom);
        }
    }

    // mapping between diagnosis and room needed
    // for each diagnosis, a name that can be displayed to the user as part of the diagnose
    private static Dictionary<TreatmentType, TreatmentDefinition> DefinedTreatments;

    private static bool initialized = false;

    /// <summary>
    /// Builds a fresh dictionary with one entry per treatment type, each mapped to the symptom of
    /// the same name. The names are resolved through LocalizationManager now and stored as plain
    /// strings, so they keep the language that was active when Init ran. TreatmentType.None gets no
    /// entry, and any type left out here makes the getters below log an error and return their
    /// fallback.
    /// </summary>
    public static void Init()
    {
        if (initialized)
            return;

        DefinedTreatments = new Dictionary<TreatmentType, TreatmentDefinition>();

        DefinedTreatments[TreatmentType.Abdomen_Cloud] = new TreatmentDefinition(RoomType.XRay, LocalizationManager.GetText("TREATMENT_DEF_XRAY_ABDOMEN_TEXT"), SpecialSymptomType.Abdomen_Cloud);

        DefinedTreatments[TreatmentType.Abdominal_Pain] = new TreatmentDefinition(RoomType.Gastro, LocalizationManager.GetText("TREATMENT_DEF_GASTRO_CHECKUP_TEXT"), SpecialSymptomType.Abdominal_Pain);

        DefinedTreatments[TreatmentType.Bacteria] = new TreatmentDefinition(RoomType.Lab, LocalizationManager.GetText("TREATMENT_DEF_LAB_BACTERIAL_TEXT"), SpecialSymptomType.Bacteria);

        DefinedTreatments[TreatmentType.Chest_Cloud] = new TreatmentDefinition(RoomType.XRay, LocalizationManager.GetText("TREATMENT_DEF_XRAY_CHEST_TEXT"), SpecialSymptomType.Chest_Cloud);

        DefinedTreatments[TreatmentType.Chest_Pain] = new TreatmentDefinition(RoomType.Pulmo, LocalizationManager.GetText("TREATMENT_DEF_PULMO_LUNG_TEXT"), SpecialSymptomType.Chest_Pain);

        DefinedTreatments[TreatmentType.Chest_Tightness] = new TreatmentDefinition(RoomType.Cardiologist, LocalizationManager.GetText("TREATMENT_DEF_CARDIO_CHECKUP_TEXT"), SpecialSymptomType.Chest_Tightness);

        DefinedTreatments[TreatmentType.Chills] = new TreatmentDefinition(RoomType.GP, LocalizationManager.GetText("TREATMENT_DEF_GP_TEMPCHILLS_TEXT"), SpecialSymptomType.Chills);

        DefinedTreatments[TreatmentType.Confusion] = new TreatmentDefinition(RoomType.Psychologist, LocalizationManager.GetText("TREATMENT_DEF_PSY_CONFUSION_TEXT"), SpecialSymptomType.Confusion);

        DefinedTreatments[TreatmentType.Cough] = new TreatmentDefinition(RoomType.GP, LocalizationManager.GetText("TREATMENT_DEF_GP_COUGHING_TEXT"), SpecialSymptomType.Cough);

        DefinedTreatments[TreatmentType.Diarrhea] = new TreatmentDefinition(RoomType.Gastro, LocalizationManager.GetText("TREATMENT_DEF_GASTRO_STOOL_TEXT"), SpecialSymptomType.Diarrhea);

        DefinedTreatments[TreatmentType.Difficulty_Breathing] = new TreatmentDefinition(RoomType.Pulmo, LocalizationManager.GetText("TREATMENT_DEF_PULMO_DIFFBREATHING_TEXT"), SpecialSymptomType.Difficulty_Breathing);

        DefinedTreatments[TreatmentType.Difficulty_Swallowing] = new TreatmentDefinition(RoomType.ORL, LocalizationManager.GetText("TREATMENT_DEF_ORL_DIFFSWALLOWING_TEXT"), SpecialSymptomType.Difficulty_Swallowing);

        DefinedTreatments[TreatmentType.Dizziness] = new TreatmentDefinition(RoomType.Psychologist, LocalizationManager.GetText("TREATMENT_DEF_PSY_DIZZINESS_TEXT"), SpecialSymptomType.Dizziness);

        DefinedTreatments[TreatmentType.Fatigue] = new TreatmentDefinition(RoomType.GP, LocalizationManager.GetText("TREATMENT_DEF_GP_BODYFATIGUE_TEXT"), SpecialSymptomType.Fatigue);

        DefinedTreatments[TreatmentType.Febrile_Seizure] = new TreatmentDefinition(RoomType.ORL, LocalizationManager.GetText("TREATMENT_DEF_ORL_FEBRILE_TEXT"), SpecialSymptomType.Febrile_Seizure);

        DefinedTreatments[TreatmentType.Fever] = new TreatmentDefinition(RoomType.GP, LocalizationManager.GetText("TREATMENT_DEF_GP_FEVERISHTEMP_TEXT"), SpecialSymptomType.Fever);

        DefinedTreatments[TreatmentType.Fungal_Infection] = new TreatmentDefinition(RoomType.Lab, LocalizationManager.GetText("TREATMENT_DEF_LAB_FUNGAL_TEXT"), SpecialSymptomType.Fungal_Infection);

        DefinedTreatments[TreatmentType.Headache] = new TreatmentDefinition(RoomType.GP, LocalizationManager.GetText("TREATMENT_DEF_GP_HEADACHE_TEXT"), SpecialSymptomType.Headache);

        DefinedTreatments[TreatmentType.High_Blood_Pressure] = new TreatmentDefinition(RoomType.Lab, LocalizationManager.GetText("TREATMENT_DEF_LAB_BLOODPRESSURE_TEXT"), SpecialSymptomType.High_Blood_Pressure);

        DefinedTreatments[TreatmentType.Hoarseness] = new TreatmentDefinition(RoomType.ORL, LocalizationManager.GetText("TREATMENT_DEF_ORL_HOARSEVOICE_TEXT"), SpecialSymptomType.Hoarseness);

        DefinedTreatments[TreatmentType.Hypothermia] = new TreatmentDefinition(RoomType.GP, LocalizationManager.GetText("TREATMENT_DEF_GP_HYPOTHERMIA_TEXT"), SpecialSymptomType.Hypothermia);

        DefinedTreatments[TreatmentType.Iron_Deficiency] = new TreatmentDefinition(RoomType.Lab, LocalizationManager.GetText("TREATMENT_DEF_LAB_IRONLEVELS_TEXT"), SpecialSymptomType.Iron_Deficiency);

        DefinedTreatments[TreatmentType.Irregular_Heartbeat] = new TreatmentDefinition(RoomType.Cardiologist, LocalizationManager.GetText("TREATMENT_DEF_CARDIO_IRREGULARBEAT_TEXT"), SpecialSymptomType.Irregular_Heartbeat);

        DefinedTreatments[TreatmentType.Loss_of_Appetite] = new TreatmentDefinition(RoomType.Gastro, LocalizationManager.GetText("TREATMENT_DEF_GASTRO_APPETITE_TEXT"), SpecialSymptomType.Loss_of_Appetite);

        DefinedTreatments[TreatmentType.Muscle_Pain] = new TreatmentDefinition(RoomType.GP, LocalizationManager.GetText("TREATMENT_DEF_GP_MUSCLEPAIN_TEXT"), SpecialSymptomType.Muscle_Pain);

        DefinedTreatments[TreatmentType.Nausea] = new TreatmentDefinition(RoomType.GP, LocalizationManager.GetText("TREATMENT_DEF_GP_NAUSEA_TEXT"), SpecialSymptomType.Nausea);

        DefinedTreatments[TreatmentType.Panic] = new TreatmentDefinition(RoomType.Psychologist, LocalizationManager.GetText("TREATMENT_DEF_PSY_PANIC_TEXT"), SpecialSymptomType.Panic);

        DefinedTreatments[TreatmentType.Parasite] = new TreatmentDefinition(RoomType.Lab, LocalizationManager.GetText("TREATMENT_DEF_LAB_PARASITIC_TEXT"), SpecialSymptomType.Parasite);

        DefinedTreatments[TreatmentType.Rapid_Heartbeat] = new TreatmentDefinition(RoomType.Cardiologist, LocalizationManager.GetText("TREATMENT_DEF_CARDIO_RAPIDBEAT_TEXT"), SpecialSymptomType.Rapid_Heartbeat);

        DefinedTreatments[TreatmentType.Restlessnes] = new TreatmentDefinition(RoomType.Psychologist, LocalizationManager.GetText("TREATMENT_DEF_PSY_RESTLESSNESS_TEXT"), SpecialSymptomType.Restlessnes);

        DefinedTreatments[TreatmentType.Runny_Nose] = new TreatmentDefinition(RoomType.GP, LocalizationManager.GetText("TREATMENT_DEF_GP_RUNNYNOSE_TEXT"), SpecialSymptomType.Runny_Nose);

        DefinedTreatments[TreatmentType.Shortness_of_Breath] = new TreatmentDefinition(RoomType.Pulmo, LocalizationManager.GetText("TREATMENT_DEF_PULMO_SHORTNESSBREATH_TEXT"), SpecialSymptomType.Shortness_of_Breath);

        DefinedTreatments[TreatmentType.Skin_Rash] = new TreatmentDefinition(RoomType.GP, LocalizationManager.GetText("TREATMENT_DEF_GP_SKINRASH_TEXT"), SpecialSymptomType.Skin_Rash);

        DefinedTreatments[TreatmentType.Sore_Throat] = new TreatmentDefinition(RoomType.ORL, LocalizationManager.GetText("TREATMENT_DEF_ORL_SORETHROAT_TEXT"), SpecialSymptomType.Sore_Throat);

        DefinedTreatments[TreatmentType.Sweating] = new TreatmentDefinition(RoomType.GP, LocalizationManager.GetText("TREATMENT_DEF_GP_SWEATING_TEXT"), SpecialSymptomType.Sweating);

        DefinedTreatments[TreatmentType.Swollen_Glands] = new TreatmentDefinition(RoomType.ORL, LocalizationManager.GetText("TREATMENT_DEF_ORL_SWOLLENGLANDS_TEXT"), SpecialSymptomType.Swollen_Glands);

        DefinedTreatments[TreatmentType.Throat_Cloud] = new TreatmentDefinition(RoomType.XRay, LocalizationManager.GetText("TREATMENT_DEF_XRAY_THROAT_TEXT"), SpecialSymptomType.Throat_Cloud);

        DefinedTreatments[TreatmentType.Virus] = new TreatmentDefinition(RoomType.Lab, LocalizationManager.GetText("TREATMENT_DEF_LAB_VIRAL_TEXT"), SpecialSymptomType.Virus);

        DefinedTreatments[TreatmentType.Vomiting] = new TreatmentDefinition(RoomType.Gastro, LocalizationManager.GetText("TREATMENT_DEF_GASTRO_VOMITING_TEXT"), SpecialSymptomType.Vomiting);

        DefinedTreatments[TreatmentType.Wheezing] = new TreatmentDefinition(RoomType.Pulmo, LocalizationManager.GetText("TREATMENT_DEF_PULMO_WHEEZING_TEXT"), SpecialSymptomType.Wheezing);
    }

    /// <summary>
    /// Checks only that the integer is a defined TreatmentType value, not that Init gave it a table
    /// entry.
    /// </summary>
    public static bool IsTreatmentCodeValid(int code)
    {
        return EnumUtil.IsDefined<TreatmentType>(code);
    }

    /// <summary>
    /// A type with no entry falls back to RoomType.GP, so a missing definition still yields a room
    /// to send the patient to.
    /// </summary>
    public static RoomType GetTreatmentRoomType(TreatmentType type)
    {
        if (!DefinedTreatments.ContainsKey(type))
        {
            Debug.LogError("Treatment type " + type + " not found in defined treatments dict!");
            return RoomType.GP; // default doctor
        }
        return DefinedTreatments[type].RoomType;
    }

    /// <summary>
    /// Returns null for a type with no entry.
    /// </summary>
    public static string GetTreatmentName(TreatmentType type)
    {
        if (!DefinedTreatments.ContainsKey(type))
        {
            Debug.LogError("Treatment type " + type + " not found in defined treatments dict!");
            return null;
        }
        return DefinedTreatments[type].Name;
    }

    /// <summary>
    /// Returns null for a type with no entry, which ApplyTreatmentToPatient checks for. Otherwise
    /// it returns the list stored in the definition itself, so a caller that changes it changes the
    /// table for every later lookup.
    /// </summary>
    public static List<SpecialSymptomType> GetTreatmentExaminedSymptoms(TreatmentType type)
    {
        if (!DefinedTreatments.ContainsKey(type))
        {
            Debug.LogError("Treatment type " + type + " not found in defined treatments dict!");
            return null;
        }
        return DefinedTreatments[type].ExaminedSymptoms;
    }

    public static SpecialSymptomGroup GetTreatmentGroup(TreatmentType type)
    {
        if (!DefinedTreatments.ContainsKey(type))
        {
            Debug.LogError("Treatment type " + type + " not found in defined treatments dict!");
            return SpecialSymptomGroup.None;
        }
        return DefinedTreatments[type].SymptomGroup;
    }

    /// <summary>
    /// Builds the answer options for the symptom at symptomIndex: the treatment that examines it,
    /// plus two decoys from the same symptom group. No decoy may be the treatment for any symptom
    /// of this illness, so a decoy can never also be a right answer. Example: a group of five
    /// treatments, two of which belong to this illness's symptoms, leaves three candidates, and the
    /// first two after shuffling are taken.
    /// </summary>
    public static List<TreatmentType> GetPossibleTreatments(SpecialIllness illness, int symptomIndex)
    {
        // 1, get the treament for the symptom: this is the correct answer
        SpecialSymptomType symptomType = illness.SpecialSymptoms[symptomIndex];
        List<TreatmentType> result = new List<TreatmentType>();
        TreatmentType correctTreatment = GetTreatmentForSymptom(symptomType);
        result.Add(correctTreatment);

        // 2, Find 2 other treatments of the same symptom's group that are not already used by other symptoms of this disease
        SpecialSymptomGroup group = SpecialSymptomManager.GetSymptomGroup(symptomType);
        List<TreatmentType> treatmentsOfGroup = GetTreatmentsOfGroup(group);
        treatmentsOfGroup.Remove(correctTreatment); // try to exlude correct treatment from starting selection
        for (int i = 0; i < illness.SpecialSymptoms.Count; i++)
        {
            TreatmentType tmpTreatment = GetTreatmentForSymptom(illness.SpecialSymptoms[i]); // we can't predict the randomization logics of the 2 fake answers, so we need to exlude here also
            treatmentsOfGroup.Remove(tmpTreatment); 
        }
        // When the illness's own symptoms use up its group, fewer than two candidates remain, and
        // the caller gets a one-item list holding only the correct treatment.
        if (treatmentsOfGroup.Count < 2)
        {
            Debug.LogError("Expected at least 2 treatments for group " + group + ", but got " + treatmentsOfGroup.Count);
            return result;
        }
        // The seed is the illness type value plus the symptom index, so the same illness and
        // symptom draw the same decoys in the same order on every call. For example, type value 7
        // with index 1 gives seed 8, and so does type value 8 with index 0. The same rand then
        // orders the final three options, so the correct answer's position repeats too.
        System.Random rand = new System.Random(((int)(illness.IllnessType) + symptomIndex));
        treatmentsOfGroup.Shuffle(rand);
        result.Add(treatmentsOfGroup[0]);
        result.Add(treatmentsOfGroup[1]);

        // shuffle the treatments..
        result.Shuffle(rand);
        return result;
    }

    /// <summary>
    /// Scans every defined key and keeps those whose stored group equals group, in the dictionary's
    /// enumeration order. It returns a new list, so GetPossibleTreatments can remove items from it
    /// without touching the table.
    /// </summary>
    public static List<TreatmentType> GetTreatmentsOfGroup(SpecialSymptomGroup group)
    {
        List<TreatmentType> result = new List<TreatmentType>();
        foreach(TreatmentType type in DefinedTreatments.Keys)
        {
            if (type == TreatmentType.None)
                continue;
            
            if(group == GetTreatmentGroup(type))
                result.Add(type);
        }
        return result;
    }

    /// <summary>
    /// Returns the first key whose examined list contains the symptom, or None when no definition
    /// covers it. With the entries Init adds, each symptom belongs to exactly one treatment, so the
    /// dictionary's enumeration order does not change the answer.
    /// </summary>
    public static TreatmentType GetTreatmentForSymptom(SpecialSymptomType symptom)
    {
        // look through all defined treatments, looking for the treatment that enables the player to examine this symptom
        foreach (TreatmentType type in DefinedTreatments.Keys)
        {
            if (type == TreatmentType.None)
                continue;
            List<SpecialSymptomType> examinedSymptoms = GetTreatmentExaminedSymptoms(type);
            if (examinedSymptoms.Contains(symptom))
                return type;
        }
        return TreatmentType.None;
    }

    /// <summary>
    /// A treatment is possible when at least one room of its type is placed; when none is placed,
    /// TutorialActionManager decides instead.
    /// </summary>
    public static bool IsTreatmentPossible(TreatmentType type)
    {
        if (type == TreatmentType.None)
            return false;
        RoomType treatmentRoom = GetTreatmentRoomType(type);
        int roomsCount = RoomManager.GetPlacedRoomsCount(treatmentRoom, true);
        if (roomsCount == 0)
            return TutorialActionManager.CanSkipManualCureDiagnosis(type); // allow manual diagnosis because player was able to build room at tutorial (this check used in Tuberculosis disease)
        else
            return roomsCount > 0;
    }

    /// <summary>
    /// Returns true as soon as any symptom the treatment examines appears in symptoms; an empty
    /// symptoms list gives false.
    /// </summary>
    public static bool WasTreatmentEffective(TreatmentType type, List<SpecialSymptomType> symptoms)
    {
        List<SpecialSymptomType> examinedSymptoms = GetTreatmentExaminedSymptoms(type);
        for (int i = 0; i < examinedSymptoms.Count; i++)
        {
            for (int j = 0; j < symptoms.Count; j++)
            {
                if (symptoms[j] == examinedSymptoms[i])
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Reveals on the patient only those examined symptoms that the patient's special illness
    /// really has, then records the treatment; a treatment that finds nothing is still recorded.
    /// Thanks to the TreatmentsReceived check below, a second call with the same treatment does
    /// nothing, so symptoms are not added twice. A patient whose illness is not a SpecialIllness is
    /// left unchanged.
    /// </summary>
    public static void ApplyTreatmentToPatient(TreatmentType treatment, Patient patient)
    {
        if (treatment == TreatmentType.None || patient == null || patient.TreatmentsReceived.Contains(treatment))
            return;
        List<SpecialSymptomType> examinedSymptoms = GetTreatmentExaminedSymptoms(treatment);
        if (examinedSymptoms == null)
            return;
        SpecialIllness specialIllness = patient.Illness as SpecialIllness;
        if (specialIllness == null)
            return;
        for(int i=0; i<examinedSymptoms.Count; i++)
        {
            if (specialIllness.HasSymptom(examinedSymptoms[i]))
                patient.SpecialSymptoms.Add(examinedSymptoms[i]); // tell the patient that we found out this symptom (will show on patient widget)
        }
        // mark the treatment as done for the patient, so that the doctor can now treat them
        patient.TreatmentsReceived.Add(treatment);
    }

    /// <summary>
    /// Returns null for None or a missing patient; otherwise PatientManager.FindBestRoom chooses
    /// among rooms of the type the treatment requires.
    /// </summary>
    public static Room GetBestRoomForTreatment(TreatmentType treatment, Patient patient)
    {
        if (treatment == TreatmentType.None || patient == null)
            return null;
        RoomType roomRequired = GetTreatmentRoomType(treatment);
        Room room = PatientManager.FindBestRoom(patient, roomRequired);
        return room;
    }

    /// <summary>
    /// Returns false without queuing when the treatment is None, the patient is missing, the
    /// patient already received this treatment, or no room is found. On success the patient is also
    /// unblocked and CurrentTreatment is set.
    /// </summary>
    public static bool TryToEnqueuePatientForTreatment(TreatmentType treatment, Patient patient)
    {
        if (treatment == TreatmentType.None || patient == null || patient.TreatmentsReceived.Contains(treatment))
            return false;
        RoomType roomType = TreatmentManager.GetTreatmentRoomType(treatment);
        //Enqueue person in requested room for diagnose
        Room roomForTreatment = TreatmentManager.GetBestRoomForTreatment(treatment, patient);
        if (roomForTreatment != null)
        {
            PatientBlockerManager.Instance.TryToUnblockPatient(patient);
            patient.EnqueueAtRoom(roomForTreatment);
            patient.CurrentTreatment = treatment; // note the current treatment in patient for easier access later in code
            // move the patient as the last unlocked in queue..
            roomForTreatment.DequeuePerson(patient);
            // The patient is reinserted at an index equal to the number of non-null treatment
            // slots that are active or not available. That count is clamped to the queue length
            // because List.Insert throws past Count. Example: two such slots and a queue of five
            // put the patient at index 2, right behind the first two entries; with a queue of one,
            // the index clamps to 1 and the patient goes to the end.
            int slotsCount = roomForTreatment.TreatmentSlots.FindAll(slot => (slot != null && (slot.IsActive || !slot.IsAvailable))).Count;
            slotsCount = Mathf.Clamp(slotsCount, 0, roomForTreatment.PersonQueue.Count);
            roomForTreatment.PersonQueue.Insert(slotsCount, patient);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Seeding from the patient's name gives the same item selection every time for the same
    /// patient.
    /// </summary>
    public static Dictionary<WarehouseItemType, int> GetSpecialTreatmentRandomItems(Patient patient)
    {
        if (patient == null)
            return null;
        int seed = PatientManager.GetDialogSeedFromPatient(patient.Name); // use the same randomization you'd use for patient dialog generation
        System.Random rand = new System.Random(seed);
        // The upper bound of Next is exclusive, so numItems is 2 or 3; it is passed with maxPrice,
        // the player's level and the same rand to the store's random selection.
        int numItems = rand.Next(2, 4);
        int maxPrice = 2;
        return WarehouseItemDefinition.GetRandomStoreItemsSelection(numItems, maxPrice, PlayerProfile.CurrentPlayer.Level, rand);
    }

}
