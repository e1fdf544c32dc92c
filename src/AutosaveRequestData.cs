/*
 * Carries the hospital, its lifetime statistics, the player and a beauty score in one request; the
 * JsonProperty attributes fix the snake_case keys Newtonsoft.Json writes, so renaming a field
 * keeps the JSON unchanged.
 */
using Newtonsoft.Json;

public class AutosaveRequestData : ServerRequestData
{
    [JsonProperty("hospital")]
    public HospitalContainer Hospital;

    [JsonProperty("lifetime_stats")]
    public HospitalAnalyticsContainer HospitalLifetimeStats;

    [JsonProperty("player")]
    public PlayerContainer Player;

    [JsonProperty("beauty")]
    public int Beauty;

    public AutosaveRequestData(HospitalContainer hospital, HospitalAnalyticsContainer lifetimeStats, PlayerContainer player, int beauty)
    {
        Hospital = hospital;
        HospitalLifetimeStats = lifetimeStats;
        Player = player;
        Beauty = beauty;
    }
}
