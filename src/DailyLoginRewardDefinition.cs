/*
 * Builds three tables of daily login rewards, one per streak level, and looks up a day's reward by
 * level and day index. Each table mixes money rewards, scaled from the player's level, with item,
 * gift box and other rewards. GetStreakReward rebuilds the tables before each lookup, while
 * GetRewardsCount builds them only when they are absent.
 */
using System.Collections.Generic;
using UnityEngine;

public class DailyLoginRewardDefinition
{
    /// <summary>
    /// The outer list is indexed by streak level and the inner list by day within the streak; each
    /// inner list holds 28 entries.
    /// </summary>
    private static List<List<RewardItem>> DefinedStreakLevels;
    public static RewardItem GetStreakReward(int streakLevel, int streakDayIndex)
    {
        // Because the tables are rebuilt here, money rewards reflect the player's level at the
        // time of the call.
        InitRewards();
          // Out-of-range levels are clamped into the defined tables, so level 5 reads the third
          // table and -1 reads the first.
          streakLevel = Mathf.Clamp(streakLevel, 0, DefinedStreakLevels.Count - 1);
        List<RewardItem> reward = DefinedStreakLevels[streakLevel];
        // Day indices wrap around the table: with 28 entries, day index 30 gives entry 2.
        int rewardIndex = streakDayIndex % reward.Count;
        return reward[rewardIndex];
    }

    /// <summary>
    /// Returns the length of the first table, which is 28. The other tables have the same length,
    /// so the count holds for any level.
    /// </summary>
    public static int GetRewardsCount()
    {
        // The tables are built only on first use; later calls keep the money amounts computed at
        // that time.
        if (DefinedStreakLevels == null)
        {
            InitRewards();
        }
        return DefinedStreakLevels[0].Count;
    }
    
    //Money rewards are the floats that are factoring the result
    static DailyLoginRewardDefinition()
    {
    }

    private static void InitRewards()
    {
        // Replaces any previously built tables, so repeated calls do not append duplicates.
        DefinedStreakLevels = new List<List<RewardItem>>();
        
        List<RewardItem> rewards = new List<RewardItem>();
        // Entries run in groups of two, two and three, and each group starts with a money reward.
        // In this first table the money factor rises by 0.1 per group, from 1.0 to 2.1.
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.0f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.Epic,1));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.1f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Misc_Blueprint,1));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.2f)));
        rewards.Add(new RewardItem(0,0,4));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.Basic,2));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.3f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Doctor_Stethoscope,1));

        rewards.Add(new RewardItem(0,CreateMoneyReward(1.4f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Booster_Infusion,2));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.5f)));
        rewards.Add(new RewardItem(0,0,6));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Misc_Blueprint,3));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.6f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Craft_Immunobooster,1));

        rewards.Add(new RewardItem(0,CreateMoneyReward(1.7f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Room_AlarmClock,1));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.8f)));
        rewards.Add(new RewardItem(0,0,8));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.Super,1));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.9f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Room_DiplomaDisplay,1));

        rewards.Add(new RewardItem(0,CreateMoneyReward(2.0f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Craft_Neurostimulant,1));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(2.1f)));
        rewards.Add(new RewardItem(0,0,10));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.Epic,1));
        
        // This is the level 0 table; GetRewardsCount reads its length.
        DefinedStreakLevels.Add(rewards);

        
        
        rewards = new List<RewardItem>();
        // The second table starts at a higher money factor and swaps some items, keeping the same
        // group layout and length.
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.1f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Booster_Antidepressants,4));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.2f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Misc_Blueprint,2));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.34f)));
        rewards.Add(new RewardItem(0,0,4));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.Basic,2));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.45f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Nurse_Plaster,1));

        rewards.Add(new RewardItem(0,CreateMoneyReward(1.55f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Booster_Infusion,3));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.65f)));
        rewards.Add(new RewardItem(0,0,6));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Misc_Blueprint,3));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.75f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Craft_Immunobooster,2));

        rewards.Add(new RewardItem(0,CreateMoneyReward(1.85f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Room_AlarmClock,1));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(2.0f)));
        rewards.Add(new RewardItem(0,0,8));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.Super,1));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(2.2f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Room_DiplomaDisplay,1));

        rewards.Add(new RewardItem(0,CreateMoneyReward(2.3f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Craft_Neurostimulant,1));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(2.45f)));
        rewards.Add(new RewardItem(0,0,10));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.Epic,1));
        
        DefinedStreakLevels.Add(rewards);
        
        
        
        rewards = new List<RewardItem>();
        // The third table follows the same layout with still larger money factors and its own item
        // mix.
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.2f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Booster_BloodBag,2));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.3f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Misc_Blueprint,2));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.45f)));
        rewards.Add(new RewardItem(0,0,4));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.Basic,2));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.55f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Handy_WD40,1));

        rewards.Add(new RewardItem(0,CreateMoneyReward(1.7f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Booster_Syringe,3));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.8f)));
        rewards.Add(new RewardItem(0,0,6));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Misc_Blueprint,3));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(1.9f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Craft_CaffeineExtract,1));

        rewards.Add(new RewardItem(0,CreateMoneyReward(2.0f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Room_AlarmClock,1));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(2.1f)));
        rewards.Add(new RewardItem(0,0,8));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.Super,1));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(2.25f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Room_DiplomaDisplay,1));

        rewards.Add(new RewardItem(0,CreateMoneyReward(2.40f)));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.NONE,0,WarehouseItemType.Craft_Omega3,1));
        
        rewards.Add(new RewardItem(0,CreateMoneyReward(2.55f)));
        rewards.Add(new RewardItem(0,0,10));
        rewards.Add(new RewardItem(0,0,0,0,GiftBoxType.Epic,1));
        
        DefinedStreakLevels.Add(rewards);
    }

    /// <summary>
    /// The base amount is (5 + level^1.3, truncated) * 20, scaled by factor, then rounded to whole
    /// hundreds. For level 10 and factor 1.0: 10^1.3 is about 19.95, truncated to 19, giving 480,
    /// and the remainder 80 rounds up to 500.
    /// </summary>
    private static int CreateMoneyReward(float factor)
    {
        // Reads the current player's level when the tables are built, so the amounts stay fixed
        // until they are rebuilt.
        int currentLevel = PlayerProfile.CurrentPlayer.Level;
        int result = (5 + (int)Mathf.Pow(currentLevel,1.3f)) * 20;
        result = (int)((float)result * factor);
        // Remainders above 50 round up, and exactly 50 rounds down, so 450 becomes 400. Level 10
        // with factor 1.5 gives 720, remainder 20, so 700.
        int rest = result % 100;
        result -= rest;
        if (rest > 50)
        {
            result += 100;
        }
        return result;
    }
}
