/*
 * Serializable snapshot of the daily login streak. The constructor copies length, last day of year
 * and used jokers out of a DailyLoginManager, and InitDailyLoginStreakData writes them back.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class DailyLoginStreakContainer
{
    /// <summary>
    /// Key strings decide how saved JSON maps to fields, so changing one, spelling included, stops
    /// older saves from filling it.
    /// </summary>
    [JsonProperty("daily_streak_lenght")]
    public int DailyStreakLength;
    [JsonProperty("last_streak_day_of_year")]
    public int LastStreakDayOfYear;
    [JsonProperty("streak_jokers_used")]
    public List<int> JokersUsed;


    public DailyLoginStreakContainer()
    {
    }

    public DailyLoginStreakContainer(DailyLoginManager dailyManager)
    {
        if (dailyManager == null) return;
        
        DailyStreakLength = dailyManager.DailyStreakLength;
        LastStreakDayOfYear = dailyManager.LastStreakDayOfYear;
        JokersUsed = dailyManager.JokersUsed;
        JokersUsed = new List<int>();
        // Copies element by element so that later joker changes in the manager do not alter this
        // snapshot.
        if (dailyManager.JokersUsed != null)
        {
            for (int i = 0; i < dailyManager.JokersUsed.Count; i++)
            {
                JokersUsed.Add(dailyManager.JokersUsed[i]);
            }
        }
    }

    public void InitDailyLoginStreakData(DailyLoginManager dailyManager)
    {
        if (dailyManager == null) return;
        
        dailyManager.DailyStreakLength = DailyStreakLength;
        dailyManager.LastStreakDayOfYear = LastStreakDayOfYear;
        // Restores jokers only when both lists exist, into a fresh list rather than the saved one.
        if (JokersUsed != null && dailyManager.JokersUsed != null)
        {
            dailyManager.JokersUsed = new List<int>();
            for (int i = 0; i < JokersUsed.Count; i++)
            {
                dailyManager.JokersUsed.Add(JokersUsed[i]);
            }
        }
    }
}
