/*
 * Builds a fixed table of crafting recipes keyed by research type and derives each recipe's value
 * from the prices of its ingredients. On first use of the class, the field initializers create
 * seventeen recipe objects. The static constructor then registers them in
 * ResearchCraftDefinitions, stamps each with its key and values every recipe. A recipe's value is
 * the sum of its ingredient prices; when an ingredient's price still reads zero, the recipe that
 * makes that ingredient is valued first. Each value is written back as the warehouse price of the
 * recipe's result item. The public getters look up a recipe by key and read its ingredients,
 * unlock data or per-level upgrade data, clamping levels past the last entry to the last entry and
 * returning a sentinel for unknown keys or negative levels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every member is static. The state lives in the recipe fields and in the ResearchCraftDefinitions
/// registry, both set up once by the static constructor; the first touch of the class also rewrites
/// warehouse prices through UpdateRecipe.
/// </summary>
public class CraftingDefinition {
    /// <summary>
    /// Root of the unlock chain: its level entries carry null in place of a research-level
    /// dictionary, and its four ingredients are all plain boosters, so valuing it needs no
    /// recursion. Every recipe below has the same shape: a result item, exactly four ingredient
    /// entries with repeats allowed, an integer, and five level entries whose times are written as
    /// a count times 60. Repeats count once per entry when the value is summed, so two herbal teas
    /// and two vitamins value at 2 × tea price + 2 × vitamins price.
    /// </summary>
    private static readonly CraftingRecipe boosterTea = new CraftingRecipe(WarehouseItemType.Craft_BoosterTea,
        new List<WarehouseItemType> {
            WarehouseItemType.Booster_HerbalTea, WarehouseItemType.Booster_HerbalTea, WarehouseItemType.Booster_Vitamins, WarehouseItemType.Booster_Vitamins,
        }, 12, new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(null, 250, null, 2*60),
            new CraftingRecipeLevelDefinition(null, 300, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_HerbalTea, 4 },
            }, 3*60),
            new CraftingRecipeLevelDefinition(null, 350, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_HerbalTea, 5 },
            }, 5*60),
            new CraftingRecipeLevelDefinition(null, 400, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_HerbalTea, 6 },
            }, 10*60),
            new CraftingRecipeLevelDefinition(null, 450, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_HerbalTea, 7 },
            }, 15*60),
        });

    /// <summary>
    /// Each level entry needs Research_BoosterTea at that entry's own index, 0 through 4. Because
    /// Craft_BoosterTea is one of its ingredients, valuing this recipe recurses into the booster
    /// tea recipe if that item's price still reads zero.
    /// </summary>
    private static readonly CraftingRecipe corticosteroids = new CraftingRecipe(WarehouseItemType.Craft_Corticosteroids,
        new List<WarehouseItemType> {
            WarehouseItemType.Booster_Antibiotics, WarehouseItemType.Booster_Antibiotics, WarehouseItemType.Booster_Painkillers, WarehouseItemType.Craft_BoosterTea,
        }, 13, new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_BoosterTea, 0 } }, 350, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Booster_Vitamins, 1 }, { WarehouseItemType.Booster_Antibiotics, 2 },
                }, 5*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_BoosterTea, 1 } }, 420, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Vitamins, 2 }, { WarehouseItemType.Booster_Antibiotics, 3 },
            }, 10*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_BoosterTea, 2 } }, 490, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Vitamins, 3 }, { WarehouseItemType.Booster_Antibiotics, 4 },
            }, 15*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_BoosterTea, 3 } }, 560, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Vitamins, 4 }, { WarehouseItemType.Booster_Antibiotics, 5 },
            }, 20*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_BoosterTea, 4 } }, 630, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Booster_Vitamins, 5 }, { WarehouseItemType.Booster_Antibiotics, 6 },
                }, 30*60),
        });
    /// <summary>
    /// Has the same research gate as corticosteroids, booster tea at levels 0 to 4. All four
    /// ingredients are plain boosters, so its value is herbal tea + 2 × vitamins + antibiotics,
    /// with no recursion.
    /// </summary>
    private static readonly CraftingRecipe vitaminComplex = new CraftingRecipe(WarehouseItemType.Craft_VitaminComplex,
        new List<WarehouseItemType> {
            WarehouseItemType.Booster_HerbalTea, WarehouseItemType.Booster_Vitamins, WarehouseItemType.Booster_Vitamins, WarehouseItemType.Booster_Antibiotics,
        }, 12, new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_BoosterTea, 0 } }, 300, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Booster_Vitamins, 2 },
                }, 3*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_BoosterTea, 1 } }, 360, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Vitamins, 3 },
            }, 5*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_BoosterTea, 2 } }, 420, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Vitamins, 4 },
            }, 10*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_BoosterTea, 3 } }, 480, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Vitamins, 5 },
            }, 15*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_BoosterTea, 4 } }, 540, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Booster_Vitamins, 6 },
                }, 20*60),
        });
    /// <summary>
    /// Second tier: each entry needs both Research_VitaminComplex and Research_Corticosteroids at
    /// the entry's index. Its single Craft_BoosterTea ingredient brings the booster tea value into
    /// this sum.
    /// </summary>
    private static readonly CraftingRecipe anaesthetic = new CraftingRecipe(WarehouseItemType.Craft_Anaesthetic,
        new List<WarehouseItemType> { WarehouseItemType.Booster_Painkillers, WarehouseItemType.Booster_Painkillers, WarehouseItemType.Booster_Vitamins, WarehouseItemType.Craft_BoosterTea, }, 14, new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_VitaminComplex, 0 }, { ResearchCraftType.Research_Corticosteroids, 0 } }, 400, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Syringe, 1 }, {WarehouseItemType.Booster_Painkillers, 2 }, { WarehouseItemType.Booster_Antidepressants, 2 },
            }, 10*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_VitaminComplex, 1 }, { ResearchCraftType.Research_Corticosteroids, 1 } }, 480, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Syringe, 2 }, {WarehouseItemType.Booster_Painkillers, 3 }, { WarehouseItemType.Booster_Antidepressants, 3 },
            }, 15*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_VitaminComplex, 2 }, { ResearchCraftType.Research_Corticosteroids, 2 } }, 560, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Syringe, 3 }, {WarehouseItemType.Booster_Painkillers, 4 }, { WarehouseItemType.Booster_Antidepressants, 4 },
            }, 20*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_VitaminComplex, 3 }, { ResearchCraftType.Research_Corticosteroids, 3 } }, 640, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Syringe, 4 }, {WarehouseItemType.Booster_Painkillers, 5 }, { WarehouseItemType.Booster_Antidepressants, 5 },
            }, 30*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_VitaminComplex, 4 }, { ResearchCraftType.Research_Corticosteroids, 4 } }, 720, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Booster_Syringe, 5 }, {WarehouseItemType.Booster_Painkillers, 6 }, { WarehouseItemType.Booster_Antidepressants, 6 },
                }, 40*60),
        });
    /// <summary>
    /// Gated like anaesthetic. Its Craft_Corticosteroids ingredient nests two recipes deep, because
    /// corticosteroids itself contains Craft_BoosterTea.
    /// </summary>
    private static readonly CraftingRecipe advancedAntibiotics = new CraftingRecipe(WarehouseItemType.Craft_AdvancedAntibiotics,
        new List<WarehouseItemType> {
            WarehouseItemType.Craft_Corticosteroids, WarehouseItemType.Booster_Antibiotics, WarehouseItemType.Booster_HerbalTea, WarehouseItemType.Booster_HerbalTea,
        }, 15, new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_VitaminComplex, 0 }, { ResearchCraftType.Research_Corticosteroids, 0 } }, 500, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Antibiotics, 3 }, { WarehouseItemType.Booster_Vitamins, 2 },
            }, 15*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_VitaminComplex, 1 }, { ResearchCraftType.Research_Corticosteroids, 1 } }, 600, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Antibiotics, 4 }, { WarehouseItemType.Booster_Vitamins, 3 },
            }, 20*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_VitaminComplex, 2 }, { ResearchCraftType.Research_Corticosteroids, 2 } }, 700, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Antibiotics, 5 }, { WarehouseItemType.Booster_Vitamins, 4 },
            }, 30*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_VitaminComplex, 3 }, { ResearchCraftType.Research_Corticosteroids, 3 } }, 800, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Antibiotics, 6 }, { WarehouseItemType.Booster_Vitamins, 5 },
            }, 40*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_VitaminComplex, 4 }, { ResearchCraftType.Research_Corticosteroids, 4 } }, 900, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Booster_Antibiotics, 7 }, { WarehouseItemType.Booster_Vitamins, 6 },
                }, 60*60),
        });
    /// <summary>
    /// Holds two crafted ingredients, Craft_BoosterTea and Craft_VitaminComplex. Its value is
    /// therefore the sum of both recipe values plus herbal tea and vitamins. Its upgrade
    /// dictionaries also ask for Craft_VitaminComplex, a crafted item, rather than only plain
    /// boosters.
    /// </summary>
    private static readonly CraftingRecipe immunobooster = new CraftingRecipe(WarehouseItemType.Craft_Immunobooster,
        new List<WarehouseItemType> {
            WarehouseItemType.Craft_BoosterTea, WarehouseItemType.Booster_HerbalTea, WarehouseItemType.Booster_Vitamins, WarehouseItemType.Craft_VitaminComplex,
        }, 15, new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_VitaminComplex, 0 }, { ResearchCraftType.Research_Corticosteroids, 0 } }, 600, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Antibiotics, 2 }, { WarehouseItemType.Craft_VitaminComplex, 1 },
            }, 20*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_VitaminComplex, 1 }, { ResearchCraftType.Research_Corticosteroids, 1 } }, 720, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Antibiotics, 3 }, { WarehouseItemType.Craft_VitaminComplex, 2 },
            }, 30*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_VitaminComplex, 2 }, { ResearchCraftType.Research_Corticosteroids, 2 } }, 840, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Antibiotics, 4 }, { WarehouseItemType.Craft_VitaminComplex, 3 },
            }, 40*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_VitaminComplex, 3 }, { ResearchCraftType.Research_Corticosteroids, 3 } }, 960, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Antibiotics, 5 }, { WarehouseItemType.Craft_VitaminComplex, 4 },
            }, 60*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_VitaminComplex, 4 }, { ResearchCraftType.Research_Corticosteroids, 4 } }, 1080, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Booster_Antibiotics, 6 }, { WarehouseItemType.Craft_VitaminComplex, 5 },
                }, 90*60),
        });
    /// <summary>
    /// Third tier: level n needs Research_Anaesthetic, Research_AdvancedAntibiotics and
    /// Research_Immunobooster all at level n. Craft_VitaminComplex is its only crafted ingredient.
    /// </summary>
    private static readonly CraftingRecipe betaBlocker = new CraftingRecipe(WarehouseItemType.Craft_BetaBlocker,
        new List<WarehouseItemType> {
            WarehouseItemType.Craft_VitaminComplex, WarehouseItemType.Booster_Vitamins, WarehouseItemType.Booster_Infusion, WarehouseItemType.Booster_BloodBag,
        }, 16, new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Anaesthetic, 0 }, { ResearchCraftType.Research_AdvancedAntibiotics, 0 }, { ResearchCraftType.Research_Immunobooster, 0 } }, 700, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_BloodBag, 2 }, { WarehouseItemType.Craft_Corticosteroids, 1 },
            }, 30*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Anaesthetic, 1 }, { ResearchCraftType.Research_AdvancedAntibiotics, 1 }, { ResearchCraftType.Research_Immunobooster, 1 } }, 840, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_BloodBag, 3 }, { WarehouseItemType.Craft_Corticosteroids, 2 },
            }, 40*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Anaesthetic, 2 }, { ResearchCraftType.Research_AdvancedAntibiotics, 2 }, { ResearchCraftType.Research_Immunobooster, 2 } }, 980, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_BloodBag, 4 }, { WarehouseItemType.Craft_Corticosteroids, 3 },
            }, 60*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Anaesthetic, 3 }, { ResearchCraftType.Research_AdvancedAntibiotics, 3 }, { ResearchCraftType.Research_Immunobooster, 3 } }, 1120, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_BloodBag, 5 }, { WarehouseItemType.Craft_Corticosteroids, 4 },
            }, 90*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Anaesthetic, 4 }, { ResearchCraftType.Research_AdvancedAntibiotics, 4 }, { ResearchCraftType.Research_Immunobooster, 4 } }, 1260, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Booster_BloodBag, 6 }, { WarehouseItemType.Craft_Corticosteroids, 5 },
                }, 120*60),
        });
    /// <summary>
    /// Lists Craft_BoosterTea twice, so the booster tea value is added twice. Only the first of
    /// those entries can trigger recursion; the second reads the price the first one stored.
    /// </summary>
    private static readonly CraftingRecipe caffeineExtract = new CraftingRecipe(WarehouseItemType.Craft_CaffeineExtract,
        new List<WarehouseItemType> {
            WarehouseItemType.Booster_Syringe, WarehouseItemType.Booster_Antidepressants, WarehouseItemType.Craft_BoosterTea, WarehouseItemType.Craft_BoosterTea,
        }, 16, new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Anaesthetic, 0 }, { ResearchCraftType.Research_AdvancedAntibiotics, 0 }, { ResearchCraftType.Research_Immunobooster, 0 } }, 800, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Anaesthetic, 1 }, { WarehouseItemType.Craft_BoosterTea, 2 },
            }, 40*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Anaesthetic, 1 }, { ResearchCraftType.Research_AdvancedAntibiotics, 1 }, { ResearchCraftType.Research_Immunobooster, 1 } }, 960, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Anaesthetic, 2 }, { WarehouseItemType.Craft_BoosterTea, 3 },
            }, 60*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Anaesthetic, 2 }, { ResearchCraftType.Research_AdvancedAntibiotics, 2 }, { ResearchCraftType.Research_Immunobooster, 2 } }, 1120, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Anaesthetic, 3 }, { WarehouseItemType.Craft_BoosterTea, 4 },
            }, 90*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Anaesthetic, 3 }, { ResearchCraftType.Research_AdvancedAntibiotics, 3 }, { ResearchCraftType.Research_Immunobooster, 3 } }, 1280, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Anaesthetic, 4 }, { WarehouseItemType.Craft_BoosterTea, 5 },
            }, 120*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Anaesthetic, 4 }, { ResearchCraftType.Research_AdvancedAntibiotics, 4 }, { ResearchCraftType.Research_Immunobooster, 4 } }, 1440, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Craft_Anaesthetic, 5 }, { WarehouseItemType.Craft_BoosterTea, 6 },
                }, 180*60),
        });
    /// <summary>
    /// A third-tier recipe gated like beta blocker. All four of its ingredients are plain boosters,
    /// so it is valued directly even though it unlocks deep in the chain.
    /// </summary>
    private static readonly CraftingRecipe remBooster = new CraftingRecipe(WarehouseItemType.Craft_REMBooster,
        new List<WarehouseItemType> {
            WarehouseItemType.Booster_Antidepressants, WarehouseItemType.Booster_Antidepressants, WarehouseItemType.Booster_Infusion, WarehouseItemType.Booster_Syringe,
        },
        17,
        new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Anaesthetic, 0 }, { ResearchCraftType.Research_AdvancedAntibiotics, 0 }, { ResearchCraftType.Research_Immunobooster, 0 } }, 1000, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_HerbalTea, 2 }, { WarehouseItemType.Craft_Anaesthetic, 2 },
            }, 60*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Anaesthetic, 1 }, { ResearchCraftType.Research_AdvancedAntibiotics, 1 }, { ResearchCraftType.Research_Immunobooster, 1 } }, 1200, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_HerbalTea, 3 }, { WarehouseItemType.Craft_Anaesthetic, 3 },
            }, 90*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Anaesthetic, 2 }, { ResearchCraftType.Research_AdvancedAntibiotics, 2 }, { ResearchCraftType.Research_Immunobooster, 2 } }, 1400, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_HerbalTea, 4 }, { WarehouseItemType.Craft_Anaesthetic, 4 },
            }, 120*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Anaesthetic, 3 }, { ResearchCraftType.Research_AdvancedAntibiotics, 3 }, { ResearchCraftType.Research_Immunobooster, 3 } }, 1600, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_HerbalTea, 5 }, { WarehouseItemType.Craft_Anaesthetic, 5 },
            }, 180*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Anaesthetic, 4 }, { ResearchCraftType.Research_AdvancedAntibiotics, 4 }, { ResearchCraftType.Research_Immunobooster, 4 } }, 1800, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Booster_HerbalTea, 6 }, { WarehouseItemType.Craft_Anaesthetic, 6 },
                }, 240*60),
        });
    /// <summary>
    /// Fourth tier, gated on Research_REMBoost, Research_CaffeineExtract and Research_BetaBlocker.
    /// Its value traced: caffeine extract value (syringe + antidepressants + 2 × booster tea value)
    /// + booster tea value + 2 × vitamins. Booster tea is therefore counted three times in all.
    /// </summary>
    private static readonly CraftingRecipe neurostimulant = new CraftingRecipe(WarehouseItemType.Craft_Neurostimulant,
        new List<WarehouseItemType> {
            WarehouseItemType.Craft_CaffeineExtract, WarehouseItemType.Craft_BoosterTea, WarehouseItemType.Booster_Vitamins, WarehouseItemType.Booster_Vitamins,
        },
        17,
        new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_REMBoost, 0 }, { ResearchCraftType.Research_CaffeineExtract, 0 }, { ResearchCraftType.Research_BetaBlocker, 0 } }, 1200, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Immunobooster, 1 }, { WarehouseItemType.Booster_Infusion, 2 },
            }, 90*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_REMBoost, 1 }, { ResearchCraftType.Research_CaffeineExtract, 1 }, { ResearchCraftType.Research_BetaBlocker, 1 } }, 1440, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Immunobooster, 2 }, { WarehouseItemType.Booster_Infusion, 3 },
            }, 120*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_REMBoost, 2 }, { ResearchCraftType.Research_CaffeineExtract, 2 }, { ResearchCraftType.Research_BetaBlocker, 2 } }, 1680, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Immunobooster, 3 }, { WarehouseItemType.Booster_Infusion, 4 },
            }, 180*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_REMBoost, 3 }, { ResearchCraftType.Research_CaffeineExtract, 3 }, { ResearchCraftType.Research_BetaBlocker, 3 } }, 1920, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Immunobooster, 4 }, { WarehouseItemType.Booster_Infusion, 5 },
            }, 240*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_REMBoost, 4 }, { ResearchCraftType.Research_CaffeineExtract, 4 }, { ResearchCraftType.Research_BetaBlocker, 4 } }, 2160, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Craft_Immunobooster, 5 }, { WarehouseItemType.Booster_Infusion, 6 },
                }, 360*60),
        });
    /// <summary>
    /// Fourth tier alongside neurostimulant. Its one crafted ingredient, Craft_Anaesthetic, brings
    /// in anaesthetic's value, which in turn includes booster tea.
    /// </summary>
    private static readonly CraftingRecipe diazepam = new CraftingRecipe(WarehouseItemType.Craft_Diazepam,
        new List<WarehouseItemType> {
            WarehouseItemType.Booster_Antidepressants, WarehouseItemType.Booster_Antidepressants, WarehouseItemType.Craft_Anaesthetic, WarehouseItemType.Booster_HerbalTea,
        },
        18,
        new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_REMBoost, 0 }, { ResearchCraftType.Research_CaffeineExtract, 0 }, { ResearchCraftType.Research_BetaBlocker, 0 } }, 1500, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Anaesthetic, 1 }, { WarehouseItemType.Booster_Antidepressants, 2 },
            }, 120*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_REMBoost, 1 }, { ResearchCraftType.Research_CaffeineExtract, 1 }, { ResearchCraftType.Research_BetaBlocker, 1 } }, 1800, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Anaesthetic, 2 }, { WarehouseItemType.Booster_Antidepressants, 3 },
            }, 180*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_REMBoost, 2 }, { ResearchCraftType.Research_CaffeineExtract, 2 }, { ResearchCraftType.Research_BetaBlocker, 2 } }, 2100, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Anaesthetic, 3 }, { WarehouseItemType.Booster_Antidepressants, 4 },
            }, 240*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_REMBoost, 3 }, { ResearchCraftType.Research_CaffeineExtract, 3 }, { ResearchCraftType.Research_BetaBlocker, 3 } }, 2400, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Anaesthetic, 4 }, { WarehouseItemType.Booster_Antidepressants, 5 },
            }, 360*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_REMBoost, 4 }, { ResearchCraftType.Research_CaffeineExtract, 4 }, { ResearchCraftType.Research_BetaBlocker, 4 } }, 2700, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Craft_Anaesthetic, 5 }, { WarehouseItemType.Booster_Antidepressants, 6 },
                }, 480*60),
        });
    /// <summary>
    /// Fifth tier: level n needs Research_Diazepam and Research_Neurostimulant both at n. It uses
    /// both vitamin complex and booster tea as crafted ingredients.
    /// </summary>
    private static readonly CraftingRecipe reinvigoratingElixir = new CraftingRecipe(WarehouseItemType.Craft_ReinvigoratingElixir,
        new List<WarehouseItemType> {
            WarehouseItemType.Craft_VitaminComplex, WarehouseItemType.Craft_BoosterTea, WarehouseItemType.Booster_Antidepressants, WarehouseItemType.Booster_Infusion,
        },
        18,
        new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Diazepam, 0 }, { ResearchCraftType.Research_Neurostimulant, 0 } }, 2000, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_CaffeineExtract, 1}, { WarehouseItemType.Craft_VitaminComplex, 1}, { WarehouseItemType.Booster_BloodBag, 1 },
            }, 180*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Diazepam, 1 }, { ResearchCraftType.Research_Neurostimulant, 1 } }, 2400, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_CaffeineExtract, 2}, { WarehouseItemType.Craft_VitaminComplex, 2}, { WarehouseItemType.Booster_BloodBag, 2 },
            }, 240*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Diazepam, 2 }, { ResearchCraftType.Research_Neurostimulant, 2 } }, 2800, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_CaffeineExtract, 3}, { WarehouseItemType.Craft_VitaminComplex, 3}, { WarehouseItemType.Booster_BloodBag, 3 },
            }, 360*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Diazepam, 3 }, { ResearchCraftType.Research_Neurostimulant, 3 } }, 3200, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_CaffeineExtract, 4}, { WarehouseItemType.Craft_VitaminComplex, 4}, { WarehouseItemType.Booster_BloodBag, 4 },
            }, 480*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Diazepam, 4 }, { ResearchCraftType.Research_Neurostimulant, 4 } }, 3600, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Craft_CaffeineExtract, 5}, { WarehouseItemType.Craft_VitaminComplex, 5}, { WarehouseItemType.Booster_BloodBag, 5 },
                }, 720*60),
        });
    /// <summary>
    /// Fifth tier. Its two Craft_BoosterTea entries add the booster tea value twice, next to plain
    /// infusion and blood bag.
    /// </summary>
    private static readonly CraftingRecipe rehydrationElixir = new CraftingRecipe(WarehouseItemType.Craft_RehydrationElixir,
        new List<WarehouseItemType> {
            WarehouseItemType.Craft_BoosterTea, WarehouseItemType.Craft_BoosterTea, WarehouseItemType.Booster_Infusion, WarehouseItemType.Booster_BloodBag,
        },
        20,
        new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Diazepam, 0 }, { ResearchCraftType.Research_Neurostimulant, 0 } }, 2500, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Infusion, 2},{ WarehouseItemType.Booster_BloodBag, 1}, { WarehouseItemType.Craft_BoosterTea, 1 },
            }, 240*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Diazepam, 1 }, { ResearchCraftType.Research_Neurostimulant, 1 } }, 3000, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Infusion, 3},{ WarehouseItemType.Booster_BloodBag, 2}, { WarehouseItemType.Craft_BoosterTea, 2 },
            }, 360*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Diazepam, 2 }, { ResearchCraftType.Research_Neurostimulant, 2 } }, 3500, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Infusion, 4},{ WarehouseItemType.Booster_BloodBag, 3}, { WarehouseItemType.Craft_BoosterTea, 3 },
            }, 480*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Diazepam, 3 }, { ResearchCraftType.Research_Neurostimulant, 3 } }, 4000, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Booster_Infusion, 5},{ WarehouseItemType.Booster_BloodBag, 4}, { WarehouseItemType.Craft_BoosterTea, 4 },
            }, 720*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Diazepam, 4 }, { ResearchCraftType.Research_Neurostimulant, 4 } }, 4500, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Booster_Infusion, 6},{ WarehouseItemType.Booster_BloodBag, 5}, { WarehouseItemType.Craft_BoosterTea, 5 },
                }, 1440*60),
        });
    /// <summary>
    /// Fifth tier. Craft_Immunobooster already nests booster tea and vitamin complex, and
    /// Craft_BoosterTea appears again at the top, so booster tea is counted twice in the sum.
    /// </summary>
    private static readonly CraftingRecipe omega3 = new CraftingRecipe(WarehouseItemType.Craft_Omega3,
        new List<WarehouseItemType> {
            WarehouseItemType.Craft_Immunobooster, WarehouseItemType.Craft_BoosterTea, WarehouseItemType.Booster_BloodBag, WarehouseItemType.Booster_Syringe,
        },
        20,
        new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Diazepam, 0 }, { ResearchCraftType.Research_Neurostimulant, 0 } }, 3000, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_VitaminComplex, 2},{ WarehouseItemType.Booster_Vitamins, 2},
            }, 360*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Diazepam, 1 }, { ResearchCraftType.Research_Neurostimulant, 1 } }, 3600, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_VitaminComplex, 3},{ WarehouseItemType.Booster_Vitamins, 3},
            }, 480*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Diazepam, 2 }, { ResearchCraftType.Research_Neurostimulant, 2 } }, 4200, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_VitaminComplex, 4},{ WarehouseItemType.Booster_Vitamins, 4},
            }, 720*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Diazepam, 3 }, { ResearchCraftType.Research_Neurostimulant, 3 } }, 4800, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_VitaminComplex, 5},{ WarehouseItemType.Booster_Vitamins, 5},
            }, 1440*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Diazepam, 4 }, { ResearchCraftType.Research_Neurostimulant, 4 } }, 5400, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Craft_VitaminComplex, 6},{ WarehouseItemType.Booster_Vitamins, 6},
                }, 1440*60),
        });
    /// <summary>
    /// Sixth tier, gated on Research_ReinvigoratingElixir, Research_RehydrationElixir and
    /// Research_Omega3. It is registered below under Research_Aminoacids and lists
    /// Craft_VitaminComplex twice.
    /// </summary>
    private static readonly CraftingRecipe aminoacidBooster = new CraftingRecipe(WarehouseItemType.Craft_AminoAcids,
        new List<WarehouseItemType> {
            WarehouseItemType.Craft_VitaminComplex, WarehouseItemType.Craft_VitaminComplex, WarehouseItemType.Booster_Antibiotics, WarehouseItemType.Booster_HerbalTea,
        },
        21,
        new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_ReinvigoratingElixir, 0 }, { ResearchCraftType.Research_RehydrationElixir, 0 }, { ResearchCraftType.Research_Omega3, 0 } }, 4000, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Immunobooster, 1 }, { WarehouseItemType.Craft_VitaminComplex, 1 },
            }, 480*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_ReinvigoratingElixir, 1 }, { ResearchCraftType.Research_RehydrationElixir, 1 }, { ResearchCraftType.Research_Omega3, 1 } }, 4800, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Immunobooster, 2 }, { WarehouseItemType.Craft_VitaminComplex, 2 },
            }, 720*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_ReinvigoratingElixir, 2 }, { ResearchCraftType.Research_RehydrationElixir, 2 }, { ResearchCraftType.Research_Omega3, 2 } }, 5600, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Immunobooster, 3 }, { WarehouseItemType.Craft_VitaminComplex, 3 },
            }, 1440*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_ReinvigoratingElixir, 3 }, { ResearchCraftType.Research_RehydrationElixir, 3 }, { ResearchCraftType.Research_Omega3, 3 } }, 6400, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_Immunobooster, 4 }, { WarehouseItemType.Craft_VitaminComplex, 4 },
            }, 1440*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_ReinvigoratingElixir, 4 }, { ResearchCraftType.Research_RehydrationElixir, 4 }, { ResearchCraftType.Research_Omega3, 4 } }, 7200, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Craft_Immunobooster, 5 }, { WarehouseItemType.Craft_VitaminComplex, 5 },
                }, 1440*60),
        });
    /// <summary>
    /// Sixth tier. Its Craft_AdvancedAntibiotics ingredient starts the deepest chain in the table:
    /// advanced antibiotics, then corticosteroids, then booster tea.
    /// </summary>
    private static readonly CraftingRecipe superAntibiotics = new CraftingRecipe(WarehouseItemType.Craft_SuperAntibiotics,
        new List<WarehouseItemType> {
            WarehouseItemType.Craft_AdvancedAntibiotics, WarehouseItemType.Booster_Antibiotics, WarehouseItemType.Booster_BloodBag, WarehouseItemType.Booster_Syringe,
        },
        22,
        new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_ReinvigoratingElixir, 0 }, { ResearchCraftType.Research_RehydrationElixir, 0 }, { ResearchCraftType.Research_Omega3, 0 } }, 5000, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_AdvancedAntibiotics, 2 }, { WarehouseItemType.Booster_Antibiotics, 2 },
            }, 720*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_ReinvigoratingElixir, 1 }, { ResearchCraftType.Research_RehydrationElixir, 1 }, { ResearchCraftType.Research_Omega3, 1 } }, 6000, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_AdvancedAntibiotics, 3 }, { WarehouseItemType.Booster_Antibiotics, 3 },
            }, 1440*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_ReinvigoratingElixir, 2 }, { ResearchCraftType.Research_RehydrationElixir, 2 }, { ResearchCraftType.Research_Omega3, 2 } }, 7000, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_AdvancedAntibiotics, 4 }, { WarehouseItemType.Booster_Antibiotics, 4 },
            }, 1440*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_ReinvigoratingElixir, 3 }, { ResearchCraftType.Research_RehydrationElixir, 3 }, { ResearchCraftType.Research_Omega3, 3 } }, 8000, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_AdvancedAntibiotics, 5 }, { WarehouseItemType.Booster_Antibiotics, 5 },
            }, 1440*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_ReinvigoratingElixir, 4 }, { ResearchCraftType.Research_RehydrationElixir, 4 }, { ResearchCraftType.Research_Omega3, 4 } }, 9000, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Craft_AdvancedAntibiotics, 6 }, { WarehouseItemType.Booster_Antibiotics, 6 },
                }, 1440*60),
        });
    /// <summary>
    /// Top tier, gated on Research_Aminoacids and Research_SuperAntibiotics. Craft_BetaBlocker
    /// already contains vitamin complex, and vitamin complex is listed here again, so its value
    /// enters this sum twice.
    /// </summary>
    private static readonly CraftingRecipe calciumBlockers = new CraftingRecipe(WarehouseItemType.Craft_CalciumBlockers,
        new List<WarehouseItemType> { WarehouseItemType.Craft_BetaBlocker, WarehouseItemType.Craft_VitaminComplex, WarehouseItemType.Booster_Painkillers, WarehouseItemType.Booster_Painkillers },
        25,
        new List<CraftingRecipeLevelDefinition> {
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Aminoacids, 0 }, { ResearchCraftType.Research_SuperAntibiotics, 0 } }, 6000, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_ReinvigoratingElixir, 1 }, { WarehouseItemType.Booster_Infusion, 2 }, { WarehouseItemType.Craft_Corticosteroids, 1 },
            }, 1440*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Aminoacids, 1 }, { ResearchCraftType.Research_SuperAntibiotics, 1 } }, 7200, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_ReinvigoratingElixir, 2 }, { WarehouseItemType.Booster_Infusion, 3 }, { WarehouseItemType.Craft_Corticosteroids, 2 },
            }, 2880*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Aminoacids, 2 }, { ResearchCraftType.Research_SuperAntibiotics, 2 } }, 8400, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_ReinvigoratingElixir, 3 }, { WarehouseItemType.Booster_Infusion, 4 }, { WarehouseItemType.Craft_Corticosteroids, 3 },
            }, 2880*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Aminoacids, 3 }, { ResearchCraftType.Research_SuperAntibiotics, 3 } }, 9600, new Dictionary<WarehouseItemType, int> {
                { WarehouseItemType.Craft_ReinvigoratingElixir, 4 }, { WarehouseItemType.Booster_Infusion, 5 }, { WarehouseItemType.Craft_Corticosteroids, 4 },
            }, 2880*60),
            new CraftingRecipeLevelDefinition(new Dictionary<ResearchCraftType, int> { { ResearchCraftType.Research_Aminoacids, 4 }, { ResearchCraftType.Research_SuperAntibiotics, 4 } }, 10800, new Dictionary<WarehouseItemType, int> {
                    { WarehouseItemType.Craft_ReinvigoratingElixir, 5 }, { WarehouseItemType.Booster_Infusion, 6 }, { WarehouseItemType.Craft_Corticosteroids, 5 },
                }, 2880*60),
        });

    /// <summary>
    /// Maps each research key to its recipe and is filled once by CreateItemDefinitions. Every
    /// getter and the valuation go through it, so it must be filled before any of them run. It is
    /// public and not readonly, so other code can replace or modify it after setup.
    /// </summary>
    public static Dictionary<ResearchCraftType, CraftingRecipe> ResearchCraftDefinitions;

    /// <summary>
    /// Runs once, on first access to the class. The static field initializers above have already
    /// run in textual order by then, so every recipe object exists before it is registered.
    /// </summary>
    static CraftingDefinition() {
        // Registration must come first. Valuation iterates the registry, and through
        // GetItemCraftingRecipe it also scans the registry to find the recipe behind a crafted
        // ingredient.
        CreateItemDefinitions();
        // Sets each recipe's Value and overwrites the warehouse price of the item that recipe
        // makes.
        CalculateRecipeFields();
    }

    /// <summary>
    /// Builds a fresh registry and adds all seventeen recipes. It then stamps each recipe's
    /// RecipeType with its key, so a recipe object can report which research entry owns it.
    /// </summary>
    private static void CreateItemDefinitions() {
        // The custom comparer compares keys by enum value and hashes them by their integer value.
        ResearchCraftDefinitions = new Dictionary<ResearchCraftType, CraftingRecipe>(new ResearchCraftItemComparer());
        // Add throws ArgumentException on a repeated key, so each research type can own only one
        // recipe.
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_BoosterTea, boosterTea);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_VitaminComplex, vitaminComplex);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_Corticosteroids, corticosteroids);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_RehydrationElixir, rehydrationElixir);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_ReinvigoratingElixir, reinvigoratingElixir);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_REMBoost, remBooster);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_Aminoacids, aminoacidBooster);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_Omega3, omega3);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_Anaesthetic, anaesthetic);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_Immunobooster, immunobooster);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_Neurostimulant, neurostimulant);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_AdvancedAntibiotics, advancedAntibiotics);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_BetaBlocker, betaBlocker);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_Diazepam, diazepam);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_SuperAntibiotics, superAntibiotics);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_CalciumBlockers, calciumBlockers);
        ResearchCraftDefinitions.Add(ResearchCraftType.Research_CaffeineExtract, caffeineExtract);

        // Setting a property on each value changes neither the keys nor the count of the
        // dictionary, so doing it while enumerating is allowed.
        foreach(var r in ResearchCraftDefinitions) {
            r.Value.RecipeType = r.Key;
        }
    }

    /// <summary>
    /// Equality comparer for the research enum: two keys are equal exactly when their values match.
    /// The hash is the key cast to int; for example, a member whose underlying value is 5 hashes to
    /// 5.
    /// </summary>
    public class ResearchCraftItemComparer : IEqualityComparer<ResearchCraftType> {
        #region IEqualityComparer implementation
        public bool Equals(ResearchCraftType x, ResearchCraftType y) {
            return x == y;
        }

        public int GetHashCode(ResearchCraftType obj) {
            return (int)obj;
        }
        #endregion
    }

    /// <summary>
    /// Values every registered recipe in the registry's enumeration order. A recipe that was
    /// already valued through recursion from an earlier one is valued again when the loop reaches
    /// it, and its sum is rebuilt from the prices current at that moment.
    /// </summary>
    public static void CalculateRecipeFields() {
        foreach(var itemDef in ResearchCraftDefinitions) {
            var researchType = itemDef.Key;
            CalculateRecipeValue(researchType);
        }
    }

    /// <summary>
    /// Sums the warehouse price of each ingredient entry, counting repeats once per entry. An entry
    /// whose price reads exactly zero is treated as not yet priced: the recipe that makes it is
    /// found and valued first, which stores its price, and the price is then read again. Example,
    /// caffeine extract: the first Craft_BoosterTea entry, if still zero, triggers the booster tea
    /// recipe; the second entry then reads the stored price directly.
    /// </summary>
    private static void CalculateRecipeValue(ResearchCraftType recipeType) {
        // With an empty ingredient list the value would stay 0; every recipe here has four
        // entries.
        float value = 0;
        var recipe = GetCraftRecipeDefinition(recipeType);
        for (int i = 0; i < recipe.Ingredients.Count; i++) {
            var ingredient = recipe.Ingredients[i];
            var ingredPrice = WarehouseItemDefinition.GetItemPrice(ingredient);
            // Only an exact 0f triggers recursion. A crafted item that already has any nonzero
            // price, even one left from an earlier run, is used as stored.
            if (ingredPrice == 0f) {
                // Maps the ingredient item back to the research key of the recipe whose Result is
                // that item.
                var recipeIngred = GetItemCraftingRecipe(ingredient);
                // The depth follows the ingredient chain. For this table it is at most four
                // recipes: super antibiotics, advanced antibiotics, corticosteroids, booster tea.
                CalculateRecipeValue(recipeIngred);
                // Read again after the nested call, whose UpdateRecipe has written the price of
                // the item that recipe makes.
                ingredPrice = WarehouseItemDefinition.GetItemPrice(ingredient);
            }
            // A repeated ingredient is added once per entry, so two vitamins add the vitamin price
            // twice.
            value += ingredPrice;
        }
        // Stores the sum on the recipe and as its result item's price. Later recipes that use this
        // item read that price instead of recursing.
        UpdateRecipe(recipe, value);
    }

    /// <summary>
    /// Writes the derived value to two places: the recipe's Value, which GetRecipeValue returns,
    /// and the Price of the warehouse definition for the recipe's Result item.
    /// </summary>
    private static void UpdateRecipe(CraftingRecipe recipe, float value) {
        recipe.Value = value;
        // Fetches the definition object of the crafted item; any price it held before is
        // overwritten on the next line.
        WarehouseItemDefinition wid = WarehouseItemDefinition.GetItemDefinition(recipe.Result);
        wid.Price = value;
    }

    /// <summary>
    /// Central lookup used by every getter and by the valuation. An unknown key, such as
    /// ResearchCraftType.None coming from GetItemCraftingRecipe for an item no recipe makes, logs
    /// an error to the Unity console and yields null. Each caller turns that null into its own
    /// sentinel.
    /// </summary>
    public static CraftingRecipe GetCraftRecipeDefinition(ResearchCraftType researchType) {
        if (ResearchCraftDefinitions.ContainsKey(researchType)) {
            return ResearchCraftDefinitions[researchType];
        } else {
            Debug.LogError("No crafting (research) item definition for " + researchType);
        }
        return null;
    }

    /// <summary>
    /// Reads UpgradeTime of the level entry at index level. An unknown key gives -1, and a level
    /// past the last entry gives the last entry's time. A negative level, or a recipe with no
    /// entries, gives 0. With five entries, level 9 is clamped to entry 4 and returns the same time
    /// as level 4.
    /// </summary>
    public static float GetRecipeUpgradeTime(ResearchCraftType itemType, int level) {
        var recipe = GetCraftRecipeDefinition(itemType);
        if(recipe == null) {
            return -1f;
        }
        // Clamp: any level at or beyond the entry count reads the last entry, so asking for the
        // level after the maximum returns the final level's data. The Count > 0 guard keeps an
        // empty list from being indexed at -1.
        if (level >= recipe.RecipeLevelDefinitions.Count && recipe.RecipeLevelDefinitions.Count > 0) {
            // level not available
            return recipe.RecipeLevelDefinitions[recipe.RecipeLevelDefinitions.Count - 1].UpgradeTime;
        }
        // Reached only for a negative level or an empty entry list.
        if (level < 0 || level >= recipe.RecipeLevelDefinitions.Count) {
            return 0;
        }
        // The valid range is 0 to Count - 1, which is 0 to 4 for every recipe in this table.
        return recipe.RecipeLevelDefinitions[level].UpgradeTime;
    }

    /// <summary>
    /// Returns the recipe's Ingredients list, or null for an unknown key. Repeats in the list
    /// matter to callers: caffeine extract lists Craft_BoosterTea twice and rehydration elixir does
    /// too.
    /// </summary>
    public static List<WarehouseItemType> GetIngredients(ResearchCraftType craftType) {
        var recipe = GetCraftRecipeDefinition(craftType);
        if(recipe == null) {
            return null;
        }
        // Each recipe here returns four entries.
        return recipe.Ingredients;
    }

    /// <summary>
    /// Applies the same clamping as GetRecipeUpgradeTime to the UpgradeIngredients of a level
    /// entry. It returns null for an unknown key, a negative level or an empty list. The dictionary
    /// held by an entry can itself be null, so callers must handle null either way.
    /// </summary>
    public static Dictionary<WarehouseItemType, int> GetResearchUnlockIngredients(ResearchCraftType craftType, int level) {
        var recipe = GetCraftRecipeDefinition(craftType);
        if (recipe == null) {
            return null;
        }

        // A level past the end reads the final entry's ingredient dictionary.
        if (level >= recipe.RecipeLevelDefinitions.Count && recipe.RecipeLevelDefinitions.Count > 0) {
            // level not available
            return recipe.RecipeLevelDefinitions[recipe.RecipeLevelDefinitions.Count - 1].UpgradeIngredients;
        }

        // A negative level or an empty entry list gives no dictionary.
        if (level < 0 || level >= recipe.RecipeLevelDefinitions.Count) {
            return null;
        }

        return recipe.RecipeLevelDefinitions[level].UpgradeIngredients;
    }

    /// <summary>
    /// Returns the recipe's UnlockLevel as stored, or -1 for an unknown key. It takes no level
    /// argument because the value is one per recipe, not per upgrade level.
    /// </summary>
    public static int GetResearchUnlockLevel(ResearchCraftType craftType) {
        var recipe = GetCraftRecipeDefinition(craftType);
        if (recipe == null) {
            return -1;
        }
        return recipe.UnlockLevel;
    }

    /// <summary>
    /// Reads UpgradePrice with the same clamping. An unknown key, a negative level or an empty list
    /// all give 0, so the result alone cannot tell a missing recipe from a zero price.
    /// </summary>
    public static int GetResearchUnlockPrice(ResearchCraftType craftType, int level) {
        var recipe = GetCraftRecipeDefinition(craftType);
        if (recipe == null) {
            return 0;
        }

        // A level past the end reads the final entry's price.
        if (level >= recipe.RecipeLevelDefinitions.Count && recipe.RecipeLevelDefinitions.Count > 0) {
            // level not available
            return recipe.RecipeLevelDefinitions[recipe.RecipeLevelDefinitions.Count - 1].UpgradePrice;
        }

        // Both the negative-level case and the empty-list case fall through to 0 here.
        if (level < 0 || level >= recipe.RecipeLevelDefinitions.Count) {
            return 0;
        }

        return recipe.RecipeLevelDefinitions[level].UpgradePrice;
    }

    /// <summary>
    /// Returns the sum that CalculateRecipeValue stored, or 0 for an unknown key. Since the static
    /// constructor runs the valuation, the value is already set by the time any caller reaches
    /// this.
    /// </summary>
    public static float GetRecipeValue(ResearchCraftType craftType) {
        var recipe = GetCraftRecipeDefinition(craftType);
        if (recipe == null) {
            return 0;
        }
        return recipe.Value;
    }

    /// <summary>
    /// Reads the research-level dictionary of a level entry with the same clamping, or null for an
    /// unknown key, a negative level or an empty list. In this table entry n asks for each listed
    /// research at level n; for example, anaesthetic's entry 2 needs vitamin complex and
    /// corticosteroids both at level 2. Booster tea's entries hold null, so null can also mean no
    /// requirement.
    /// </summary>
    public static Dictionary<ResearchCraftType, int> GetRecipeRequiredTechs(ResearchCraftType craftType, int level) {
        var recipe = GetCraftRecipeDefinition(craftType);
        if (recipe == null) {
            return null;
        }

        // A level past the end reads the final entry's requirements, for this table level 4 of
        // each listed research.
        if (level >= recipe.RecipeLevelDefinitions.Count && recipe.RecipeLevelDefinitions.Count > 0) {
            // level not available
            return recipe.RecipeLevelDefinitions[recipe.RecipeLevelDefinitions.Count - 1].UpgradeRequiredTechLevels;
        }

        // A negative level or an empty entry list gives null, which is the same result as an entry
        // with no requirements.
        if (level < 0 || level >= recipe.RecipeLevelDefinitions.Count) {
            return null;
        }

        return recipe.RecipeLevelDefinitions[level].UpgradeRequiredTechLevels;
    }

    /// <summary>
    /// Reverse lookup by a linear scan of the registry. It returns the key of the first recipe
    /// whose Result equals the item, or ResearchCraftType.None when no recipe makes it. The scan
    /// covers seventeen recipes here and runs once for each zero-priced ingredient during
    /// valuation.
    /// </summary>
    public static ResearchCraftType GetItemCraftingRecipe(WarehouseItemType whItem) {
        foreach(var r in ResearchCraftDefinitions) {
            var recipe = r.Value;
            if (recipe.Result == whItem) {
                return r.Key;
            }
        }
        // None is not a registered key, so passing it on to GetCraftRecipeDefinition logs an error
        // and yields null.
        return ResearchCraftType.None;
    }

    /// <summary>
    /// True exactly when some registered recipe's Result is this item; it reuses the same scan as
    /// GetItemCraftingRecipe.
    /// </summary>
    public static bool IsItemCraftable(WarehouseItemType whItem) {
        return !(GetItemCraftingRecipe(whItem) == ResearchCraftType.None);
    }

    /// <summary>
    /// Returns the highest valid level index, Count - 1, which is 4 for every recipe here since
    /// each has five level entries. An empty list also gives -1, the same value as an unknown key.
    /// </summary>
    public static int GetMaxLevel(ResearchCraftType craftType) {
        var recipe = GetCraftRecipeDefinition(craftType);
        if (recipe == null) {
            return -1;
        }
        
        return recipe.RecipeLevelDefinitions.Count - 1;
    }
}
