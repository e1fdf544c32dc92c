using AlleTro.Analytics;
using System;
using System.Collections.Generic;

/// <summary>
/// Single level of a global booster.
/// </summary>
public class GlobalBoosterLevelDefinition
{
    /// <summary>
    /// Instant raise of Patient's Health Meter.
    /// </summary>
    public float PatientHealthInstantBoost;

    /// <summary>
    /// Instant raise of Patient's Happiness bar.
    /// </summary>
    public float PatientHappinessInstantBoost;

    /// <summary>
    /// Continuous growing boost of Patient's Health Meter (applied every hospital step).
    /// </summary>
    public float PatientHealthTimedBoost;

    /// <summary>
    /// Continuous growing boost of Patient's Happiness bar (applied every hospital step).
    /// </summary>
    public float PatientHappinessTimedBoost;

    /// <summary>
    /// Duration of timed booster in seconds.
    /// </summary>
    public float TimedBoosterDuration;

    /// <param name="patientHealthInstantBoost">Instant raise of Patient's Health Meter.</param>
    /// <param name="patientHappinessInstantBoost">Instant raise of Patient's Happiness bar.</param>
    /// <param name="patientHealthTimedBoost">Continuous growing boost of Patient's Health Meter (applied every hospital step).</param>
    /// <param name="patientHappinessTimedBoost">Continuous growing boost of Patient's Happiness bar (applied every hospital step).</param>
    /// <param name="duration">Duration of timed booster in seconds.</param>
    public GlobalBoosterLevelDefinition(float patientHealthInstantBoost = 0f, float patientHappinessInstantBoost = 0f, float patientHealthTimedBoost = 0f, float patientHappinessTimedBoost = 0f, float duration = 0f)
    {
        PatientHealthInstantBoost = patientHealthInstantBoost;
        PatientHappinessInstantBoost = patientHappinessInstantBoost;
        PatientHealthTimedBoost = patientHealthTimedBoost;
        PatientHappinessTimedBoost = patientHappinessTimedBoost;
        TimedBoosterDuration = duration;
    }
}

/// <summary>
/// Single global boost definition. Each level defines boost values and illnesses it can cure.
/// Use fields like IsTimedBooster, IsInstantBooster, etc. to identify different boosters.
/// </summary>
public class GlobalBoosterDefinition
{
    /// <summary>
    /// Block every patient's happiness loss.
    /// </summary>
    public bool BlockPatientHappinessLoss;

    /// <summary>
    /// Block every staff's energy loss.
    /// </summary>
    public bool BlockStaffEnergyLoss;

    /// <summary>
    /// Is it a timed booster? Timed booster require duration of activation.
    /// </summary>
    public bool IsTimedBooster;

    /// <summary>
    /// Is it an instant booster? Instant boosters cure illness and have no duration.
    /// </summary>
    public bool IsInstantBooster;

    /// <summary>
    /// Type of illnesses that are cured by booster.
    /// </summary>
    public List<IllnessType> TargetIllnesses;

    /// <summary>
    /// Definitions of levels of boosters.
    /// </summary>
    public List<GlobalBoosterLevelDefinition> LevelDefinitions;

    private GlobalBoosterDefinition(bool isTimed, bool blocksStaffEnergyLoss = false, bool blocksPatientHappinessLoss = false, List<IllnessType> targetIllnesses = null, List<GlobalBoosterLevelDefinition> levelDefinitions = null)
    {
        IsTimedBooster = isTimed;
        IsInstantBooster = !isTimed;
        BlockStaffEnergyLoss = blocksStaffEnergyLoss;
        BlockPatientHappinessLoss = blocksPatientHappinessLoss;
        TargetIllnesses = targetIllnesses;
        if (TargetIllnesses == null)
            TargetIllnesses = new List<IllnessType>();

        LevelDefinitions = levelDefinitions;
        if (LevelDefinitions == null)
            LevelDefinitions = new List<GlobalBoosterLevelDefinition>();
    }

    /// <summary>
    /// A Dictionary of all available booster definitions (consider them constant, it can't be read only though since we need values for some of the entries).
    /// </summary>
    private static Dictionary<WarehouseItemType, GlobalBoosterDefinition> boosterDefinitions;

