/*
 * Pairs a reward with a quality grade and offers a way to grant it with its particles or to empty
 * it.
 */
using UnityEngine;

public class RewardItemWithQuality {
    public RewardItem Rewards;
    public RewardItemQuality Quality;

    public RewardItemWithQuality(RewardItem rewards) {
        Rewards = rewards;
        // A null reward is replaced by an empty one, so the methods below have a RewardItem unless
        // the public field is set to null later.
        if (Rewards == null) {
            Rewards = new RewardItem(exp: 0, money: 0, premiumMoney: 0, reputation: 0, giftboxType: GiftBoxType.NONE, giftboxCount: 0, itemType:WarehouseItemType.NONE, itemCount: 0);   
        }
    }

    public void OpenPackage() {
        if (Rewards != null) {
            // Grants first, then spawns particles from the screen center, since no target
            // transform is passed.
            Rewards.GrantRewards();
            Rewards.CreateRewardParticles();
        }
    }

    /// <summary>
    /// Zeros the currencies and the warehouse item and resets Quality to Regular; the gift box type
    /// and count are left as they are.
    /// </summary>
    public void ClearRewards() {
        if (Rewards != null) {
            Rewards.ExpReward = 0;
            Rewards.MoneyReward = 0;
            Rewards.PremiumMoneyReward = 0;
            Rewards.ReputationReward = 0;
            Rewards.ItemRewardType = WarehouseItemType.NONE;
            Rewards.ItemCount = 0;
        }

        Quality = RewardItemQuality.Regular;
    }
}
