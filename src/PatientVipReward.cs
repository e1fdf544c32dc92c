/*
 * Builds and evaluates a VIP patient's reward ladder. CreateProgressiveRewards splits a base
 * RewardItem into money, experience and reputation steps at rising score thresholds and adds a
 * separate gift box step. GetTotalRewards adds up every step whose threshold a final score
 * reaches.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;


public class PatientVipReward
{
    public List<PatientVipRewardItem> Rewards;

    public PatientVipReward(List<PatientVipRewardItem> rewards)
    {
        this.Rewards = rewards;
    }

    public RewardItem GetTotalRewards(float score)
    {
        RewardItem total = new RewardItem(0, 0, 0, 0, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0);

        for (int i = 0; i < Rewards.Count; i++)
        {
            // Thresholds are inclusive. A score of 0 reaches no step because the lowest threshold
            // is 0.01.
            if (Rewards[i].Score <= score)
            {
                total.AddRewards(Rewards[i].Reward);
            }
        }

        return total;
    }


    public static PatientVipReward CreateProgressiveRewards(RewardItem rewards, bool forceSuperBox)
    {
        List<RewardItem> largeRewards = new List<RewardItem>();
        // SplitRewardItem always returns two parts, so indexes 0 and 1 below exist.
        List<int> splitRewards = SplitRewardItem(rewards.MoneyReward);

        for (int i = 0; i < splitRewards.Count; i++)
        {
            largeRewards.Add(new RewardItem(0, splitRewards[i], 0, 0, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0));
        }

        List<RewardItem> experienceRewards = new List<RewardItem>();
        experienceRewards.Add(new RewardItem(rewards.ExpReward, 0, 0, 0, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0));

        List<RewardItem> reputationRewards = new List<RewardItem>();
        reputationRewards.Add(new RewardItem(0, 0, 0, rewards.ReputationReward, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0));

        // Step order is small money, experience, large money, reputation.
        List<RewardItem> all = new List<RewardItem>();
        all.Add(largeRewards[0]);
        all.AddRange(experienceRewards);
        all.Add(largeRewards[1]);
        all.AddRange(reputationRewards);

        float min = 0.01f;
        // Four steps are spread over 0.01..1: one = 0.99 / 4 = 0.2475, giving thresholds 0.01,
        // 0.2575, 0.505 and 0.7525.
        float one = (1.0f - min) / all.Count;

        List<PatientVipRewardItem> rewardsResult = new List<PatientVipRewardItem>();
        for (int i = 0; i < all.Count; i++)
        {
            float currentScore = min + (one) * i;
            rewardsResult.Add(new PatientVipRewardItem(all[i], currentScore));
        }

        // The gift box sits apart at 0.95, above the last spread threshold.
        rewardsResult.Add(new PatientVipRewardItem(CreateGiftBox(rewards, forceSuperBox), 0.95f));

        return new PatientVipReward(rewardsResult);
    }

    private static RewardItem CreateGiftBox(RewardItem rewards, bool forceSuperBox)
    {
        GiftBoxType boxType = rewards.GiftBoxRewardType;

        // Tutorial VIPs always get a super box, with the original box count kept.
        if (forceSuperBox)
        {
            boxType = GiftBoxType.Super;
        }

        return new RewardItem(0, 0, 0, 0, boxType, rewards.GiftBoxRewardCount, WarehouseItemType.NONE, 0);
    }


    private static List<int> SplitRewardItem(int totalAmount)
    {
        List<int> splitList = new List<int>();
        // Integer division puts the remainder on the larger part: 10 splits into 3 and 7.
        int smallSplit = totalAmount / 3;
        int bigSplit = totalAmount - smallSplit;

        splitList.Add(smallSplit);
        splitList.Add(bigSplit);

        return splitList;
    }

    public override string ToString()
    {
        StringBuilder str = new StringBuilder();

        for (int i = 0; i < Rewards.Count; i++)
        {
            // Scores print with up to two decimals, and each step is followed by " | ".
            str.Append(string.Format("{0:#.##} {1} | ", Rewards[i].Score, Rewards[i].Reward.ToString()));
        }

        return str.ToString();
    }

}

public class PatientVipRewardItem
{
    public RewardItem Reward;
    public float Score;

    public PatientVipRewardItem(RewardItem reward, float score)
    {
        this.Reward = reward;
        this.Score = score;
    }
}
