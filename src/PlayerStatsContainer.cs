/*
 * Holds a JSON-serialisable snapshot of player stats for save data. On save, the stats constructor
 * copies the three cure counters out of a live PlayerStats, and SaveIllnessStats adds one entry
 * per illness. On load, InitStats copies the counters back and pushes each saved illness entry
 * into the matching live record held by PlayerStatsManager.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

public class PlayerStatsContainer : DataContainer
{
    [JsonProperty("total_patients_cured")]
    public int TotalPatientsCured;

    [JsonProperty("special_patients_cured")]
    public int SpecialPatientsCured;

    [JsonProperty("vip_patients_cured")]
    public int VipPatientsCured;

    [JsonProperty("illness_stats")]
    public List<IllnessStatsContainer> IllnessStats;

    /// <summary>
    /// The JSON deserializer uses this constructor and then fills the fields from their named
    /// properties.
    /// </summary>
    [JsonConstructor]
    public PlayerStatsContainer() { }

    public PlayerStatsContainer(PlayerStats stats)
    {
        if (stats == null)
        {
            Debug.LogError("ERROR CREATING STATS CONTAINER");
            return;
        }

        TotalPatientsCured = stats.TotalPatientsCured;
        SpecialPatientsCured = stats.SpecialPatientsCured;
        VipPatientsCured = stats.VipPatientsCured;
    }

    public void SaveIllnessStats(Dictionary<IllnessType, IllnessStats> statsDict)
    {
        if (statsDict == null)
        {
            return;
        }

        // The list is replaced on every call, so earlier entries are dropped. Null records and
        // records whose ShouldBeSaved returns false are skipped.
        IllnessStats = new List<IllnessStatsContainer>();

        foreach (IllnessType illnessType in statsDict.Keys)
        {
            IllnessStats stats = statsDict[illnessType];
            if (stats != null && stats.ShouldBeSaved())
            {
                IllnessStatsContainer container = new IllnessStatsContainer(stats);
                IllnessStats.Add(container);
            }           
        }
    }    

    public void InitStats(PlayerStats stats)
    {
        if (stats == null)
        {
            Debug.LogError("ERROR LOADING STATS CONTAINER");
            return;
        }

        stats.TotalPatientsCured = TotalPatientsCured;
        stats.SpecialPatientsCured = SpecialPatientsCured;
        stats.VipPatientsCured = VipPatientsCured;

        // PlayerStatsManager.Init must already have run, so that each saved illness has a live
        // record to receive its values.
        LoadIllnessStats();
    }

    private void LoadIllnessStats()
    {
        // IllnessStats stays null when nothing filled it: neither constructor sets it, and the
        // JSON may leave it out.
        if (IllnessStats != null)
        {
            for (int i = 0; i < IllnessStats.Count; ++i)
            {
                IllnessStatsContainer container = IllnessStats[i];
                IllnessStats stats = PlayerStatsManager.GetIllnessStats(container.GetIllness());
                container.InitStats(stats);
            }
        }
    }
}
