/*
 * JSON record for a scheduled city event. Its goals and art type are nested as a JSON string under
 * "details", which is parsed on first access and then cached. CreateEvent turns the record into a
 * CityEvent whose timer spans the start and end dates, with one goal for each goal entry.
 */
using System;
using Newtonsoft.Json;

public class CityEventContainer: DataContainer
{
    [JsonProperty("start_date")]
    public DateTime StartDate;
        
    [JsonProperty("end_date")]
    public DateTime EndDate;
        
    [JsonProperty("name")]
    public string Name;

    [JsonProperty("desc")]
    public string Description;
        
    [JsonProperty("id")]
    public int Id;

    [JsonProperty("details")]
    private string eventDetailsString;

    [JsonIgnore]
    private CityEventDetailsContainer eventDetails;

    public CityEventDetailsContainer EventDetails
    {
        get
        {
            // Parsed at most once. When "details" is missing, an empty container with Epidemic art
            // is cached instead.
            if (eventDetails == null)
            {
                if (eventDetailsString != null)
                {
                    eventDetails = JsonConvert.DeserializeObject<CityEventDetailsContainer>(eventDetailsString);
                }
                else
                {
                    eventDetails = new CityEventDetailsContainer();
                    eventDetails.EventArtType = CityEventArtType.Epidemic;
                }
            }
            return eventDetails;
        }
    }

    [JsonIgnore]
    public CityEventArtType EventArtType
    {
        get
        {
            if (EventDetails != null)
            {
                return EventDetails.EventArtType;
            }
            return CityEventArtType.None;
        }
    }


    public CityEvent CreateEvent()
    {
        CityEvent newEvent = new CityEvent();
        // The timer runs from StartDate to EndDate, and CityEvent.IsActive depends on it.
        newEvent.EventTimer = new TimeObject(StartDate,EndDate);
        newEvent.Title = Name;
        newEvent.Description = Description;
        newEvent.Id = Id;

        if (EventDetails != null)
        {
            for (int i = 0; EventDetails.Goals != null && i < EventDetails.Goals.Length; i++)
            {
                newEvent.Goals.Add(EventDetails.Goals[i].CreateGoal());
            }

            newEvent.EventArtType = EventDetails.EventArtType;
        }

        return newEvent;
    }
}
