/*
 * An illness defined by a sorted list of special symptoms and a treatment room, plus the diagnosis
 * rules built on those lists. After examinations, GetIllnessDecisionSelection offers the real
 * illness together with every other special illness from IllnessManager that fits all found
 * symptoms and agrees with what each received treatment examined. Instance helpers test symptom
 * membership and list undiscovered symptoms. They also pick a starting symptom by highest
 * frequency and a treatment symptom by seeded random choice from the rest.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpecialIllness : Illness
{
    public List<SpecialSymptomType> SpecialSymptoms;
    public RoomType TreatmentRoom;
    /// <summary>
    /// Passes neutral values for the generic illness fields and fixes the class as Special. A null
    /// symptom list becomes an empty one. A list that is passed in is kept and sorted in place by
    /// enum value, so the caller's list is reordered too.
    /// </summary>
    public SpecialIllness(string name, IllnessType type, List<SpecialSymptomType> coloredSymptoms = null, RoomType treatmentRoom = RoomType.Pharmacy) : base(name, string.Empty, type, 0, 0f, 0f, 0, null, null, IllnessClass.Special)
    {
        this.SpecialSymptoms = coloredSymptoms;
        if (this.SpecialSymptoms == null)
        {
            this.SpecialSymptoms = new List<SpecialSymptomType>();
        }
        this.SpecialSymptoms.Sort((SpecialSymptomType s1, SpecialSymptomType s2) => ((int)s1).CompareTo((int)s2));
        this.TreatmentRoom = treatmentRoom;
    }
    public override RoomType TreatmentRoomType
    {
        get
        {
            return this.TreatmentRoom;
        }
    }
    public static List<Illness> GetIllnessDecisionSelection(Illness realIllness, List<SpecialSymptomType> foundSymptoms, List<TreatmentType> treatmentsReceived)
    {
        List<Illness> list = new List<Illness>();
        // With nothing found there is no decision to offer, so the result is empty rather than
        // just the real illness.
        if (foundSymptoms.Count == 0)
        {
            return list;
        }
        // The real illness always comes first. If it is not a SpecialIllness, the validity check
        // rejects every other candidate, so the list holds only it.
        list.Add(realIllness);
        SpecialIllness specialIllness = realIllness as SpecialIllness;
        for (int i = 0; i < IllnessManager.SpecialIllnesses.Count; i++)
        {
            IllnessType illnessType = IllnessManager.SpecialIllnesses[i];
            if (illnessType != realIllness.IllnessType)
            {
                Illness illnessByType = IllnessManager.GetIllnessByType(illnessType);
                SpecialIllness possible = illnessByType as SpecialIllness;
                if (SpecialIllness.IsIllnessValidChoiceForDecision(possible, specialIllness, foundSymptoms, treatmentsReceived))
                {
                    list.Add(illnessByType);
                }
            }
        }
        return list;
    }
    private static bool IsIllnessValidChoiceForDecision(SpecialIllness possible, SpecialIllness real, List<SpecialSymptomType> foundSymptoms, List<TreatmentType> treatmentsReceived)
    {
        if (possible == null || real == null)
        {
            return false;
        }
        // First rule: a candidate must have every symptom already found.
        for (int i = 0; i < foundSymptoms.Count; i++)
        {
            if (!possible.HasSymptom(foundSymptoms[i]))
            {
                return false;
            }
        }
        // Second rule: for every symptom a received treatment examines, the candidate must have it
        // exactly when it was found. Example: a treatment examined A and B, and only A was found.
        // A candidate with both A and B is rejected because B would have shown.
        for (int j = 0; j < treatmentsReceived.Count; j++)
        {
            List<SpecialSymptomType> treatmentExaminedSymptoms = TreatmentManager.GetTreatmentExaminedSymptoms(treatmentsReceived[j]);
            for (int k = 0; k < treatmentExaminedSymptoms.Count; k++)
            {
                bool candidateHasSymptom = possible.HasSymptom(treatmentExaminedSymptoms[k]);
                bool symptomFound = foundSymptoms.Contains(treatmentExaminedSymptoms[k]);
                if (candidateHasSymptom != symptomFound)
                {
                    return false;
                }
            }
        }
        return true;
    }
    public static bool DoGroupsMatch(List<SpecialSymptomType> symptoms1, List<SpecialSymptomType> symptoms2)
    {
        // Null on either side never matches, even when both are null.
        if (symptoms1 == null || symptoms2 == null)
        {
            return false;
        }
        if (symptoms1.Count != symptoms2.Count)
        {
            return false;
        }
        // Compares the lists as groups regardless of order: both are mapped to groups, sorted,
        // then compared position by position. Example: [x of group 1, y of group 2] and [z of
        // group 2, w of group 1] match, since both become [1, 2].
        List<SpecialSymptomGroup> list = new List<SpecialSymptomGroup>();
        for (int i = 0; i < symptoms1.Count; i++)
        {
            list.Add(SpecialSymptomManager.GetSymptomGroup(symptoms1[i]));
        }
        List<SpecialSymptomGroup> list2 = new List<SpecialSymptomGroup>();
        for (int j = 0; j < symptoms2.Count; j++)
        {
            list2.Add(SpecialSymptomManager.GetSymptomGroup(symptoms2[j]));
        }
        list.Sort();
        list2.Sort();
        for (int k = 0; k < list.Count; k++)
        {
            if (list[k] != list2[k])
            {
                return false;
            }
        }
        return true;
    }
    public bool HasSymptom(SpecialSymptomType symptom)
    {
        for (int i = 0; i < this.SpecialSymptoms.Count; i++)
        {
            if (this.SpecialSymptoms[i] == symptom)
            {
                return true;
            }
        }
        return false;
    }
    public bool AllSymptomsPresent(List<SpecialSymptomType> symptoms)
    {
        // An empty list returns true.
        for (int i = 0; i < symptoms.Count; i++)
        {
            if (!this.HasSymptom(symptoms[i]))
            {
                return false;
            }
        }
        return true;
    }
    public bool HasSymptomGroup(SpecialSymptomType symptom)
    {
        SpecialSymptomGroup symptomGroup = SpecialSymptomManager.GetSymptomGroup(symptom);
        for (int i = 0; i < this.SpecialSymptoms.Count; i++)
        {
            if (SpecialSymptomManager.GetSymptomGroup(this.SpecialSymptoms[i]) == symptomGroup)
            {
                return true;
            }
        }
        return false;
    }
    public List<SpecialSymptomType> GetUndiscoveredSymptoms(List<SpecialSymptomType> foundSymptoms)
    {
        List<SpecialSymptomType> list = new List<SpecialSymptomType>();
        // Null means nothing found yet, so a copy of all symptoms is returned.
        if (foundSymptoms == null)
        {
            list.AddRange(this.SpecialSymptoms);
        }
        else
        {
            for (int i = 0; i < this.SpecialSymptoms.Count; i++)
            {
                if (!foundSymptoms.Contains(this.SpecialSymptoms[i]))
                {
                    list.Add(this.SpecialSymptoms[i]);
                }
            }
        }
        return list;
    }
    public SpecialSymptomType GetInitialSymptom()
    {
        // Reads element 0 before the loop, so an illness with no symptoms throws here. The strict
        // comparison keeps the earliest symptom on ties, which is the lowest enum value because
        // the list is sorted.
        int highestFrequency = -1;
        SpecialSymptomType result = this.SpecialSymptoms[0];
        for (int i = 0; i < this.SpecialSymptoms.Count; i++)
        {
            SpecialSymptomType symptomType = this.SpecialSymptoms[i];
            int symptomFrequency = SpecialSymptomManager.GetSymptomFrequency(symptomType);
            if (symptomFrequency > highestFrequency)
            {
                highestFrequency = symptomFrequency;
                result = symptomType;
            }
        }
        return result;
    }
    public SpecialSymptomType GetSpecialTreatmentSymptom()
    {
        SpecialSymptomType initialSymptom = this.GetInitialSymptom();
        // Works on a copy so SpecialSymptoms stays intact. Remove drops only the first matching
        // entry.
        List<SpecialSymptomType> list = new List<SpecialSymptomType>(this.SpecialSymptoms);
        list.Remove(initialSymptom);
        // Seeding from the illness type means every call starts the same random sequence for a
        // given illness.
        System.Random randomizer = new System.Random((int)this.IllnessType);
        return list.Choose(randomizer);
    }
}
