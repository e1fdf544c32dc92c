/// <summary>
/// Pairs a reputation threshold with the beauty value expected at it, as one weekly leaderboard
/// target.
/// </summary>
public class ExpectedBeautyWeek
{
    public long ReputationNeeded;
    public int ExpectedBeauty;

    public ExpectedBeautyWeek(long reputationNeeded, int expectedBeauty)
    {
        ReputationNeeded = reputationNeeded;
        ExpectedBeauty = expectedBeauty;
    }
}
