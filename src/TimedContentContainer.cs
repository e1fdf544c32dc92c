/*
 * Describes a time-limited offer read from JSON: a start and an end date, plus a nested JSON
 * string that is turned into TimedContentDataContainer when it is read.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

public class TimedContentContainer : DataContainer
{
	[JsonProperty("start_date")]
	public DateTime StartDate;

	[JsonProperty("end_date")]
	public DateTime EndDate;

	[JsonIgnore]
	private TimedContentDataContainer contentData;

	[JsonProperty("content_data")]
	public string contentDataString;

	[JsonIgnore]
	public TimedContentDataContainer ContentData
	{
		get
		{
			// The string is parsed again on every read, and when it is null or empty the property
			// returns the last parsed value, or null.
			if(!string.IsNullOrEmpty(contentDataString))
			{
				contentData = JsonConvert.DeserializeObject<TimedContentDataContainer>(contentDataString);
			}
			return contentData;
		}
	}

	public bool IsAvailable()
	{
		// Only the end date is compared, so content whose StartDate is still in the future also
		// counts as available.
		return EndDate > TimeManager.Now;
	}
}