    private static readonly GlobalBoosterDefinition gingerTeaDef = new GlobalBoosterDefinition(
        false, //isTimed
        targetIllnesses: new List<IllnessType> { IllnessType.CommonCold, IllnessType.Flu, IllnessType.SinusDisease },
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            // Level 0 in this file is 1 in excel
            new GlobalBoosterLevelDefinition(20f, 12),
            new GlobalBoosterLevelDefinition(22f, 13),
            new GlobalBoosterLevelDefinition(24f, 14),
            new GlobalBoosterLevelDefinition(26f, 16),
            new GlobalBoosterLevelDefinition(28f, 18)
        }
    );

    private static readonly GlobalBoosterDefinition vitaminComplex = new GlobalBoosterDefinition(
        false,
        targetIllnesses: new List<IllnessType> { IllnessType.HighBloodSugar, IllnessType.Anemia, IllnessType.KidneyDisease },
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(25f, 15),
            new GlobalBoosterLevelDefinition(27f, 16),
            new GlobalBoosterLevelDefinition(30f, 18),
            new GlobalBoosterLevelDefinition(33f, 20),
            new GlobalBoosterLevelDefinition(37f, 22)
        }
   );

    private static readonly GlobalBoosterDefinition corticosteroids = new GlobalBoosterDefinition(
        false,
        targetIllnesses: new List<IllnessType> { IllnessType.SkinRash, IllnessType.Allergy, IllnessType.Laryngitis, IllnessType.CoronaryArtery },
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(25f, 15),
            new GlobalBoosterLevelDefinition(27f, 16),
            new GlobalBoosterLevelDefinition(30f, 18),
            new GlobalBoosterLevelDefinition(33f, 20),
            new GlobalBoosterLevelDefinition(37f, 22)
        }
    );

    private static readonly GlobalBoosterDefinition advancedAntibiotics = new GlobalBoosterDefinition(
        false,
        targetIllnesses: new List<IllnessType> { IllnessType.LungDisease, IllnessType.Tuberculosis, IllnessType.Pneumonia, IllnessType.PulmonaryFibrosis },
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(30f, 20),
            new GlobalBoosterLevelDefinition(33f, 22),
            new GlobalBoosterLevelDefinition(37f, 24),
            new GlobalBoosterLevelDefinition(41f, 27),
            new GlobalBoosterLevelDefinition(45f, 40)
        }
   );

    private static readonly GlobalBoosterDefinition anaesthetic = new GlobalBoosterDefinition(
        false,
        targetIllnesses: new List<IllnessType> { IllnessType.SprainedWrist, IllnessType.SprainedAnkle, IllnessType.FracturedRib, IllnessType.FracturedNose },
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(30f, 20),
            new GlobalBoosterLevelDefinition(33f, 22),
            new GlobalBoosterLevelDefinition(37f, 24),
            new GlobalBoosterLevelDefinition(41f, 27),
            new GlobalBoosterLevelDefinition(45f, 40)
        }
   );

    private static readonly GlobalBoosterDefinition betaBlockers = new GlobalBoosterDefinition(
        false,
        targetIllnesses: new List<IllnessType> { IllnessType.Arrhythmia, IllnessType.EnlargedHeart, IllnessType.Atherosclerosis, IllnessType.HeartValveProblem },
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(35f, 22),
            new GlobalBoosterLevelDefinition(38f, 24),
            new GlobalBoosterLevelDefinition(42f, 26),
            new GlobalBoosterLevelDefinition(46f, 29),
            new GlobalBoosterLevelDefinition(51f, 32)
        }
   );

    private static readonly GlobalBoosterDefinition remBooster = new GlobalBoosterDefinition(
        false,
        targetIllnesses: new List<IllnessType> { IllnessType.Insomnia, IllnessType.Glaucoma, IllnessType.KeloidScar },
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(35f, 22),
            new GlobalBoosterLevelDefinition(38f, 24),
            new GlobalBoosterLevelDefinition(42f, 26),
            new GlobalBoosterLevelDefinition(46f, 29),
            new GlobalBoosterLevelDefinition(51f, 32)
        }
   );

    private static readonly GlobalBoosterDefinition diazepam = new GlobalBoosterDefinition(
        false,
        targetIllnesses: new List<IllnessType> { IllnessType.Anxiety, IllnessType.Paranoia, IllnessType.Cataract },
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(40f, 25),
            new GlobalBoosterLevelDefinition(44f, 28),
            new GlobalBoosterLevelDefinition(48f, 31),
            new GlobalBoosterLevelDefinition(53f, 34),
            new GlobalBoosterLevelDefinition(58f, 38)
        }
   );

    private static readonly GlobalBoosterDefinition rehydrationElixir = new GlobalBoosterDefinition(
        false,
        targetIllnesses: new List<IllnessType> { IllnessType.Intoxication, IllnessType.Diarrhea, IllnessType.Gallstones },
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(45f, 30),
            new GlobalBoosterLevelDefinition(49f, 33),
            new GlobalBoosterLevelDefinition(54f, 36),
            new GlobalBoosterLevelDefinition(59f, 39),
            new GlobalBoosterLevelDefinition(65f, 43)
        }
   );

    private static readonly GlobalBoosterDefinition superAntibiotics = new GlobalBoosterDefinition(
        false,
        targetIllnesses: new List<IllnessType> { IllnessType.Appendicitis, IllnessType.Dermatitis, IllnessType.SkinInfection },
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(50f, 30),
            new GlobalBoosterLevelDefinition(55f, 33),
            new GlobalBoosterLevelDefinition(60f, 36),
            new GlobalBoosterLevelDefinition(66f, 39),
            new GlobalBoosterLevelDefinition(72f, 43)
        }
   );

    private static readonly GlobalBoosterDefinition calciumBlockers = new GlobalBoosterDefinition(
        false,
        targetIllnesses: new List<IllnessType> { IllnessType.Prinzmetal, IllnessType.Astigmatism, IllnessType.Thyroiditis, IllnessType.Thrombus },
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(50f, 30),
            new GlobalBoosterLevelDefinition(55f, 33),
            new GlobalBoosterLevelDefinition(60f, 36),
            new GlobalBoosterLevelDefinition(66f, 39),
            new GlobalBoosterLevelDefinition(72f, 43)
        }

   );

    private static readonly GlobalBoosterDefinition immunobooster = new GlobalBoosterDefinition(
        true, //isTimed
        targetIllnesses: null,
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(0, 0, 0.1f, 0, 4 * TimeManager.SECOND_IN_HOUR), 
            new GlobalBoosterLevelDefinition(0, 0, 0.12f, 0, 5 * TimeManager.SECOND_IN_HOUR), 
            new GlobalBoosterLevelDefinition(0, 0, 0.14f, 0, 6 * TimeManager.SECOND_IN_HOUR), 
            new GlobalBoosterLevelDefinition(0, 0, 0.16f, 0, 7 * TimeManager.SECOND_IN_HOUR), 
            new GlobalBoosterLevelDefinition(0, 0, 0.18f, 0, 8 * TimeManager.SECOND_IN_HOUR) 
        }
    );

    private static readonly GlobalBoosterDefinition caffeineExtract = new GlobalBoosterDefinition(
        true,
        blocksStaffEnergyLoss: true,
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(0, 0, 0f, 0f, 1 * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0f, 0f, 1.5f * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0f, 0f, 2 * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0f, 0f, 2.5f * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0f, 0f, 3 * TimeManager.SECOND_IN_HOUR)
        }
    );

    private static readonly GlobalBoosterDefinition neurostimulant = new GlobalBoosterDefinition(
        true,
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(0, 0, 0.15f, 0.15f, 6 * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0.17f, 0.17f, 7 * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0.19f, 0.19f, 8 * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0.21f, 0.21f, 9 * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0.23f, 0.23f, 10 * TimeManager.SECOND_IN_HOUR)
        }
    );

    private static readonly GlobalBoosterDefinition reinvigoratingElixir = new GlobalBoosterDefinition(
        true,
        blocksStaffEnergyLoss: true,
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(0, 0, 0f, 0f, 2 * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0f, 0f, 3 * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0f, 0f, 4 * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0f, 0f, 5 * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0f, 0f, 6 * TimeManager.SECOND_IN_HOUR)
        }
    );

    private static readonly GlobalBoosterDefinition omega3 = new GlobalBoosterDefinition(
        true,
        blocksPatientHappinessLoss: true,
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(0, 0, 0f, 0f, 1 * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0f, 0f, 1.5f * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0f, 0f, 2 * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0f, 0f, 2.5f * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0f, 0f, 3 * TimeManager.SECOND_IN_HOUR)
        }
    );

    private static readonly GlobalBoosterDefinition aminoAcidBooster = new GlobalBoosterDefinition(
        true,
        levelDefinitions: new List<GlobalBoosterLevelDefinition>
        {
            new GlobalBoosterLevelDefinition(0, 0, 0.4f, 0f, 1 * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0.45f, 0f, 1.5f * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0.5f, 0f, 2 * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0.55f, 0f, 2.5f * TimeManager.SECOND_IN_HOUR),
            new GlobalBoosterLevelDefinition(0, 0, 0.6f, 0f, 3 * TimeManager.SECOND_IN_HOUR)
        }
    );

    // Populate boosterDefinitions dictionary
    static GlobalBoosterDefinition()
    {
        boosterDefinitions = new Dictionary<WarehouseItemType, GlobalBoosterDefinition>();

        boosterDefinitions[WarehouseItemType.Craft_BoosterTea] = gingerTeaDef;
        boosterDefinitions[WarehouseItemType.Craft_Corticosteroids] = corticosteroids;
        boosterDefinitions[WarehouseItemType.Craft_VitaminComplex] = vitaminComplex;
        boosterDefinitions[WarehouseItemType.Craft_AdvancedAntibiotics] = advancedAntibiotics;
        boosterDefinitions[WarehouseItemType.Craft_Anaesthetic] = anaesthetic;
        boosterDefinitions[WarehouseItemType.Craft_BetaBlocker] = betaBlockers;
        boosterDefinitions[WarehouseItemType.Craft_REMBooster] = remBooster;
        boosterDefinitions[WarehouseItemType.Craft_Diazepam] = diazepam;
        boosterDefinitions[WarehouseItemType.Craft_RehydrationElixir] = rehydrationElixir;
        boosterDefinitions[WarehouseItemType.Craft_SuperAntibiotics] = superAntibiotics;
        boosterDefinitions[WarehouseItemType.Craft_CalciumBlockers] = calciumBlockers;

        // timed boosters
        boosterDefinitions[WarehouseItemType.Craft_Immunobooster] = immunobooster;
        boosterDefinitions[WarehouseItemType.Craft_CaffeineExtract] = caffeineExtract;
        boosterDefinitions[WarehouseItemType.Craft_Neurostimulant] = neurostimulant;
        boosterDefinitions[WarehouseItemType.Craft_ReinvigoratingElixir] = reinvigoratingElixir;
        boosterDefinitions[WarehouseItemType.Craft_Omega3] = omega3;
        boosterDefinitions[WarehouseItemType.Craft_AminoAcids] = aminoAcidBooster;
    }

    /// <summary>
    /// Returns the definition of given booster or null if the item is not a booster.
    /// </summary>
    public static GlobalBoosterDefinition GetBoosterEffects(WarehouseItemType boosterType)
    {
        if (boosterDefinitions != null && boosterDefinitions.ContainsKey(boosterType))
            return boosterDefinitions[boosterType];

        return null;
    }

    /// <summary>
    /// Returns the timed health boost of given booster level.
    /// </summary>
    public static float GetPatientHealthBoost(WarehouseItemType itemType, int boosterLevel)
    {
        GlobalBoosterLevelDefinition levelDef = GetGlobalBoosterLevelDefinition(itemType, boosterLevel);
        return levelDef != null ? levelDef.PatientHealthTimedBoost : 0f;
    }

    /// <summary>
    /// Returns the timed happiness boost of given booster level.
    /// </summary>
    public static float GetPatientHappinessBoost(WarehouseItemType itemType, int boosterLevel)
    {
        GlobalBoosterLevelDefinition levelDef = GetGlobalBoosterLevelDefinition(itemType, boosterLevel);
        return levelDef != null ? levelDef.PatientHappinessTimedBoost : 0f;
    }

    /// <summary>
    /// Checks if given booster blocks staff's energy loss.
    /// </summary>
    public static bool GetDoesBoosterBlockStaffEnergyLoss(WarehouseItemType itemType)
    {
        GlobalBoosterDefinition def = GetBoosterEffects(itemType);
        return def != null && def.BlockStaffEnergyLoss;
    }

    /// <summary>
    /// Returns the instant happiness boost of given booster level.
    /// </summary>
    public static float GetPatientInstantHappinessBoost(WarehouseItemType itemType, int boosterLevel)
    {
        GlobalBoosterLevelDefinition levelDef = GetGlobalBoosterLevelDefinition(itemType, boosterLevel);
        return levelDef != null ? levelDef.PatientHappinessInstantBoost : 0f;
    }

    /// <summary>
    /// Returns the instant health boost of given booster level.
    /// </summary>
    public static float GetPatientInstantHealthBoost(WarehouseItemType itemType, int boosterLevel)
    {
        GlobalBoosterLevelDefinition levelDef = GetGlobalBoosterLevelDefinition(itemType, boosterLevel);
        return levelDef != null ? levelDef.PatientHealthInstantBoost : 0f;
    }

    /// <summary>
    /// Returns the level definition of given booster. Levels above the highest one use the highest one.
    /// </summary>
    public static GlobalBoosterLevelDefinition GetGlobalBoosterLevelDefinition(WarehouseItemType itemType, int boosterLevel)
    {
        GlobalBoosterDefinition def = GetBoosterEffects(itemType);
        if (def == null)
            return null;

        int levelCount = def.LevelDefinitions.Count;
        if (boosterLevel >= levelCount && levelCount > 0)
            return def.LevelDefinitions[levelCount - 1];

        if (boosterLevel < 0 || boosterLevel >= levelCount)
            return null;

        return def.LevelDefinitions[boosterLevel];
    }

    /// <summary>
    /// Checks if given booster blocks patient's happiness loss.
    /// </summary>
    public static bool GetDoesBoosterBlockPatientHappinessLoss(WarehouseItemType itemType)
    {
        GlobalBoosterDefinition def = GetBoosterEffects(itemType);
        return def != null && def.BlockPatientHappinessLoss;
    }

    /// <summary>
    /// Returns the duration in seconds of given booster level.
    /// </summary>
    public static float GetTimedBoosterDuration(WarehouseItemType itemType, int boosterLevel)
    {
        GlobalBoosterLevelDefinition levelDef = GetGlobalBoosterLevelDefinition(itemType, boosterLevel);
        return levelDef != null ? levelDef.TimedBoosterDuration : 0f;
    }

    /// <summary>
    /// Returns the illnesses cured by given booster.
    /// </summary>
    public static List<IllnessType> GetInstantBoosterIllnesses(WarehouseItemType itemType)
    {
        GlobalBoosterDefinition def = GetBoosterEffects(itemType);
        if (def == null)
            return null;

        return def.TargetIllnesses;
    }

    /// <summary>
    /// Returns the booster curing given illness or NONE if there is none.
    /// </summary>
    public static WarehouseItemType GetCureForIllness(IllnessType illnessType)
    {
        foreach (KeyValuePair<WarehouseItemType, GlobalBoosterDefinition> pair in boosterDefinitions)
        {
            if (pair.Value.TargetIllnesses.Contains(illnessType))
                return pair.Key;
        }

        return WarehouseItemType.NONE;
    }

    public static bool IsItemBooster(WarehouseItemType itemType)
    {
        return boosterDefinitions.ContainsKey(itemType);
    }

    public static bool IsItemTimedBooster(WarehouseItemType itemType)
    {
        GlobalBoosterDefinition def = GetBoosterEffects(itemType);
        return def != null && def.IsTimedBooster;
    }

    public static bool IsItemInstantBooster(WarehouseItemType itemType)
    {
        GlobalBoosterDefinition def = GetBoosterEffects(itemType);
        return def != null && def.IsInstantBooster;
    }
}

