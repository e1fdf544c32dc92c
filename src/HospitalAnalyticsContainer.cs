/*
 * Holds analytics counters that serialize to JSON under snake_case keys: a hospital reset count,
 * how often each daily login streak length was reached, and purchase counts per IAP validation
 * result.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

public class HospitalAnalyticsContainer : DataContainer
{

	[JsonProperty("hospital_reset_count")]
	public int HospitalResetCount;

	[JsonProperty("daily_rewards")]
	public Dictionary<int, int> DailyLoginStreaks;

	[JsonProperty("validation_results")]
	public Dictionary<IAPValidationResult, int> IAPValidationResults;

	/// <summary>
	/// Newtonsoft uses this constructor before filling properties, so fields absent from the JSON
	/// keep these defaults.
	/// </summary>
	[JsonConstructor]
	public HospitalAnalyticsContainer()
	{
		DailyLoginStreaks = new Dictionary<int, int> ();
		InitIapResultsDict ();
		HospitalResetCount = 0;
	}

	/// <summary>
	/// Returns null for null or empty input and for any deserialization failure instead of
	/// throwing.
	/// </summary>
	public static HospitalAnalyticsContainer LoadStatsFromString(string jsonString)
	{
		if (jsonString == null || jsonString.Length == 0) {
			return null;
		}

		HospitalAnalyticsContainer loadedStats = null;

		try {
			loadedStats = JsonConvert.DeserializeObject<HospitalAnalyticsContainer>(jsonString);
		}catch(Exception){ return null; }

		return loadedStats;
	}

	private void InitIapResultsDict()
	{
		IAPValidationResults = new Dictionary<IAPValidationResult, int> (){
			{ IAPValidationResult.Validated, 0 },
			{ IAPValidationResult.NotValidated, 0 },
			{ IAPValidationResult.ServerError, 0 }
		};
	}

	public void IncrementQuestCompleted()
	{
	}

	/// <summary>
	/// Counts per streak length: reaching a length of 3 twice gives the entry 3 → 2.
	/// </summary>
	public void IncrementDailyLoginStreak(int streakLength)
	{
		if (DailyLoginStreaks.ContainsKey (streakLength)) {
			DailyLoginStreaks [streakLength] = DailyLoginStreaks [streakLength] + 1;

		} else {
			DailyLoginStreaks [streakLength] = 1;
		}
	}

	public void IncrementPurchaseCount(IAPValidationResult validationResult)
	{
		if (IAPValidationResults.ContainsKey (validationResult)) {
			IAPValidationResults [validationResult] = IAPValidationResults [validationResult] + 1;

		} else {
			IAPValidationResults [validationResult] = 1;

		}
	}

	public int[] GetPurchaseValidationCounts()
	{
		// A missing dictionary, or one with fewer than three keys, is reset to all zeros and loses
		// its counts; the result order is Validated, NotValidated, ServerError.
		if (IAPValidationResults == null || IAPValidationResults.Keys.Count < 3) {
			InitIapResultsDict ();
		}
			
		return new int[] {
			IAPValidationResults [IAPValidationResult.Validated],
			IAPValidationResults [IAPValidationResult.NotValidated],
			IAPValidationResults [IAPValidationResult.ServerError]};
	}
}
