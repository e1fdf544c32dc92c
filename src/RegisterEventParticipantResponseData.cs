/*
 * Server answer to event registration: whether already registered, plus the event leaderboard.
 */
using Newtonsoft.Json;

public class RegisterEventParticipantResponseData
{
    [JsonProperty("is_already_registered")]
    public bool IsAlreadyRegistered;

    [JsonProperty("leaderboard")]
    public GetLeaderboardResponseData Leaderboard;
}
