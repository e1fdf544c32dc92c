/// <summary>
/// Pairs a rank range, StartRank to EndRank, with a reward container.
/// </summary>
public class CityEventRankingRewardData
{
    public int StartRank;
    public int EndRank;
    public SupportGiftContainer Rewards;

    public CityEventRankingRewardData()
    {
    }
}
