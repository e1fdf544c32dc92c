/*
 * Lazily created singleton that holds booster research state: discovered recipes with their
 * upgrade levels, the single research in progress, and the timed and instant production
 * components. A static table of recipes for every type except None is built once, the first time
 * the class is used. Research starts through TryToBeginResearch for new recipes or TryBeginUpgrade
 * for discovered ones. Each checks its preconditions, optionally charges money and ingredients and
 * sends analytics, and then calls StartResearch. UpdateStep polls the slot, and FinishResearch
 * either adds or upgrades the recipe, notifies the UI, clears the slot and invokes
 * onResearchSlotFinish. Init must run before the methods that read DiscoveredRecipes without a
 * null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlleTro.Analytics;
using UnityEngine;

public class ResearchCraftManager
{
    public WarehouseProductionComponent TimedProduction;
    public WarehouseProductionComponent InstantProduction;

    /// <summary>
    /// Maps each discovered recipe to its level: 0 when discovered, plus 1 per upgrade, capped at
    /// CraftingDefinition.GetMaxLevel. It stays null until Init runs.
    /// </summary>
    public Dictionary<ResearchCraftType, int> DiscoveredRecipes;
    /// <summary>
    /// None means no research is running. StartResearch and ClearCurrentResearch keep this in step
    /// with ResearchSlot.
    /// </summary>
    public ResearchCraftType ItemBeingResearched;
    public ResearchSlot ResearchSlot;
    /// <summary>
    /// Invoked after each finished research, except while the hospital is loading or saving.
    /// </summary>
    public Action onResearchSlotFinish;
    
    private static ResearchCraftManager instance;
    private static Dictionary<ResearchCraftType, CraftingRecipe> definedRecipes;

    static ResearchCraftManager()
    {
        // Keys are compared by enum value and hashed by their integer value.
        definedRecipes = new Dictionary<ResearchCraftType, CraftingRecipe>(new ResearchCraftComparer());
        IEnumerable<ResearchCraftType> ResearchCraftTypes = EnumUtil.GetValues<ResearchCraftType>();
        foreach (ResearchCraftType craftType in ResearchCraftTypes)
        {
            // None is skipped, so GetCraftingRecipe(None) returns null. A null definition for any
            // other type is stored as it is.
            if (craftType == ResearchCraftType.None)
            {
                continue;
            }

            CraftingRecipe recipe = CraftingDefinition.GetCraftRecipeDefinition(craftType);
            definedRecipes[craftType] = recipe;
        }
    }

    public static ResearchCraftManager Instance
    {
        get
        {
            // Creating the instance does not set up its collections; Init must still be called.
            if (instance == null)
            {
                instance = new ResearchCraftManager();
            }

            return instance;
        }
    }

	public void UpdateStep()
	{
        CheckResearchFinished();
    }

    /// <summary>
    /// Init replaces the collections and so discards any discovered recipes. It does not reset
    /// ItemBeingResearched.
    /// </summary>
    public void Init()
    {
        DiscoveredRecipes = new Dictionary<ResearchCraftType, int>();

        TimedProduction = new WarehouseProductionComponent(WarehouseProductionType.TimedBoosters, 1, HossimSettings.MaxCraftingProductionSlots, HossimSettings.BoosterLabSlotUnlockCosts);
        InstantProduction = new WarehouseProductionComponent(WarehouseProductionType.InstantBoosters, 1, HossimSettings.MaxCraftingProductionSlots, HossimSettings.PharmaFactorySlotUnlockCosts);
        ResearchSlot = new ResearchSlot();

    }

    /// <summary>
    /// Empties the existing collections in place, so Init must have run first.
    /// </summary>
    public void Clear()
    {
        ItemBeingResearched = ResearchCraftType.None;
        DiscoveredRecipes.Clear();
        TimedProduction.Clear();
        InstantProduction.Clear();
    }

    public static CraftingRecipe GetCraftingRecipe(ResearchCraftType recipeType)
    {
        if (definedRecipes.ContainsKey(recipeType))
        {
            return definedRecipes[recipeType];
        }

        return null;
    }
    public bool TryToCraft(WarehouseProductionComponent production, CraftingRecipe recipe)
    {
        if (production == null)
        {
            return false;
        }

        if (recipe == null)
        {
            return false;
        }

        // The stock is checked before production is attempted, and ingredients are removed only
        // after TryToProduce accepts the item, so a refused slot costs nothing.
        if (!AreIngredientsStocked(recipe))
        {
            return false;
        }

        if (production.TryToProduce(recipe.Result))
        {
            // The same item-to-count dictionary is used both for removing items and for the
            // analytics parameters.
            Dictionary<WarehouseItemType, int> ingredients = recipe.Ingredients.FrequencyDict();
            Warehouse.PlayerWarehouse.RemoveItems(ingredients);
            Dictionary<string, Dictionary<string, string>> analyticsParams =
                    EventDefinitions.CreatePurchaseParams(
                        "Crafting",
                        "CraftingStarted",
                        recipe.RecipeType.ToString(),
                        EventDefinitions.GetWarehouseItemParams(ingredients));
            AnalyticsManager.SendAlleTroBalanceChangeEvent(analyticsParams);
            return true;
        }

        return false;
    }

    public bool AreIngredientsStocked(CraftingRecipe recipe)
    {
        if (recipe == null)
        {
            return false;
        }

        Dictionary<WarehouseItemType, int> ingredients = recipe.Ingredients.FrequencyDict();
        return Warehouse.PlayerWarehouse.ItemStockCheck(ingredients);
    }

    public bool IsRecipeDiscovered(ResearchCraftType recipeType)
    {
        return DiscoveredRecipes != null && DiscoveredRecipes.ContainsKey(recipeType);
    }

    public bool IsRecipeUpgraded(ResearchCraftType recipeType, int upgradeLevel)
    {
        // Level 0 means discovered but never upgraded, so upgradeLevel 0 is met by any discovered
        // recipe.
        return DiscoveredRecipes != null && DiscoveredRecipes.ContainsKey(recipeType) && DiscoveredRecipes[recipeType] >= upgradeLevel;
    }

    public bool CanUpgradeRecipe(ResearchCraftType recipeType)
    {
        // Despite its name, this holds the next level (current level plus 1, capped at max).
        // Requirements are looked up for that level: a recipe at level 1 with max 3 checks the
        // requirements for level 2.
        int currentLevel = GetBoosterUpgradeLevel(recipeType);

        if (IsMaxLevel(recipeType))
        {
            return false;
        }

        Dictionary<ResearchCraftType, int> reqRecipes = CraftingDefinition.GetRecipeRequiredTechs(recipeType, currentLevel);

        // A null requirement table means no upgrade is defined, whereas an empty table allows the
        // upgrade.
        if (reqRecipes == null)
        {
            return false;
        }

        foreach (KeyValuePair<ResearchCraftType, int> reqRecipe in reqRecipes)
        {
            if (!IsRecipeUpgraded(reqRecipe.Key, reqRecipe.Value))
            {
                return false;
            }
        }

        return true;
    }

    public bool IsMaxLevel(ResearchCraftType recipeType)
    {
        // An undiscovered recipe is never at max level. This method reads DiscoveredRecipes
        // without a null check.
        return DiscoveredRecipes.ContainsKey(recipeType) && DiscoveredRecipes[recipeType] >= CraftingDefinition.GetMaxLevel(recipeType);
    }

    public bool IsRecipeResearchable(ResearchCraftType recipeType)
    {
        if (DiscoveredRecipes == null)
        {
            return false;
        }

        if (IsRecipeDiscovered(recipeType))
        {
            return false;
        }

        if (CraftingDefinition.GetCraftRecipeDefinition(recipeType) == null)
        {
            return false;
        }

        // A new recipe needs every level-0 prerequisite discovered at any level, and then the
        // player's level must reach the unlock level.
        Dictionary<ResearchCraftType, int> reqRecipes = CraftingDefinition.GetRecipeRequiredTechs(recipeType, 0);
        foreach (KeyValuePair<ResearchCraftType, int> reqRecipe in reqRecipes)
        {
            if (!IsRecipeDiscovered(reqRecipe.Key))
            {
                return false;
            }
        }
        return HasPlayerReachedUnlockLevel(recipeType, PlayerProfile.CurrentPlayer.Level);
    }

    public bool HasPlayerReachedUnlockLevel(ResearchCraftType recipeType, int playerLevel)
    {
        if (DiscoveredRecipes == null)
        {
            return false;
        }

        int unlockLevel = CraftingDefinition.GetResearchUnlockLevel(recipeType);
        // A negative unlock level never unlocks. With unlock level 5, a player at level 5
        // qualifies.
        if (unlockLevel >= 0 && playerLevel >= unlockLevel)
        {
            return true;
        }

        return false;
    }

    public bool CanAffordRecipe(ResearchCraftType recipeType)
    {
        if (DiscoveredRecipes == null)
        {
            return false;
        }

        // The cost is taken at GetBoosterUpgradeLevel: level 0 for an undiscovered recipe, and L+1
        // for a recipe at level L.
        int upgradeLevel = GetBoosterUpgradeLevel(recipeType);
        int researchUnlockPrice = CraftingDefinition.GetResearchUnlockPrice(recipeType, upgradeLevel);
        if (!PlayerProfile.CurrentPlayer.CanPay(researchUnlockPrice,Currency.Regular))
        {
            return false;
        }

        Dictionary<WarehouseItemType, int> recipes = CraftingDefinition.GetResearchUnlockIngredients(recipeType, upgradeLevel);
        return Warehouse.PlayerWarehouse.ItemStockCheck(recipes);
    }

    public bool TryToBeginResearch(ResearchCraftType recipeType, bool priceCheck = true)
    {
        // Neither begin method checks IsResearchUnderway. StartResearch replaces any research
        // already running.
        if (!IsRecipeResearchable(recipeType))
        {
            return false;
        }
        
        // With priceCheck false, no affordability check, payment, ingredient removal or analytics
        // takes place.
        if (priceCheck)
        {
            if (!CanAffordRecipe(recipeType))
            {
                return false;
            }

            int upgradeLevel = GetBoosterUpgradeLevel(recipeType);
            int researchUnlockPrice = CraftingDefinition.GetResearchUnlockPrice(recipeType, upgradeLevel);
            PlayerProfile.CurrentPlayer.Pay(researchUnlockPrice,Currency.Regular);
            // The negative amount tells the UI that money was spent.
            UIController.Instance.PlayerReceivedMoney(-researchUnlockPrice);

            Dictionary<WarehouseItemType, int> recipes = CraftingDefinition.GetResearchUnlockIngredients(recipeType, upgradeLevel);
            Warehouse.PlayerWarehouse.RemoveItems(recipes);

            string[] eventMetaData = 
                    EventDefinitions.GetMoneyParams(researchUnlockPrice).Concat(
                        EventDefinitions.GetWarehouseItemParams(recipes)).ToArray();
            
            Dictionary<string, Dictionary<string, string>> analyticsParams =
                    EventDefinitions.CreatePurchaseParams(
                        "Research",
                        "ResearchStarted",
                        recipeType.ToString(),
                        eventMetaData);
            AnalyticsManager.SendAlleTroBalanceChangeEvent(analyticsParams);
        }

        StartResearch(recipeType);
        return true;
    }

    /// <summary>
    /// Follows the same flow as TryToBeginResearch but is gated by CanUpgradeRecipe. Its analytics
    /// event uses the same "ResearchStarted" action.
    /// </summary>
    public bool TryBeginUpgrade(ResearchCraftType recipeType, bool priceCheck = true)
    {
        if (!CanUpgradeRecipe(recipeType))
        {
            return false;
        }

        if (priceCheck)
        {
            if (!CanAffordRecipe(recipeType))
            {
                return false;
            }

            int upgradeLevel = GetBoosterUpgradeLevel(recipeType);
            int researchUnlockPrice = CraftingDefinition.GetResearchUnlockPrice(recipeType, upgradeLevel);
            PlayerProfile.CurrentPlayer.Pay(researchUnlockPrice,Currency.Regular);
            UIController.Instance.PlayerReceivedMoney(-researchUnlockPrice);

            Dictionary<WarehouseItemType, int> recipes = CraftingDefinition.GetResearchUnlockIngredients(recipeType, upgradeLevel);
            Warehouse.PlayerWarehouse.RemoveItems(recipes);
            
            string[] eventMetaData =
                EventDefinitions.GetMoneyParams(researchUnlockPrice).Concat(
                    EventDefinitions.GetWarehouseItemParams(recipes)).ToArray();
            
            Dictionary<string, Dictionary<string, string>> analyticsParams =
                EventDefinitions.CreatePurchaseParams(
                    "Research",
                    "ResearchStarted",
                    recipeType.ToString(),
                    eventMetaData);
            AnalyticsManager.SendAlleTroBalanceChangeEvent(analyticsParams);
        }

        StartResearch(recipeType);
        return true;
    }

    public bool IsResearchUnderway()
    {
        return ItemBeingResearched != ResearchCraftType.None;
    }

    public void StartResearch(ResearchCraftType recipeType)
    {
        ItemBeingResearched = recipeType;
        ResearchSlot.BeginResearch(recipeType);
    }

    public void FinishResearch()
    {
        // Whether the recipe is already discovered decides between adding it at level 0 and
        // raising its level.
        if (!IsRecipeDiscovered(ItemBeingResearched))
        {
            ResearchRecipe();
        }
        else
        {
            UpgradeRecipe(ItemBeingResearched);
        }

        if (UIController.Instance != null)
        {
            // The UI is told which type finished before ClearCurrentResearch resets
            // ItemBeingResearched to None.
            UIController.Instance.ResearchUIController.ResearchFinished(ItemBeingResearched);
        }

        ClearCurrentResearch();

        if (onResearchSlotFinish != null && !GameStateManager.IsLoadingSavingHospital)
        {
            onResearchSlotFinish();
        }			

	}

    public void ClearCurrentResearch()
    {
        ItemBeingResearched = ResearchCraftType.None;
        ResearchSlot.Clear();
    }

    private void CheckResearchFinished()
    {
        // Runs on every UpdateStep. Because FinishResearch resets ItemBeingResearched, a finished
        // research is processed only once.
        if (IsResearchUnderway() && ResearchSlot.IsResearchFinished())
        {
            FinishResearch();
        }
    }

    /// <summary>
    /// Adds the recipe at level 0 and puts one unit of its result item into the warehouse.
    /// </summary>
    private void ResearchRecipe()
    {
        AddResearchedItem(ItemBeingResearched);
        CraftingRecipe recipe = CraftingDefinition.GetCraftRecipeDefinition(ItemBeingResearched);
        WarehouseItemType resultItem = recipe.Result;
        Warehouse.PlayerWarehouse.AddItem(resultItem, 1);
    }

    /// <summary>
    /// Does nothing for an undiscovered or max-level recipe. With max 3, level 2 becomes 3, and
    /// later calls leave it at 3.
    /// </summary>
    public void UpgradeRecipe(ResearchCraftType recipeType)
    {
        if (!DiscoveredRecipes.ContainsKey(recipeType))
        {
            return;
        }

        if (DiscoveredRecipes[recipeType] >= CraftingDefinition.GetMaxLevel(recipeType))
        {
            return;
        }
        // oldValue refers to the same dictionary, so the write updates DiscoveredRecipes directly.
        var oldValue = DiscoveredRecipes;
        oldValue[recipeType] = DiscoveredRecipes[recipeType] + 1;
    }

    public void AddResearchedItem(ResearchCraftType itemResearched)
    {
        if (DiscoveredRecipes.ContainsKey(itemResearched))
        {
            return;
        }

        DiscoveredRecipes.Add(itemResearched, 0);
    }

    /// <summary>
    /// The item is mapped to its recipe type first. Undiscovered recipes return 0, which is the
    /// same value as a freshly discovered one.
    /// </summary>
    public int GetBoosterLevel(WarehouseItemType warehouseItemType)
    {
        ResearchCraftType craftType = CraftingDefinition.GetItemCraftingRecipe(warehouseItemType);

        if (!DiscoveredRecipes.ContainsKey(craftType))
        {
            return 0;
        }

        return DiscoveredRecipes[craftType];
    }

    public int GetBoosterLevel(ResearchCraftType itemResearched)
    {
        if (!DiscoveredRecipes.ContainsKey(itemResearched))
        {
            return 0;
        }

        return DiscoveredRecipes[itemResearched];
    }

    /// <summary>
    /// Returns the level the next research targets: level 1 with max 3 gives 2, level 3 gives 3,
    /// and an undiscovered recipe gives 0.
    /// </summary>
    public int GetBoosterUpgradeLevel(ResearchCraftType itemResearched)
    {
        if (!DiscoveredRecipes.ContainsKey(itemResearched))
        {
            return 0;
        }

        if (DiscoveredRecipes[itemResearched] >= CraftingDefinition.GetMaxLevel(itemResearched))
        {
            return CraftingDefinition.GetMaxLevel(itemResearched);
        }

        return DiscoveredRecipes[itemResearched] + 1;
    }

    public class ResearchCraftComparer : IEqualityComparer<ResearchCraftType>
    {
        public bool Equals(ResearchCraftType x, ResearchCraftType y)
        {
            return x == y;
        }

        public int GetHashCode(ResearchCraftType obj)
        {
            return (int)obj;
        }
    }
}