public class GlobalBoosterSlotComponent
{
    /// <summary>
    /// Maximum number of slots.
    /// </summary>
    public const int MaxBoosterSlots = 3;
    /// <summary>
    /// Number of slots available at the start.
    /// </summary>
    public const int StartingBoosterSlots = 1;

    /// <summary>
    /// Prices of new unlocked slots.
    /// </summary>
    public static readonly int[] NewSlotPrices = new int[] { 30, 60 };

    /// <summary>
    /// List of global booster slots.
    /// </summary>
    public List<GlobalTimedBoosterSlot> BoosterSlots;

    /// <summary>
    /// Constructor. Creates <code>slots</code> booster slots and adds them to the list.
    /// </summary>
    /// <param name="slots">Starting number of slots</param>
    public GlobalBoosterSlotComponent(int slots)
    {
        BoosterSlots = new List<GlobalTimedBoosterSlot>(slots);

        for (int i = 0; i < slots; i++)
            BoosterSlots.Add(new GlobalTimedBoosterSlot());
    }

    /// <summary>
    /// Turns off all boosters.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < BoosterSlots.Count; i++)
        {
            GlobalTimedBoosterSlot slot = BoosterSlots[i];
            if (slot != null)
                slot.Clear();
        }
    }

    /// <summary>
    /// Invokes <code>UpdateStep()</code> method on every booster slot.
    /// </summary>
    public void UpdateStep()
    {
        for (int i = 0; i < BoosterSlots.Count; i++)
        {
            BoosterSlots[i].UpdateStep();
        }
    }

    /// <summary>
    /// Handles unlocking the global booster slot.
    /// </summary>
    /// <returns>Returns true if unlock was succesfull.</returns>
    public bool TryUnlockNewBoosterSlot()
    {
        if (CanUnlockNewSlot() == false)
            return false;

        int diamondCost = GetBoosterSlotUnlockPrice();

        if (PlayerProfile.CurrentPlayer.Pay(diamondCost, Currency.Premium))
        {
            // Unlock New Booster Slot.
            AddNewSlot();

            UIController.Instance.PlayerReceivedPremiumMoney(-diamondCost);
            AnalyticsManager.SendOnlineAnalytics("D_BoosterGlobalUseSlotUnlocked", AnalyticsManager.DiamondCostAndSlotIndexDictionary(diamondCost, BoosterSlots.Count));

            Dictionary<string, Dictionary<string, string>> customData = EventDefinitions.CreatePurchaseParams("Boosters", "GlobalBoosterSlotPurchase", "SlotPurchase", EventDefinitions.GetDiamondParams(diamondCost));
            AnalyticsManager.SendAlleTroBalanceChangeEvent(customData);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Adds new booster slot.
    /// </summary>
    public GlobalTimedBoosterSlot AddNewSlot()
    {
        GlobalTimedBoosterSlot slot = new GlobalTimedBoosterSlot();
        BoosterSlots.Add(slot);

        return slot;
    }

    /// <summary>
    /// Checks if it's possible to unlock new slot.
    /// </summary>
    /// <returns>True if unlock possible.</returns>
    public bool CanUnlockNewSlot()
    {
        int number = BoosterSlots.Count;
        int maxNumber = MaxBoosterSlots;

        return number < maxNumber;
    }

    /// <summary>
    /// Returns a diamond cost of a new locked booster slot.
    /// </summary>
    public int GetBoosterSlotUnlockPrice()
    {
        if (BoosterSlots == null)
            return 0;

        // Calculate I
        int i = BoosterSlots.Count;
        int clampedIndex = i - 1;
        clampedIndex = UnityEngine.Mathf.Clamp(clampedIndex, 0, NewSlotPrices.Length - 1);

        // Get Price
        return NewSlotPrices[clampedIndex];
    }
}
