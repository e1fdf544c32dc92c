using Newtonsoft.Json;
using UnityEngine;

/**
 * Any container related to a hospital's items, such as patients, 
 * staff members, rooms or props, extends this class
 */
public abstract class HospitalItemContainer : DataContainer
{
    [JsonProperty("id")]
    public long ItemId;

    public static PersonContainer PersonToContainer(Person person)
    {
        if(person == null)
        {
            return null;
        }

        if (person is Patient)
        {
            return new PatientContainer(person as Patient);
        }
        if (person is Doctor)
        {
            return new DoctorContainer(person as Doctor);
        }
        else
        {
            return new HandymanContainer(person as Handyman);
        }
    }
}
