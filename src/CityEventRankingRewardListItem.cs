/*
 * One row of the event's rank rewards: the ranks it covers (a single rank, a range, or "N+" for
 * the last row) and the gift those ranks receive, drawn by SupportGiftUIItem.
 */
using TMPro;

public class CityEventRankingRewardListItem : SupportGiftUIItem
{
    public TextMeshProUGUI RankText;

    public void Refresh(CityEventRankingRewardData data)
    {
        if (data == null)
        {
            return;
        }
        if (RankText != null)
        {
            RankText.text = GetRankRangeText(data.StartRank, data.EndRank);
        }
        if (data.Rewards != null)
        {
            RefreshRewardsDisplay(data.Rewards);
        }
    }

    /// <summary>
    /// An end rank below the start rank means the range is open upwards.
    /// </summary>
    public static string GetRankRangeText(int startRank, int endRank)
    {
        if (endRank < startRank)
        {
            return startRank + "+";
        }
        if (endRank == startRank)
        {
            return startRank.ToString();
        }
        return startRank + " - " + endRank;
    }
}
