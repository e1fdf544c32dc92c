/*
 * Serializable form of a reward, mapping each field to a snake_case JSON key with Newtonsoft.Json.
 * It converts to and from RewardItem. The box and item types are nullable so they can be left out
 * of the JSON, and GetRewardItem turns a missing type into NONE.
 */
using Newtonsoft.Json;
using UnityEngine;

public class RewardItemContainer
{
	[JsonProperty("exp")]
    public int ExpReward;

	[JsonProperty("money")]
    public int MoneyReward;

	[JsonProperty("premium_money")]
    public int PremiumMoneyReward;

	[JsonProperty("reputation")]
    public int ReputationReward;

	/// <summary>
	/// Omitted from output when null; a JSON object without box_type leaves this null.
	/// </summary>
	[JsonProperty("box_type", NullValueHandling = NullValueHandling.Ignore)]
    public GiftBoxType? GiftBoxRewardType;

	[JsonProperty("box_count")]
    public int GiftBoxRewardCount;

	[JsonProperty("ware_item", NullValueHandling = NullValueHandling.Ignore)]
    public WarehouseItemType? ItemRewardType;

	[JsonProperty("ware_count")]
    public int ItemCount;

    
    [JsonConstructor]
    public RewardItemContainer() {
        
    }

    /// <summary>
    /// A null reward leaves every field at its default: zero counts and null types.
    /// </summary>
    public RewardItemContainer(RewardItem reward) {
        if (reward == null) { return; }

        this.ExpReward = reward.ExpReward;
        this.MoneyReward = reward.MoneyReward;
        this.PremiumMoneyReward = reward.PremiumMoneyReward;
        this.ReputationReward = reward.ReputationReward;

        // Copied from RewardItem's non-nullable enums, so after this constructor the types are
        // never null, though they may be NONE.
        this.GiftBoxRewardType = reward.GiftBoxRewardType;
        this.GiftBoxRewardCount = reward.GiftBoxRewardCount;
        this.ItemRewardType = reward.ItemRewardType;
        this.ItemCount = reward.ItemCount;
    }

    public RewardItem GetRewardItem() {
        // Types start as NONE and are only replaced when present, so a container with box_count 2
        // but no box_type yields a reward whose boxes GrantRewards skips.
        RewardItem rewardItem = new RewardItem(ExpReward, MoneyReward, PremiumMoneyReward, ReputationReward, GiftBoxType.NONE, GiftBoxRewardCount, WarehouseItemType.NONE, ItemCount);

        if(GiftBoxRewardType != null) {
            rewardItem.GiftBoxRewardType = GiftBoxRewardType.Value;
        }

        if(ItemRewardType != null) {
            rewardItem.ItemRewardType = ItemRewardType.Value;
        }

        return rewardItem;
    }
}
