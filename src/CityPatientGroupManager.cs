using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Generates the patient groups waiting in the city (up to HossimSettings.CityGroupsCount), one
/// every GroupGenerationInterval seconds. The city map sends an ambulance for a group through
/// SpecialPatientGenerator.SendGroupRequest after taking it out with GetPatientGroup.
/// </summary>
public class CityPatientGroupManager
{
    private static CityPatientGroupManager instance;
    public static CityPatientGroupManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new CityPatientGroupManager();
            }
            return instance;
        }
    }

    private const int MaxIllnessesPerGroup = 2;
    private const int PricePerPatient = 25;
    private const int PricePerPatientPerLevel = 5;
    private const int MinReturnMinutes = 3;
    private const int MaxReturnMinutes = 8;
    private const float AmbulanceRecoverTime = 2 * 60;

    public List<CityPatientGroup> PatientGroups;

    private TimeObject newGroupTimer;

    public CityPatientGroupManager()
    {
        PatientGroups = new List<CityPatientGroup>();
    }

    public void UpdateStep()
    {
        if (PatientGroups.Count >= HossimSettings.CityGroupsCount)
        {
            return;
        }

        if (newGroupTimer == null)
        {
            InitNewPatientGroupTimer();
            return;
        }

        if (!newGroupTimer.HasFinished)
        {
            return;
        }

        CityPatientGroup group = CreateRandomPatientGroup();
        if (group != null)
        {
            PatientGroups.Add(group);
        }
        InitNewPatientGroupTimer();
    }

    /// <summary>
    /// Returns the group at index (null if there is none); with remove the group is taken out of
    /// the city.
    /// </summary>
    public CityPatientGroup GetPatientGroup(int index, bool remove)
    {
        if (index < 0 || index >= PatientGroups.Count)
        {
            return null;
        }

        CityPatientGroup group = PatientGroups[index];
        if (remove)
        {
            PatientGroups.RemoveAt(index);
        }
        return group;
    }

    /// <summary>
    /// Starts the wait for the next group.
    /// </summary>
    public void InitNewPatientGroupTimer()
    {
        newGroupTimer = new TimeObject(TimeManager.Now, TimeManager.GetFutureDateTime(HossimSettings.GroupGenerationInterval));
    }

    /// <summary>
    /// Forgets the waiting groups and the wait for the next one, so that the next hospital starts without them.
    /// </summary>
    public void Clear()
    {
        PatientGroups.Clear();
        newGroupTimer = null;
    }

    /// <summary>
    /// A group with illnesses the hospital can fully treat, or null if it can treat none yet.
    /// </summary>
    private CityPatientGroup CreateRandomPatientGroup()
    {
        List<IllnessType> treatable = IllnessManager.GetFullyTreatableIllnesses();
        if (treatable == null || treatable.Count == 0)
        {
            return null;
        }

        List<IllnessType> candidates = new List<IllnessType>(treatable);
        List<IllnessType> illnesses = new List<IllnessType>();
        int illnessCount = Random.Range(1, MaxIllnessesPerGroup + 1);
        while (illnesses.Count < illnessCount && candidates.Count > 0)
        {
            int index = Random.Range(0, candidates.Count);
            illnesses.Add(candidates[index]);
            candidates.RemoveAt(index);
        }

        int groupCount = Random.Range(HossimSettings.MinPatienGroupCount, HossimSettings.MaxPatientGroupCount + 1);
        float returnTime = 60 * Random.Range(MinReturnMinutes, MaxReturnMinutes + 1);
        int price = groupCount * (PricePerPatient + PricePerPatientPerLevel * PlayerProfile.CurrentPlayer.Level);

        return new CityPatientGroup(illnesses, groupCount, returnTime, AmbulanceRecoverTime, price);
    }
}
