/*
 * Holds one reward bundle and turns it into player state, display text and claim particles. The
 * four currency amounts are stored as SafeInt behind int properties, and an optional gift box type
 * and count and warehouse item type and count sit alongside them. GrantRewards applies only
 * positive amounts, and boxes or items only when the type is not NONE and the count is positive.
 * The string, dictionary and particle helpers follow the same skip rules.
 */
using System.Collections.Generic;
using System.Text;
using DoozyUI;
using UnityEngine;
using Newtonsoft.Json;

public class RewardItem
{
    SafeInt expReward;
    SafeInt moneyReward;
    SafeInt premiumMoneyReward;
    SafeInt reputationReward;

    /// <summary>
    /// Each setter wraps the value in a new SafeInt, so compound updates such as += read through
    /// the getter and store a fresh instance.
    /// </summary>
    public int ExpReward
    {
        get { return expReward.GetValue(); }
        set { expReward = new SafeInt(value); }
    }

    public int MoneyReward
    {
        get { return moneyReward.GetValue(); }
        set { moneyReward = new SafeInt(value); }
    }

    public int PremiumMoneyReward
    {
        get { return premiumMoneyReward.GetValue(); }
        set { premiumMoneyReward = new SafeInt(value); }
    }

    public int ReputationReward
    {
        get { return reputationReward.GetValue(); }
        set { reputationReward = new SafeInt(value); }
    }

    public GiftBoxType GiftBoxRewardType;
    public int GiftBoxRewardCount;
    public WarehouseItemType ItemRewardType;
    public int ItemCount;

    /// <summary>
    /// All parameters default to zero or NONE, so new RewardItem() is an empty reward that grants
    /// nothing.
    /// </summary>
    public RewardItem(int exp = 0, int money = 0, int premiumMoney = 0, int reputation = 0, 
        GiftBoxType giftboxType = GiftBoxType.NONE, int giftboxCount = 0, 
        WarehouseItemType itemType = WarehouseItemType.NONE, int itemCount = 0)
    {
        this.ExpReward = exp;
        this.MoneyReward = money;
        this.PremiumMoneyReward = premiumMoney;
        this.ReputationReward = reputation;

        this.GiftBoxRewardType = giftboxType;
        this.GiftBoxRewardCount = giftboxCount;
        this.ItemRewardType = itemType;
        this.ItemCount = itemCount;
    }

    /// <summary>
    /// Zero or negative amounts are skipped rather than passed to the player profile.
    /// </summary>
    public void GrantRewards() 
    {
        if (ExpReward > 0)
        {
            PlayerProfile.CurrentPlayer.ReceiveExp(ExpReward);
        }
        if (MoneyReward > 0)
        {
            PlayerProfile.CurrentPlayer.ReceiveMoney(MoneyReward);
        }
        if (PremiumMoneyReward > 0)
        {
            PlayerProfile.CurrentPlayer.ReceivePremiumMoney(PremiumMoneyReward);
        }
        if (ReputationReward > 0)
        {
            PlayerProfile.CurrentPlayer.ReceiveReputation(ReputationReward);
        }
        if (GiftBoxRewardCount > 0 && GiftBoxRewardType != GiftBoxType.NONE)
        {
            // Gift boxes are added one at a time, so a count of 3 makes three AddGiftBox calls.
            for(int i = 0; i < GiftBoxRewardCount; i++)
            {
                GiftManager.Instance.AddGiftBox(GiftBoxRewardType);
            }
        }
        if(ItemCount > 0  && ItemRewardType != WarehouseItemType.NONE)
        {
            Warehouse.PlayerWarehouse.AddItem(ItemRewardType, ItemCount);
        }
    }

    /// <summary>
    /// Currency amounts are summed, while the gift box and item fields take the other reward's
    /// values. For example, merging 50 coins with 30 coins gives 80, but a 2-box reward merged with
    /// a 0-box reward ends with 0 boxes. A null argument leaves this reward unchanged.
    /// </summary>
    public void AddRewards(RewardItem other)
    {
        if (other == null) { return; }

        this.ExpReward += other.ExpReward;
        this.MoneyReward += other.MoneyReward;
        this.PremiumMoneyReward += other.PremiumMoneyReward;
        this.ReputationReward += other.ReputationReward;

        this.GiftBoxRewardType = other.GiftBoxRewardType;
        this.GiftBoxRewardCount = other.GiftBoxRewardCount;
        this.ItemRewardType = other.ItemRewardType;
        this.ItemCount = other.ItemCount;
    }

