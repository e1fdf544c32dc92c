/*
 * Rolls the contents of a gift box. Each box type maps to a list of reward entries, and a single
 * random roll is checked against the running total of their chances to pick one entry. Each entry
 * holds a callback that writes amounts or an item type into the package's Rewards, and a quality
 * that is stamped onto the package afterwards. The Basic and Super lists are copied on each
 * request, so optional gear and craftable-booster entries can be appended without changing the
 * static lists. Money, cure and craftable rewards depend on the current player's level and on the
 * recipes the research manager has discovered.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using Random = UnityEngine.Random;

public class GiftRewardDefinition
{
    #region Reward Gen

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so this gives 1 or 2 premium
    /// currency.
    /// </summary>
    private static RandomGiftReward BasicDiamondReward = new RandomGiftReward(0.1f,
        new Action<RewardItemWithQuality>(target => { target.Rewards.PremiumMoneyReward = Random.Range(1, 3); }),
        "REWARD_DIAMONDS_NAME");

    private static RandomGiftReward BasicBlueprintReward = new RandomGiftReward(0.15f,
        new Action<RewardItemWithQuality>(target =>
        {
            target.Rewards.ItemRewardType = WarehouseItemType.Misc_Blueprint;
            target.Rewards.ItemCount = 1;
        }), "UI_ROOMUPGRADE_BLUEPRINTS_TEXT");

    /// <summary>
    /// Both the cure type and the cure count depend on the player's level, so the same box gives
    /// larger or higher-tier cures later in the game.
    /// </summary>
    private static RandomGiftReward BasicCureReward = new RandomGiftReward(0.23f,
        new Action<RewardItemWithQuality>(target =>
        {
            var itemType = GetRandomMedicalCureItemType();
            int itemCount = GetRandomMedicalCureItemCount(itemType);

            target.Rewards.ItemRewardType = itemType;
            target.Rewards.ItemCount = itemCount;
        }), "GIFT_DEF_CURES_NAME");

    private static RandomGiftReward BasicMoneyReward = new RandomGiftReward(0.44f,
        new Action<RewardItemWithQuality>((target) =>
        {
            var level = PlayerProfile.CurrentPlayer.Level;
            // Worked example at level 10: 10^1.3 is about 19.95, and the cast truncates it to 19,
            // so the base is 24. The int multiplier is 18 to 23, which gives 432 to 552.
            int rewardMoney = (5 + (int) Mathf.Pow(level, 1.3f)) * UnityEngine.Random.Range(18, 24);
            // Rounds down to a multiple of five, so 432 becomes 430.
            rewardMoney -= (rewardMoney % 5);

            target.Rewards.MoneyReward = rewardMoney;
        }), "REWARD_COINS_NAME");

    /// <summary>
    /// The gear and craftable entries carry Rare quality, which the display card turns into the
    /// rare background.
    /// </summary>
    private static RandomGiftReward BasicCommonGearReward = new RandomGiftReward(0.05f,
        new Action<RewardItemWithQuality>((target) =>
        {
            target.Rewards.ItemRewardType = WarehouseItemDefinition.GetRandomGearReward(GearRarity.Common);
            target.Rewards.ItemCount = 1;
        }), "GIFT_DEF_COMMON_GEAR_NAME", RewardItemQuality.Rare);

    private static RandomGiftReward BasicUncommonGearReward = new RandomGiftReward(0.01f,
        new Action<RewardItemWithQuality>((target) =>
        {
            target.Rewards.ItemRewardType = WarehouseItemDefinition.GetRandomGearReward(GearRarity.Uncommon);
            target.Rewards.ItemCount = 1;
        }), "GIFT_DEF_RARE_GEAR_NAME", RewardItemQuality.Rare);


    /// <summary>
    /// When no recipe is discovered the action returns without writing anything, but
    /// GenerateRewardsFromList still stamps this entry's Rare quality onto the package.
    /// </summary>
    private static RandomGiftReward BasicCraftableCureReward = new RandomGiftReward(0.02f,
        new Action<RewardItemWithQuality>((target) =>
        {
            if (GetRandomCraftableItemReward() == WarehouseItemType.NONE)
                return;

            target.Rewards.ItemRewardType = GetRandomCraftableItemReward();
            target.Rewards.ItemCount = 1;
        }), "UI_GLOBAL_TIMED_BOOSTERS_TITLE", RewardItemQuality.Rare);

    /// <summary>
    /// Super box diamonds range from 5 to 7, because the upper bound is excluded.
    /// </summary>
    private static RandomGiftReward SuperDiamondReward = new RandomGiftReward(0.25f,
        new Action<RewardItemWithQuality>(target => { target.Rewards.PremiumMoneyReward = Random.Range(5, 8); }),
        "REWARD_DIAMONDS_NAME");

    /// <summary>
    /// Gives 3 to 5 blueprints, again with the upper bound excluded.
    /// </summary>
    private static RandomGiftReward SuperBlueprintReward = new RandomGiftReward(0.27f,
        new Action<RewardItemWithQuality>(target =>
        {
            var randAmount = Random.Range(3, 6);

            target.Rewards.ItemRewardType = WarehouseItemType.Misc_Blueprint;
            target.Rewards.ItemCount = randAmount;
        }), "UI_ROOMUPGRADE_BLUEPRINTS_TEXT");

    private static RandomGiftReward SuperCraftableCureReward = new RandomGiftReward(0.1f,
        new Action<RewardItemWithQuality>((target) =>
        {
            if (GetRandomCraftableItemReward() == WarehouseItemType.NONE)
                return;

            target.Rewards.ItemRewardType = GetRandomCraftableItemReward();
            target.Rewards.ItemCount = 1;
        }), "UI_GLOBAL_TIMED_BOOSTERS_TITLE", RewardItemQuality.Rare);

    private static RandomGiftReward SuperUncommonGearReward = new RandomGiftReward(0.33f,
        new Action<RewardItemWithQuality>((target) =>
        {
            target.Rewards.ItemRewardType = WarehouseItemDefinition.GetRandomGearReward(GearRarity.Uncommon);
            target.Rewards.ItemCount = 1;
        }), "GIFT_DEF_RARE_GEAR_NAME", RewardItemQuality.Rare);

    private static RandomGiftReward SuperRareGearReward = new RandomGiftReward(0.05f,
        new Action<RewardItemWithQuality>((target) =>
        {
            target.Rewards.ItemRewardType = WarehouseItemDefinition.GetRandomGearReward(GearRarity.Rare);
            target.Rewards.ItemCount = 1;
        }), "GIFT_DEF_RARE_GEAR_NAME", RewardItemQuality.Rare);

    /// <summary>
    /// A chance of 1.0 makes the running total reach the top of the roll, so the single Epic entry
    /// always wins.
    /// </summary>
    private static RandomGiftReward EpicRareGearReward = new RandomGiftReward(1.0f,
        new Action<RewardItemWithQuality>((target) =>
        {
            target.Rewards.ItemRewardType = WarehouseItemDefinition.GetRandomGearReward(GearRarity.Rare);
            target.Rewards.ItemCount = 1;
        }), "GIFT_DEF_RARE_GEAR_NAME", RewardItemQuality.Rare);


    /// <summary>
    /// These chances sum to 0.92, and their order matters because picks compare against a running
    /// total. Money must stay the last element, because the fallback in GenerateRewardsFromList
    /// takes the final entry of this list.
    /// </summary>
    private static List<RandomGiftReward> basicGiftBoxRewards = new List<RandomGiftReward>
    {
        BasicDiamondReward,
        BasicBlueprintReward,
        BasicCureReward,
        BasicMoneyReward,
    };

    /// <summary>
    /// These four sum to 0.90, and the optional craftable entry at 0.1 brings the total to 1.0.
    /// </summary>
    private static List<RandomGiftReward> superGiftBoxRewards = new List<RandomGiftReward>
    {
        SuperDiamondReward,
        SuperBlueprintReward,
        SuperRareGearReward,
        SuperUncommonGearReward,
    };

    private static List<RandomGiftReward> epicGiftBoxRewards = new List<RandomGiftReward>
    {
        //{100% Rare Box
        EpicRareGearReward,
    };
    #endregion


    //returns the type of item that can be healed or functionally healed
    //generally a cure, but gloves and other items apply as well
    private static WarehouseItemType GetRandomMedicalCureItemType()
    {
        // Gathers each producible item whose production level is at or below the player's level,
        // then picks one of them with Choose.
        var healItemList = new List<WarehouseItemType>();

        for (int i = 0; i < WarehouseItemDefinition.ProducableItems.Count; i++)
        {
            var currentItem = WarehouseItemDefinition.ProducableItems[i];
            int prodLevel = WarehouseItemDefinition.GetItemProductionLevel(currentItem);
            if (prodLevel <= PlayerProfile.CurrentPlayer.Level)
            {
                healItemList.Add(WarehouseItemDefinition.ProducableItems[i]);
            }
        }

        return (WarehouseItemType) healItemList.Choose();
    }

    //Gets number for healing items, 
    /*formula idea gist is to give a higher number for low tier items,
     * growing with the player's level up to level 15
     */

    // Note - If we ever find ways for the player to make significant amounts of cures, we will
    // want to revise these numbers lower to discourage autobuying.
    private static int GetRandomMedicalCureItemCount(WarehouseItemType rewardType)
    {
        int rewardItemProdLevel = WarehouseItemDefinition.GetItemProductionLevel(rewardType);
        // The player level is capped at 15, so cure counts stop growing after that level.
        int playerLevel = Mathf.Min(PlayerProfile.CurrentPlayer.Level, 15);


        int rewardCountOverLevel = playerLevel - rewardItemProdLevel;
        int rewardCount;

        // Integer division runs before FloorToInt, so it truncates. Example for a level 15 player
        // and an item of level 8: 1 + 9/4 = 3. An item of level 2 at player level 10 takes the
        // other branch and gives 1 + 9/3 = 4.
        if (rewardItemProdLevel >= 6)
        {
            //Players will need higher tier items, so we start off at a lower amount, and scale it down faster
            rewardCount = 1 + (int) Mathf.FloorToInt((rewardCountOverLevel + 2) / 4);
        }
        else
        {
            rewardCount = 1 + (int) Mathf.FloorToInt((rewardCountOverLevel + 1) / 3);
        }

        return rewardCount;
    }

    private static WarehouseItemType GetRandomCraftableItemReward()
    {
        // Returns NONE instead of picking from an empty or null recipe set, and callers test for
        // NONE.
        if (!CanAddCraftableBooster())
        {
            return WarehouseItemType.NONE;
        }

        // Adds one entry per discovered recipe, so two recipes with the same result make that item
        // twice as likely.
        var recipeList = new List<WarehouseItemType>();
        foreach (var recipe in ResearchCraftManager.Instance.DiscoveredRecipes)
        {
            var currentCraftItem = CraftingDefinition.GetCraftRecipeDefinition(recipe.Key).Result;

            recipeList.Add(currentCraftItem);
        }
        if (recipeList.Count == 0)
        {
            return WarehouseItemType.NONE;
        }
        else
        {
            return (WarehouseItemType) recipeList.Choose();
        }
    }

    private static bool CanAddCraftableBooster()
    {
        return ResearchCraftManager.Instance.DiscoveredRecipes != null && ResearchCraftManager.Instance.DiscoveredRecipes.Count > 0;
    }

    /// <summary>
    /// Fills the package in place. A box type not matched by the switch leaves the package
    /// unchanged, and allowGear only affects Basic boxes.
    /// </summary>
    public static void GenerateGiftBoxReward(RewardItemWithQuality package, GiftBoxType packageType, bool allowGear = true)
    {
        switch (packageType)
        {
            case GiftBoxType.Basic:
            {
                var basicGiftBoxRewards = GetBasicGiftBoxRewards(allowGear);
                GenerateRewardsFromList(basicGiftBoxRewards, package);
                break;
            }
            case GiftBoxType.Super:
            {
                var superGiftBoxRewards = GetSuperGiftBoxRewards();
                GenerateRewardsFromList(superGiftBoxRewards, package);
                break;
            }
            case GiftBoxType.Epic:
            {
                var epicGiftBoxRewards = GetEpicGiftBoxRewards();
                GenerateRewardsFromList(epicGiftBoxRewards, package);
                break;
            }
        }
    }


    public static List<RandomGiftReward> GetBasicGiftBoxRewards(bool allowGear = true)
    {
        var basicGiftBoxRewards = new List<RandomGiftReward>();
        // The list is copied so the Adds below never grow the shared static list across calls.
        basicGiftBoxRewards.AddRange(GiftRewardDefinition.basicGiftBoxRewards);
        // With gear and the craftable entry included, the chances total 1.0 (0.92 + 0.05 + 0.01 +
        // 0.02). Without them, high rolls fall through to the fallback.
        if (allowGear)
        {
            basicGiftBoxRewards.Add(BasicCommonGearReward);
            basicGiftBoxRewards.Add(BasicUncommonGearReward);
        }

        if (CanAddCraftableBooster())
        {
            basicGiftBoxRewards.Add(BasicCraftableCureReward);
        }

        return basicGiftBoxRewards;
    }

    public static List<RandomGiftReward> GetSuperGiftBoxRewards()
    {
        var superGiftBoxRewards = new List<RandomGiftReward>();
        superGiftBoxRewards.AddRange(GiftRewardDefinition.superGiftBoxRewards);
        if (CanAddCraftableBooster())
        {
            superGiftBoxRewards.Add(SuperCraftableCureReward);
        }

        return superGiftBoxRewards;
    }

    public static List<RandomGiftReward> GetEpicGiftBoxRewards()
    {
        // Returns the shared static list itself, not a copy like the other two getters.
        return epicGiftBoxRewards;
    }

    private static void GenerateRewardsFromList(List<RandomGiftReward> rewards, RewardItemWithQuality package)
    {
        // Random.value lies in the range 0 to 1, both ends included.
        float randomItem = UnityEngine.Random.value;
        float sum = 0;

        for (int i = 0; i < rewards.Count; i++)
        {
            var entry = rewards[i];
            sum += entry.GiftChance;

            // Example on the full Basic list with a roll of 0.3: the running total goes 0.1, 0.25,
            // then 0.48, so the cure entry wins.
            if (randomItem <= sum)
            {
                entry.GiftAction(package);
                package.Quality = entry.GiftQuality;
                return;
            }
        }

        // Failsafe, return coins if all other possible chances fail.
        var randomEntry = basicGiftBoxRewards[basicGiftBoxRewards.Count - 1];
        // Reached when the roll exceeds the summed chances, such as a Basic box without gear or a
        // Super box without the craftable entry. It always applies the money reward from the Basic
        // list, whatever the box type.
        randomEntry.GiftAction(package);
        package.Quality = randomEntry.GiftQuality;
    }

    public class RandomGiftReward
    {
        /// <summary>
        /// GiftChance is an absolute share of the 0 to 1 roll, not a weight relative to the other
        /// entries.
        /// </summary>
        public float GiftChance;
        public Action<RewardItemWithQuality> GiftAction;
        private string localizationKey;
        public RewardItemQuality GiftQuality;
        public RandomGiftReward(float giftChance, Action<RewardItemWithQuality> giftAction, string localizationKey, RewardItemQuality giftQuality = RewardItemQuality.Regular)
        {
            this.GiftChance = giftChance;
            this.GiftAction = giftAction;
            this.localizationKey = localizationKey;
            this.GiftQuality = giftQuality;
        }

        public string GetRewardName()
        {
            // The name is resolved from the stored key each time this is called.
            return LocalizationManager.GetText(this.localizationKey);
        }
    }
}
