/// <summary>
/// Unlocks the leagues button only when the base level and tutorial checks pass, leagues aren't
/// locked, and the league ends within 14400 seconds. The unlock level comes from LeagueManager, or
/// 0 without one.
/// </summary>
public class LevelLockedLeaguesButton : LevelLockedUIElement
{
    private const float TimeBeforeLeagueEnd = 14400;

    public override int GetUnlockLevel()
    {
        if (LeagueManager.Instance != null)
            return LeagueManager.Instance.MinLeaguePlayerLevel;

        return 0;
    }

    public override bool IsUnlocked()
    {
        if (!base.IsUnlocked())
        {
            return false;
        }
        if (LeagueManager.Instance != null && LeagueManager.Instance.AreLeaguesLocked)
        {
            return false;
        }
        var timeRemaining = TimeManager.GetSecondsUntil(LeagueManager.Instance.LeagueEndTime);
        return timeRemaining <= TimeBeforeLeagueEnd;
    }
}
