/*
 * Keeps the player's gift box inventory and rolls box rewards. Per-type counts live in
 * storedGifts, clamped to 0 to 100, with a cached total updated after each add or remove; Init
 * must run before any count is read or changed. Successful cures of happy patients fill a progress
 * counter, and once it reaches a level-dependent target it is traded for one Basic box. Static
 * helpers read a fixed table of localized names, descriptions, prices and currencies per box type.
 * Reward lists are built once per box type and refilled on each roll, so callers receive the same
 * list objects every time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GiftManager {

    private static GiftManager instance = null;

    public static readonly List<GiftBoxType> PurchasableGifts = new List<GiftBoxType>() { GiftBoxType.Basic, GiftBoxType.Super, GiftBoxType.Epic };

    /// <summary>
    /// Stores localization keys, not text: the setters take a key, and the getters translate it
    /// through LocalizationManager on every read.
    /// </summary>
    private class GiftBoxDefinition
	{
        private string name;

        private string description;

	    public GiftBoxDefinition(string name, string description, int price, Currency currency)
        {
            Name = name;
            Description = description;
            Price = price;
            Currency = currency;
        }

        public string Name
        {
            get { return LocalizationManager.GetText(name); }
            set { name = value; }
        }

	    public string Description {
            get { return LocalizationManager.GetText(description);  }
            set { description = value; }
        }

	    public int Price;

        public Currency Currency;
    }

    /// <summary>
    /// Red, green and white tickets map to Basic, Super and Epic in the table below; only these
    /// three types have entries.
    /// </summary>
    private static GiftBoxDefinition RedTicketDefinition = new GiftBoxDefinition("GIFT_DEF_REGULAR_NAME", "GIFT_DEF_REGULAR_DESC", 1000, Currency.Regular);
    private static GiftBoxDefinition GreenTicketDefinition = new GiftBoxDefinition("GIFT_DEF_SUPER_NAME", "GIFT_DEF_SUPER_DESC", 20, Currency.Premium);
    private static GiftBoxDefinition WhiteTicketDefinition = new GiftBoxDefinition("GIFT_DEF_EPIC_NAME", "GIFT_DEF_EPIC_DESC", 50, Currency.Premium);

    private static Dictionary<GiftBoxType, GiftBoxDefinition> GiftBoxDefinitions = new Dictionary<GiftBoxType, GiftBoxDefinition>()
    {
        { GiftBoxType.Basic, RedTicketDefinition },
        { GiftBoxType.Super, GreenTicketDefinition },
        { GiftBoxType.Epic, WhiteTicketDefinition }
    };

    #region Gift storing
    private Dictionary<GiftBoxType, int> storedGifts;

    /// <summary>
    /// Cached sum of all counts, recomputed by CountStoredTickets after each add or remove; Init
    /// and Clear reset it directly.
    /// </summary>
    private int StoredGiftBoxes;

    private List<RewardItemWithQuality> giftPackages;
    public const int GachaPackagesCount = 65;
    #endregion

    #region Gift rewarding
    /// <summary>
    /// One fixed list per box type, sized 3, 4 and 3 in Init to match GetGiftBoxItemsCount;
    /// GetGiftBoxRewards refills and returns them.
    /// </summary>
    private List<RewardItemWithQuality> basicRewards;
    private List<RewardItemWithQuality> superRewards;
    private List<RewardItemWithQuality> epicRewards;

    /// <summary>
    /// Progress toward the next Basic box. PatientCured stops it at the current requirement, and
    /// claiming resets it to 0.
    /// </summary>
    public int HappilyCuredPatients;
    #endregion

    /// <summary>
    /// The instance is created on the first access; Init still has to be called on it separately.
    /// </summary>
    public static GiftManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GiftManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Seeds a zero count for each value EnumUtil returns for GiftBoxType, so GetGiftBoxCount can
    /// index the dictionary without a missing key. The packages created here are placeholders whose
    /// rewards are cleared and regenerated on each roll.
    /// </summary>
    public void Init()
    {
        storedGifts = new Dictionary<GiftBoxType, int>();
        foreach (GiftBoxType box in EnumUtil.GetValues<GiftBoxType>())
        {
            storedGifts[box] = 0;
        }
        StoredGiftBoxes = 0;
        

        giftPackages = new List<RewardItemWithQuality>(GachaPackagesCount);
        for (int i = 0; i < GachaPackagesCount; i++)
        {
            RewardItemWithQuality newPackage = new RewardItemWithQuality(new RewardItem(0, 0, 0, 0, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0));
            giftPackages.Add(newPackage);
        }

        basicRewards = new List<RewardItemWithQuality>();
        for (int i = 0; i < 3; i++)
        {
            RewardItemWithQuality newPackage = new RewardItemWithQuality(new RewardItem(0, 0, 0, 0, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0));
            basicRewards.Add(newPackage);
        }
        superRewards = new List<RewardItemWithQuality>();
        for (int i = 0; i < 4; i++)
        {
            RewardItemWithQuality newPackage = new RewardItemWithQuality(new RewardItem(0, 0, 0, 0, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0));
            superRewards.Add(newPackage);
        }
        epicRewards = new List<RewardItemWithQuality>();
        for (int i = 0; i < 3; i++)
        {
            RewardItemWithQuality newPackage = new RewardItemWithQuality(new RewardItem(0, 0, 0, 0, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0));
            epicRewards.Add(newPackage);
        }
    }

    /// <summary>
    /// Zeros the counts but keeps the reward lists and HappilyCuredPatients. Before Init it does
    /// nothing.
    /// </summary>
    public void Clear()
    {
        if (storedGifts == null)
        {
            return;
        }
        foreach (GiftBoxType box in EnumUtil.GetValues<GiftBoxType>())
        {
            storedGifts[box] = 0;
        }
        StoredGiftBoxes = 0;
    }

    /// <summary>
    /// Extra boxes beyond 100 are dropped: 100 + 1 clamps back to 100.
    /// </summary>
    public void AddGiftBox(GiftBoxType box)
    {
        int count = storedGifts[box] + 1;
        storedGifts[box] = Mathf.Clamp(count, 0, 100);
        CountStoredTickets();
    }

    public void GiftBoxRewardsReceived(GiftBoxType box)
    {
        RemoveGiftBox(box);
        AchievementsManager.Instance.AddProgress(AchievementType.OpenBox, 1);
    }

    /// <summary>
    /// Removing at zero leaves 0: 0 - 1 = -1 clamps to 0.
    /// </summary>
    public void RemoveGiftBox(GiftBoxType box)
    {
        int count = storedGifts[box] - 1;
        storedGifts[box] = Mathf.Clamp(count, 0, 100);
        CountStoredTickets();
    }

    public int GetGiftBoxCount(GiftBoxType ticket)
    {
        return storedGifts[ticket];
    }

    private void CountStoredTickets()
    {
        int totalTickets = 0;
        foreach (GiftBoxType gift in EnumUtil.GetValues<GiftBoxType>())
        {
            totalTickets += GetGiftBoxCount(gift);
        }

        StoredGiftBoxes = totalTickets;
    }

    public int GetTotalStoredBoxes()
    {
        return StoredGiftBoxes;
    }

    /// <summary>
    /// Any type other than Super or Epic, including NONE, rolls the Basic list. The returned list
    /// is the stored one, so a later roll of the same type overwrites what a caller still holds.
    /// </summary>
    public List<RewardItemWithQuality> GetGiftBoxRewards(GiftBoxType type)
    {
        List<RewardItemWithQuality> packages = basicRewards;

        if (type == GiftBoxType.Super)
        {
            packages = superRewards;
        }
        else if (type == GiftBoxType.Epic)
        {
            packages = epicRewards;
        }

        bool allowGear = true;
        for (int i = 0; i < packages.Count; i++)
        {
            InitGiftPackage(packages[i], type, allowGear);
            // For Basic boxes only, once a package rolls an equippable warehouse item, the later
            // packages in that roll are generated with allowGear false. Super and Epic always pass
            // true.
            if (packages[i].Rewards.ItemRewardType != WarehouseItemType.NONE && type == GiftBoxType.Basic)
            {
                WarehouseItemType itemType = packages[i].Rewards.ItemRewardType;
                if (WarehouseItemDefinition.IsItemEquippable(itemType))
                {
                    allowGear = false;
                }
            }
        }

        return packages;
    }

    /// <summary>
    /// Null packages are skipped. Otherwise the old rewards are cleared before the generator fills
    /// the package again.
    /// </summary>
    public void InitGiftPackage(RewardItemWithQuality package, GiftBoxType packageType, bool allowGear)
    {
        if (package == null)
        {
            return;
        }
        package.ClearRewards();

        GiftRewardDefinition.GenerateGiftBoxReward(package, packageType, allowGear);
    }

    /// <summary>
    /// Counts only in the player's own hospital, and only for successfully cured patients with a
    /// non-special illness and happiness of at least RequiredPatientHappinessForGift. With
    /// auto-claim on, reaching the target turns straight into a Basic box.
    /// </summary>
    public void PatientCured(Patient patient)
    {
        if (GameStateManager.IsVisitingHospital)
        {
            return;
        }

        if (patient == null || !patient.IsCured() || !patient.IsCuredSuccessfully)
        {
            return;
        }
        
        if (!patient.IsIllnessSpecial)
        {
            if (patient.Happiness < HossimSettings.RequiredPatientHappinessForGift)
            {
                return;
            }

            if (HappilyCuredPatients < GetRequiredHappyPatientsForGift(PlayerProfile.CurrentPlayer.Level))
            {
                HappilyCuredPatients++;
            }

            if (HossimSettings.AutoClaimCuredPatientsGift)
            {
                if (CanClaimHappyPatientsGift())
                {
                    ClaimHappyPatientsGift();
                }
            }

            UIController.Instance.MainUIController.UpdateGiftProgressBar();
        }
    }

    /// <summary>
    /// Claiming resets the counter to 0 instead of subtracting the requirement.
    /// </summary>
    public void ClaimHappyPatientsGift()
    {
        if (HappilyCuredPatients >= GetRequiredHappyPatientsForGift(PlayerProfile.CurrentPlayer.Level))
        {
            Instance.AddGiftBox(GiftBoxType.Basic);
            HappilyCuredPatients = 0;
            UIController.Instance.MainUIController.UpdateGiftProgressBar();
        }
    }

    public bool CanClaimHappyPatientsGift()
    {
        return HappilyCuredPatients >= GetRequiredHappyPatientsForGift(PlayerProfile.CurrentPlayer.Level);
    }

    /// <summary>
    /// Levels below 8 use the base count. From level 8 up, each level adds the per-level increase
    /// once: with base 10 and increase 2, level 8 needs 10 + 2*1 = 12 and level 10 needs 10 + 2*3 =
    /// 16.
    /// </summary>
    public static int GetRequiredHappyPatientsForGift(int playerLevel)
    {
        if (playerLevel < 8)
        {
            return HossimSettings.HappilyCuredPatientsForGift;
        }

        return HossimSettings.HappilyCuredPatientsForGift + HossimSettings.HappilyCuredPatientsForGiftByLevelIncrease * (playerLevel - 7);
    }

    #region GiftBox definitions
    /// <summary>
    /// Must agree with the list sizes built in Init: Basic 3, Super 4, and 3 for any other type.
    /// </summary>
    public static int GetGiftBoxItemsCount(GiftBoxType type)
    {
        if (type == GiftBoxType.Basic)
        {
            return 3;
        }
        if (type == GiftBoxType.Super)
        {
            return 4;
        }
        return 3;
    }

    /// <summary>
    /// Types without a definition, such as NONE, log an error and return an empty string.
    /// </summary>
    public static string GetGiftBoxName(GiftBoxType ticket)
    {
        if (GiftBoxDefinitions.ContainsKey(ticket))
        {
            return GiftBoxDefinitions[ticket].Name;
        }

        Debug.LogError("No gift box name: " + ticket);
        return string.Empty;
    }

    public static string GetGiftBoxDescription(GiftBoxType type)
    {
        if (GiftBoxDefinitions.ContainsKey(type))
        {
            return GiftBoxDefinitions[type].Description;
        }

        Debug.LogError("No gift box description: " + type);
        return string.Empty;
    }

    /// <summary>
    /// Types without a definition return -1 after logging, so callers must treat a negative price
    /// as invalid.
    /// </summary>
    public static int GetGiftBoxPrice(GiftBoxType type)
    {
        if (!GiftBoxDefinitions.ContainsKey(type))
        {
            Debug.LogError("No gift box price: " + type);
            return -1;
        }
        // The Basic box's price is reported as 2000 here, in place of the 1000 stored in its
        // definition.
        if (GiftBoxDefinitions[type] == RedTicketDefinition)
        {
            return 2000;
        }
        return GiftBoxDefinitions[type].Price;
    }

    /// <summary>
    /// Falls back to Regular currency for types without a definition.
    /// </summary>
    public static Currency GetGiftBoxCurrency(GiftBoxType type)
    {
        if (GiftBoxDefinitions.ContainsKey(type))
        {
            return GiftBoxDefinitions[type].Currency;
        }

        Debug.LogError("No gift box currency: " + type);
        return Currency.Regular;
    }
    
    /// <summary>
    /// Any type other than Basic or Super, including NONE, gets the rare sprite.
    /// </summary>
    public static Sprite GetGiftBoxSprite(GiftBoxType type)
    {
        if (type == GiftBoxType.Basic)
        {
            return ResourcesManager.Instance.CommonBoxSprite;
        }
        if (type == GiftBoxType.Super)
        {
            return ResourcesManager.Instance.UncommonBoxSprite;
        }
        return ResourcesManager.Instance.RareBoxSprite;
    }

    /// <summary>
    /// Types other than Basic and Super take the Epic chance list.
    /// </summary>
    public static string GetGiftBoxChancesDesc(GiftBoxType type)
    {
        if (type == GiftBoxType.Basic)
        {
            return FormGiftBoxChancesString(GiftRewardDefinition.GetBasicGiftBoxRewards(true));
        }
        if (type == GiftBoxType.Super)
        {
            return FormGiftBoxChancesString(GiftRewardDefinition.GetSuperGiftBoxRewards());
        }
        return FormGiftBoxChancesString(GiftRewardDefinition.GetEpicGiftBoxRewards());
    }

    /// <summary>
    /// Sorting ascending and then reversing lists rewards from the highest chance to the lowest, in
    /// place on the list the getter returned. Null entries are skipped. Each line is the reward
    /// name, a space and the chance formatted as P0, so 0.25 shows as 25 percent with no decimals
    /// and culture-dependent spacing. Every line ends in a newline, including the last.
    /// </summary>
    private static string FormGiftBoxChancesString(List<GiftRewardDefinition.RandomGiftReward> rewards)
    {
        if (rewards == null)
        {
            return string.Empty;
        }
        rewards.Sort((r1, r2) => r1.GiftChance.CompareTo(r2.GiftChance));
        rewards.Reverse();

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < rewards.Count; i++)
        {
            GiftRewardDefinition.RandomGiftReward reward = rewards[i];
            if (reward != null)
            {
                sb.Append(reward.GetRewardName());
                sb.Append(" ");
                sb.Append(reward.GiftChance.ToString("P0"));
                sb.Append("\n");
            }
        }
        return sb.ToString();
    }
    #endregion
}
