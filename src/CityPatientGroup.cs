using System.Collections.Generic;

/// <summary>
/// A group of patients waiting in the city for an ambulance. The ambulance needs ReturnTime
/// seconds to bring them in, and AmbulanceRecoverTime seconds to refuel afterwards; the group is
/// admitted one patient at a time, so GroupCount drops as patients enter the hospital.
/// </summary>
public class CityPatientGroup
{
    public List<IllnessType> IllnessTypes;
    public int GroupCount;
    public float ReturnTime;
    public float AmbulanceRecoverTime;
    public int Price;

    public CityPatientGroup()
    {
        IllnessTypes = new List<IllnessType>();
    }

    public CityPatientGroup(List<IllnessType> illnessTypes, int groupCount, float returnTime, float ambulanceRecoverTime, int price)
    {
        IllnessTypes = illnessTypes ?? new List<IllnessType>();
        GroupCount = groupCount;
        ReturnTime = returnTime;
        AmbulanceRecoverTime = ambulanceRecoverTime;
        Price = price;
    }

    /// <summary>
    /// Coins the player pays to send an ambulance for the group.
    /// </summary>
    public int GetPrice()
    {
        return Price;
    }
}
