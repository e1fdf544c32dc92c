/*
 * Holds one craftable item: what it produces, its ingredient list, its unlock level and its
 * per-level upgrade definitions; a nested comparer treats two recipes as equal when they produce
 * the same item.
 */
using System.Collections.Generic;

public class CraftingRecipe {
    public ResearchCraftType RecipeType;
    public WarehouseItemType Result;
    public List<WarehouseItemType> Ingredients;
    public int UnlockLevel;
    public float Value;
    public List<CraftingRecipeLevelDefinition> RecipeLevelDefinitions;

    /// <summary>
    /// Null ingredient or level-definition lists become empty lists, so callers can iterate them
    /// without null checks.
    /// </summary>
    public CraftingRecipe(WarehouseItemType craftingItemType, List<WarehouseItemType> ingredients, int unlockLevel, List<CraftingRecipeLevelDefinition> recipeLevelDefinitions) {
        Result = craftingItemType;
        UnlockLevel = unlockLevel;
        Ingredients = ingredients;
        if (Ingredients == null) {
            Ingredients = new List<WarehouseItemType>();
        }

        RecipeLevelDefinitions = recipeLevelDefinitions;
        if (RecipeLevelDefinitions == null) {
            RecipeLevelDefinitions = new List<CraftingRecipeLevelDefinition>();
        }

    }

    /// <summary>
    /// Equality and hash use only Result, so two recipes with different ingredients but the same
    /// output are one key in a set or dictionary.
    /// </summary>
    public class CraftingRecipeComparer : IEqualityComparer<CraftingRecipe> {
        public bool Equals(CraftingRecipe x, CraftingRecipe y) {
            return x.Result == y.Result;
        }

        public int GetHashCode(CraftingRecipe obj) {
            // The enum value of the result item serves directly as the hash code.
            return (int) obj.Result;
        }
    }
}
