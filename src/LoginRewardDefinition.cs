/*
 * Builds the 21-day quest combo reward list and then turns some of its entries from fixed numbers
 * into amounts based on the player's level. Init must run first: it fills the shared static list
 * in day order and then runs the experience pass, then the money pass. Each pass reads the stored
 * value as a percentage of a level-based reward. The reward is computed again for each entry, with
 * a new random addition every time.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoginRewardDefinition
{

    /// <summary>
    /// Null until Init runs, so calling either SetReal method before Init throws a
    /// NullReferenceException on Count.
    /// </summary>
    public static List<RewardItem> comboQuestRewards;

    /// <summary>
    /// Init adds these days in order, so list index i holds day i+1 (index 0 is day 1, index 20 is
    /// day 21).
    /// </summary>
    public static readonly RewardItem questComboRewardDay01 = new RewardItem(
        0,  
        0, 
        0, 
        0, 
        GiftBoxType.Basic, 
        1, 
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay02 = new RewardItem(
        0,
        0,
        0, 
        0, 
        GiftBoxType.Basic, 
        2, 
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay03 = new RewardItem(
        150,
        0,
        0, 
        0, 
        GiftBoxType.NONE, 
        0, 
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay04 = new RewardItem(
        0,
        0,
        0, 
        0, 
        GiftBoxType.Basic, 
        1,
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay05 = new RewardItem(
        0,
        120,
        0, 
        0, 
        GiftBoxType.NONE, 
        0,
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay06 = new RewardItem(
        0,
        0,
        0, 
        0, 
        GiftBoxType.Basic, 
        2,
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay07 = new RewardItem(
        0, 
        0, 
        0, 
        0, 
        GiftBoxType.NONE, 
        0, 
        WarehouseItemType.Misc_Blueprint, 
        1);

    public static readonly RewardItem questComboRewardDay08 = new RewardItem(
        0,
        0, 
        0, 
        12, 
        GiftBoxType.NONE, 
        0,
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay09 = new RewardItem(
        0,
        0,
        0,
        0, 
        GiftBoxType.Basic, 
        2, 
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay10 = new RewardItem(
        0, 
        0,
        3, 
        0,
        GiftBoxType.NONE, 
        0, 
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay11 = new RewardItem(
        0,
        0,
        0,
        0,
        GiftBoxType.Basic,
        1, 
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay12 = new RewardItem(
        200,
        0,
        0, 
        0, 
        GiftBoxType.NONE,
        0, 
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay13 = new RewardItem(
        0,
        0,
        0,
        0,
        GiftBoxType.Basic,
        2, 
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay14 = new RewardItem(
        0,
        150,
        0, 
        0, 
        GiftBoxType.NONE, 
        0,
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay15 = new RewardItem(
        0, 
        0, 
        0, 
        0,
        GiftBoxType.Basic,
        2, 
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay16 = new RewardItem(
        0,
        0,
        0, 
        0, 
        GiftBoxType.NONE, 
        0,
        WarehouseItemType.Misc_Blueprint, 
        2);

    public static readonly RewardItem questComboRewardDay17 = new RewardItem(
        0,
        0,
        0,
        0, 
        GiftBoxType.NONE, 
        0, 
        WarehouseItemType.Room_AntibacterialSoap, 
        1);

    public static readonly RewardItem questComboRewardDay18 = new RewardItem(
        0, 
        0, 
        0, 
        0, 
        GiftBoxType.Basic,
        2, 
        WarehouseItemType.NONE,
        0);

    public static readonly RewardItem questComboRewardDay19 = new RewardItem(
        0,
        0,
        3,
        0,
        GiftBoxType.NONE, 
        0, 
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay20 = new RewardItem(
        0,
        0,
        0,
        25,
        GiftBoxType.NONE,
        0,
        WarehouseItemType.NONE, 
        0);

    public static readonly RewardItem questComboRewardDay21 = new RewardItem(
        0, 
        0, 
        0, 
        0,
        GiftBoxType.Super,
        1, 
        WarehouseItemType.NONE,
        0);

    public static void Init(int playerLevel)
    {

        // A new list on every call, so calling Init again never leaves duplicate days in the list.
        comboQuestRewards = new List<RewardItem>();

        comboQuestRewards.Add(questComboRewardDay01);
        comboQuestRewards.Add(questComboRewardDay02);
        comboQuestRewards.Add(questComboRewardDay03);
        comboQuestRewards.Add(questComboRewardDay04);
        comboQuestRewards.Add(questComboRewardDay05);
        comboQuestRewards.Add(questComboRewardDay06);
        comboQuestRewards.Add(questComboRewardDay07);
        comboQuestRewards.Add(questComboRewardDay08);
        comboQuestRewards.Add(questComboRewardDay09);
        comboQuestRewards.Add(questComboRewardDay10);
        comboQuestRewards.Add(questComboRewardDay11);
        comboQuestRewards.Add(questComboRewardDay12);
        comboQuestRewards.Add(questComboRewardDay13);
        comboQuestRewards.Add(questComboRewardDay14);
        comboQuestRewards.Add(questComboRewardDay15);
        comboQuestRewards.Add(questComboRewardDay16);
        comboQuestRewards.Add(questComboRewardDay17);
        comboQuestRewards.Add(questComboRewardDay18);
        comboQuestRewards.Add(questComboRewardDay19);
        comboQuestRewards.Add(questComboRewardDay20);
        comboQuestRewards.Add(questComboRewardDay21);

        // Runs after all 21 days are added, so both passes see the full list.
        SetRealExperienceRewards(playerLevel);
        SetRealMoneyRewards(playerLevel);
    }

    public static void SetRealExperienceRewards(int playerLevel)
    {
        for (int i = 0; i < comboQuestRewards.Count; i++)
        {
            // Zero or negative values are left as they are; only positive values are scaled.
            if (comboQuestRewards[i].ExpReward > 0)
            {
                // A stored 150 becomes 1.5, so the entry gets 150% of a freshly computed level
                // reward.
                float percent = (((float)comboQuestRewards[i].ExpReward) / 100f);
                float realReward = percent * CalculateExpReward(playerLevel);
                // The cast truncates toward zero, for example 1.5 × 455 = 682.5 becomes 682.
                comboQuestRewards[i].ExpReward = (int)realReward;
            }
        }

    }

    public static void SetRealMoneyRewards(int playerLevel)
    {
        for (int i = 0; i < comboQuestRewards.Count; i++)
        {
            if (comboQuestRewards[i].MoneyReward > 0)
            {
                float percent = (((float)comboQuestRewards[i].MoneyReward) / 100f);
                // CalculateMoneyReward is called once per matching entry, so two entries with the
                // same percentage can still differ by their random part.
                float realReward = percent * CalculateMoneyReward(playerLevel);
                comboQuestRewards[i].MoneyReward = (int)realReward;
            }
        }

    }

    private static int CalculateExpReward(int playerLevel)
    {
        // The experience span of the current level is the threshold for playerLevel minus the
        // threshold for playerLevel-1.
        long levelAmount = PlayerProfile.GetExpRequiredForNextLevel(playerLevel - 1);
        long playerNextLevelAmount = PlayerProfile.GetExpRequiredForNextLevel(playerLevel);
        long levelExpDiff = (playerNextLevelAmount - levelAmount);

        float maxPercent = 0.04f; // %4
        float minPercent = 0.02f; // %2

        // Levels up to 12 get the full 4%. From level 20 on the share is 2%, and it falls linearly
        // in between.
        int maxPercentMaxLevel = 12;
        int minPercentMaxLevel = 20;

        // Calculate the level percentage between 12 and 20
        float levelPercent = 0f;
        if (playerLevel > maxPercentMaxLevel)
        {
            // The float casts avoid integer division. Level 16 gives (16-12)/(20-12) = 0.5, which
            // Lerp maps to 3%.
            levelPercent = ((playerLevel - (float)maxPercentMaxLevel) / (minPercentMaxLevel - (float)maxPercentMaxLevel));
        }

        // Lerp between maxPercent and minPercent based on level percentage
        float percent = Mathf.Lerp(maxPercent, minPercent, levelPercent);

        // For a span of 10000 at level 16 this is 10000 × 0.03 = 300. The cast truncates any
        // fraction.
        int baseReward = (int)(levelExpDiff * percent);

        // random addition between 100 and 290
        int randomAddition = Random.Range(10, 30) * 10;
        baseReward += randomAddition;
        // Rounds down to a multiple of 10. The random part is already a multiple of 10, so only
        // the base's last digit is trimmed. For example, 305 + 150 = 455 returns 450.
        return baseReward - (baseReward % 10);
    }

    private static int CalculateMoneyReward(int playerLevel)
    {
        // Min reward is 1000, max reward depends on level
        int minReward = 1000;

        // Random part is between 50 and 140
        int randomAddition = Random.Range(5, 15) * 10;

        int maxPercentMaxLevel = 12;
        int minPercentMaxLevel = 17;
        // The scaling band is 5 levels wide (12 to 17), charged at 600 per level.
        int diffLevel = minPercentMaxLevel - maxPercentMaxLevel;
        int playerLevelSubtract = playerLevel - maxPercentMaxLevel;
        // Levels below 12 count as 0 extra levels, so they get only 1000 plus the random part.
        if (playerLevelSubtract < 0) { playerLevelSubtract = 0; }

        int totalPriceMultiplier;
        // Level 15 gives 3 × 600 = 1800, for a total of 2800 plus 50 to 140.
        if (playerLevel < minPercentMaxLevel)
        {
            // Calculate max reward based on level (scaling between 12 and 17)       
            totalPriceMultiplier = playerLevelSubtract * 600;
        }
        else
        {
            // From level 17 the first 5 levels are charged at 600 and each further level at 1000.
            // Level 17 gives 3000 and level 20 gives 3000 + 3 × 1000 = 6000. The step from 16
            // (2400) to 17 (3000) keeps the 600 slope.
            totalPriceMultiplier = diffLevel * 600 + (playerLevelSubtract - diffLevel) * 1000;
        }

        // Total reward combines random part and scaled max part
        int totalReward = minReward + totalPriceMultiplier + randomAddition;

        // All three parts are multiples of 10, so the total needs no rounding.
        return totalReward;
    }

}
