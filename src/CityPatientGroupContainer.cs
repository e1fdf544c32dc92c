using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Saves a city patient group that an ambulance is out for (or bringing in).
/// </summary>
public class CityPatientGroupContainer
{
    [JsonProperty("illnesses")]
    public List<IllnessType> IllnessTypes;

    [JsonProperty("count")]
    public int GroupCount;

    [JsonProperty("return_time")]
    public float ReturnTime;

    [JsonProperty("recover_time")]
    public float AmbulanceRecoverTime;

    [JsonProperty("price")]
    public int Price;

    [JsonConstructor]
    public CityPatientGroupContainer()
    {
    }

    public CityPatientGroupContainer(CityPatientGroup group)
    {
        if (group == null)
        {
            return;
        }

        IllnessTypes = new List<IllnessType>(group.IllnessTypes);
        GroupCount = group.GroupCount;
        ReturnTime = group.ReturnTime;
        AmbulanceRecoverTime = group.AmbulanceRecoverTime;
        Price = group.Price;
    }

    /// <summary>
    /// Fills the given group (a new one when null) with the saved values and returns it.
    /// </summary>
    public CityPatientGroup InitPatientGroup(CityPatientGroup group)
    {
        if (group == null)
        {
            group = new CityPatientGroup();
        }

        group.IllnessTypes = IllnessTypes != null ? new List<IllnessType>(IllnessTypes) : new List<IllnessType>();
        group.GroupCount = GroupCount;
        group.ReturnTime = ReturnTime;
        group.AmbulanceRecoverTime = AmbulanceRecoverTime;
        group.Price = Price;

        return group;
    }
}
