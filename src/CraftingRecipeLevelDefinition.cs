/*
 * Describes what one recipe upgrade level costs: required tech levels per craft type, a price,
 * ingredient counts and an upgrade time.
 */
using System.Collections.Generic;

public class CraftingRecipeLevelDefinition {
    public Dictionary<ResearchCraftType, int> UpgradeRequiredTechLevels;
    public int UpgradePrice;
    public Dictionary<WarehouseItemType, int> UpgradeIngredients;
    public float UpgradeTime;

    /// <summary>
    /// Every argument is optional, so a bare constructor call yields a free, instant upgrade with
    /// empty requirement and ingredient dictionaries, never null ones.
    /// </summary>
    public CraftingRecipeLevelDefinition(Dictionary<ResearchCraftType, int> upgradeRequiredTechLevels = null, int upgradePrice = 0, Dictionary<WarehouseItemType, int> upgradeIngredients = null, float upgradeTime = 0) {
        UpgradeRequiredTechLevels = upgradeRequiredTechLevels;
        if (UpgradeRequiredTechLevels == null) {
            UpgradeRequiredTechLevels = new Dictionary<ResearchCraftType, int>();
        }
        UpgradePrice = upgradePrice;
        UpgradeIngredients = upgradeIngredients;
        if (UpgradeIngredients == null) {
            UpgradeIngredients = new Dictionary<WarehouseItemType, int>();
        }
        UpgradeTime = upgradeTime;
    }
}