    /// <summary>
    /// Gets a dictionary with all the reward amounts is values and their name as key
    /// </summary>
    public Dictionary<string, string> ToStringDict()
    {
        // Only positive amounts get a key. Gift boxes and items use keys built from their type
        // name, such as "GiftBox_" plus the GiftBoxType name, with the count as the value.
        Dictionary<string, string> resultDict = new Dictionary<string, string>();

        if (MoneyReward > 0)
        {
            resultDict["Coins"] = MoneyReward.ToString();
        }
        if (ExpReward > 0)
        {
            resultDict["Exp"] = ExpReward.ToString();
        }
        if (PremiumMoneyReward > 0)
        {
            resultDict["Gems"] = PremiumMoneyReward.ToString();
        }
        if (ReputationReward > 0)
        {
            resultDict["Reputation"] = ReputationReward.ToString();
        }
        if (GiftBoxRewardCount > 0 && GiftBoxRewardType != GiftBoxType.NONE)
        {
            string giftBoxType = "GiftBox_" + GiftBoxRewardType.ToString();
            resultDict[giftBoxType] = GiftBoxRewardCount.ToString();
        }
        if (ItemCount > 0 && ItemRewardType != WarehouseItemType.NONE)
        {
            string itemType = "WHItem_" + ItemRewardType;
            resultDict[itemType] = ItemCount.ToString();
        }

        return resultDict;
    }

    /// <summary>
    /// Gets a rich-text string with all the reward items and amounts
    /// Uses sprite references for the icons - if there is a custom icon that is not in the default TMP atlas, it will fail.
    /// </summary>
    /// <param name="separator">The separator to use between items. Default is "  " two spaces</param>
    /// <returns>String in rich-text format (compatible with TMP) showing all the rewards icons and counts</returns>
    public string GetRichRewardsString(string separator)
    {
        // Null is treated the same as an empty separator.
        if (separator == null || separator.Length == 0)
        {
            separator = "  ";
        }

        string expString = string.Empty;
        if (ExpReward > 0)
        {
            expString = ExpReward.ToString() + UIUtil.GetInlineIcon(UIUtil.IconType.Star);
        }

        string moneyString = string.Empty;
        if (MoneyReward > 0)
        {
            moneyString = MoneyReward.ToString() + UIUtil.GetInlineIcon(UIUtil.IconType.Coin);
        }

        string premiumMoneyString = string.Empty;
        if (PremiumMoneyReward > 0)
        {
            premiumMoneyString = PremiumMoneyReward.ToString() + UIUtil.GetInlineIcon(UIUtil.IconType.Diamond);
        }

        string reputationString = string.Empty;
        if (ReputationReward > 0)
        {
            reputationString = ReputationReward.ToString() + UIUtil.GetInlineIcon(UIUtil.IconType.Heart);
        }

        // All four slots are joined, including empty ones, so separators remain around missing
        // rewards. For example, only 50 coins with "  " gives two spaces, "50" plus the coin icon,
        // then four spaces. Gift boxes and items are not included.
        return string.Join(separator, new string[] { expString, moneyString, premiumMoneyString, reputationString });
    }
    
    /// <summary>
    /// Instantiates all the rewards VFX - if there is one per item.
    /// </summary>
    /// <param name="targetTransform">The end position/target for all the reward VFX</param>
    public void CreateRewardParticles(Transform targetTransform = null) 
    {
        // With a target transform, its position is projected to screen space through the UI
        // camera; without one, the screen center is used. Each particle call below gets this same
        // point.
        Vector3 screenCenter = targetTransform != null ? CameraManager.Instance.UICamera.WorldToScreenPoint(targetTransform.position) : CameraManager.Instance.GetScreenCenter();

        // One particle call is made per positive currency; gift boxes and warehouse items get no
        // particles.
        if(MoneyReward > 0)
        {
            VFXManager.Instance.CreateClaimParticles(screenCenter, ClaimVFXType.Coin, MoneyReward, false);
        }
        if(ExpReward > 0)
        {
            VFXManager.Instance.CreateClaimParticles(screenCenter, ClaimVFXType.Star, ExpReward, false);
        }
        if(PremiumMoneyReward > 0)
        {
            VFXManager.Instance.CreateClaimParticles(screenCenter, ClaimVFXType.Diamond, PremiumMoneyReward, false);
        }
        if(ReputationReward > 0)
        {
            VFXManager.Instance.CreateClaimParticles(screenCenter, ClaimVFXType.Heart, ReputationReward, false);
        }
    }

	/// <summary>
	/// Builds space-separated tokens with a trailing space, such as "100$ 20XP ". An empty reward
	/// returns an empty string.
	/// </summary>
	public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        if (MoneyReward > 0)
        {
            sb.Append(MoneyReward);
            sb.Append("$ ");
        }
        if (ExpReward > 0)
        {
            sb.Append(ExpReward);
            sb.Append("XP ");
        }
        if (PremiumMoneyReward > 0)
        {
            sb.Append(PremiumMoneyReward);
            sb.Append("\\/ ");
        }
        if (ReputationReward > 0)
        {
            sb.Append(ReputationReward);
            sb.Append("REP ");
        }
        if (GiftBoxRewardCount > 0 && GiftBoxRewardType != GiftBoxType.NONE)
        {
            sb.Append(GiftBoxRewardCount);
            sb.Append("box");
            sb.Append(GiftBoxRewardType.ToString());
            sb.Append(" ");
        }
        if (ItemCount > 0 && ItemRewardType != WarehouseItemType.NONE)
        {
            sb.Append(ItemCount.ToString());
            sb.Append(ItemRewardType.ToString());
            sb.Append(" ");
        }
        return sb.ToString();
    }
}
