/*
 * Holds the static catalog of placeable props. Each prop type maps to one PropDefinition, which
 * carries the settings that apply to the whole type (walkable, interactable, rotatable, footprint,
 * collider size, interaction offset) and an ordered list of PropVariationDefinition entries. Each
 * entry holds its own localization keys, model path, price, currency, unlock level and gameplay
 * modifiers. Field initializers build every variation and definition in textual order. The static
 * constructor then registers the definitions by PropType in PropDefinitions and derives the two
 * maximum walk modifiers across all variations. Callers pass a PropType and a variation index to
 * the static getters, which clamp the index into the list, so list order fixes what every index,
 * unlock query and constant refers to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// One instance exists per prop type, created only by the static fields below and shared by every
/// caller. Because the fields are public and writable, changing one changes that prop type for the
/// whole game. The nested PropVariationDefinition holds everything that differs between variations
/// of the same type.
/// </summary>
public class PropDefinition
{
    /// <summary>
    /// A localization key for the type as a whole rather than for one variation. GetPropName and
    /// GetPropPluralName fall back to it when they are given a negative variation.
    /// </summary>
    public string GenericName;
    public string GenericPluralName;

    /// <summary>
    /// Set true only for the room center props in this catalog. Every purchasable prop, the lobby
    /// desk and the construction sites keep the default false.
    /// </summary>
    public bool IsWalkable;
    /// <summary>
    /// Set true for bins, vending machines and waiting benches. GetIsPropInteractable reports it
    /// unchanged.
    /// </summary>
    public bool IsInteractable;
    /// <summary>
    /// Applies to every variation of the type. Bins use 20, vending machines 2, and benches leave
    /// it at 0 even though they are interactable.
    /// </summary>
    public float InteractionTime;

    /// <summary>
    /// Plants, bins and statues pass false. Vending machines, benches, construction sites and room
    /// center props pass true. The lobby desk keeps the constructor default of true.
    /// </summary>
    public bool IsRotatable;

    /// <summary>
    /// Offsets of the cells the prop occupies, relative to its origin cell. When the constructor
    /// receives null, this refers to the shared DefaultPropShape list rather than a copy.
    /// </summary>
    public List<Vector2> Shape;
    /// <summary>
    /// Returned as stored by GetPropInteractionPosition. The constructor replaces a zero vector
    /// with (1, 1), so this field never holds (0, 0).
    /// </summary>
    public Vector2 InteractionOffset;
    /// <summary>
    /// The constructor replaces a zero vector with (1, 1). No definition here passes a size, so
    /// every prop type ends up with a (1, 1) collider.
    /// </summary>
    public Vector2 ColliderSize;

    /// <summary>
    /// The position of an entry in this list is its variation index everywhere in the file: model
    /// lookup, unlock queries, prices and names all address variations by it.
    /// </summary>
    public List<PropVariationDefinition> Variations;

    /// <summary>
    /// Assigned once in the static constructor as the largest HappinessWalkModifier over all
    /// variations of all registered types. With the current data that is 30, from the doctor and
    /// Dracula statues.
    /// </summary>
    public static readonly int MaxHappinessWalkModifier;
    /// <summary>
    /// Assigned in the static constructor the same way for HealthLossWalkModifier. With the current
    /// data that is 29, from the doctor statue, just above Dracula's 28.
    /// </summary>
    public static readonly int MaxHealthLossWalkModifier;

    /// <summary>
    /// Every optional argument has a default, so the catalog entries below name only the settings
    /// that differ. Three of those defaults (null shape, zero offset, zero collider) are only
    /// markers that are replaced in the body.
    /// </summary>
    public PropDefinition(List<PropVariationDefinition> variations, string genericName = "", string pluralName = "",
        List<Vector2> shape = null, bool isWalkable = false, bool isInteractable = false, float interactionTime = 0.0f,
        bool isRotatable = true, Vector2 interactionOffset = new Vector2(), Vector2 colliderSize = new Vector2())
    {
        // The list reference is stored as given. The catalog lists are built inline and never
        // reused, so each definition owns its own list.
        Variations = variations;

        GenericName = genericName;
        GenericPluralName = pluralName;

        IsWalkable = isWalkable;
        IsInteractable = isInteractable;
        InteractionTime = interactionTime;

        IsRotatable = isRotatable;

        // This relies on DefaultPropShape already being set. Static field initializers run in
        // textual order, and every definition field is declared below DefaultPropShape, so it is
        // non-null by the time any of them runs.
        if (shape == null)
        {
            // Every definition built without a shape ends up holding this same list instance. A
            // change made through one definition's Shape therefore shows up in all of them.
            shape = DefaultPropShape;
        }
        Shape = shape;

        // A zero vector means "not given", so (0, 0) cannot be chosen as an offset. Passing it
        // yields (1, 1). Vending machines and benches pass (-1, 0), which is kept.
        if (interactionOffset == new Vector2())
        {
            interactionOffset = new Vector2(1, 1);
        }
        InteractionOffset = interactionOffset;

        // Uses the same zero-means-unset rule as the offset. A requested size of (0, 0) becomes
        // (1, 1).
        if (colliderSize == new Vector2())
        {
            colliderSize = new Vector2(1, 1);
        }
        ColliderSize = colliderSize;
    }

    /// <summary>
    /// A single-cell footprint at the origin. It must stay declared above every definition field,
    /// because the constructor reads it during their initialization.
    /// </summary>
    public static readonly List<Vector2> DefaultPropShape = new List<Vector2> { new Vector2(0, 0) };


    //===================================================================================================================================
    //Props
    //===================================================================================================================================

    //===================================================================================================================================
    //Plants
    //===================================================================================================================================
    private static PropVariationDefinition PlantVariation_Basic = new PropVariationDefinition(
        "PROP_DEF_PLANT_POTTED_NAME",
        "PROP_DEF_PLANT_POTTED_PLURAL",
        "Plants/Plant_1",
        "plant_00_ui",
        "PROP_DEF_PLANT_POTTED_DESC",
        200,
        1,
        Currency.Regular,
        healthLossWalkModifier: 3,
        globalBeauty: 4,
        beautyRange: 4);

    /// <summary>
    /// Positional arguments are, in order: name key, plural key, model path (prefixed with "Props/"
    /// by the constructor), icon name, description key, price and unlock level, then the currency.
    /// For example, this entry costs 500 Regular, unlocks at level 2 and sits at index 1 of the
    /// plant list.
    /// </summary>
    private static PropVariationDefinition PlantVariation_Large = new PropVariationDefinition(
        "PROP_DEF_PLANT_LARGE_POTTED_NAME",
        "PROP_DEF_PLANT_LARGE_POTTED_PLURAL",
        "Plants/Plant_Large_1",
        "plant_01_ui",
        "PROP_DEF_PLANT_LARGE_POTTED_DESC",
        500,
        2,
        Currency.Regular,
        healthLossWalkModifier: 6,
        globalBeauty: 8,
        beautyRange:5);

    /// <summary>
    /// Holds index 2 of the plant list and unlocks at level 3. Its walk health-loss of 12 and
    /// beauty of 18 are read through the per-variation getters below.
    /// </summary>
    private static PropVariationDefinition PlantVariation_WhiteBush = new PropVariationDefinition(
        "PROP_DEF_PLANT_WHITE_BUSH_NAME",
        "PROP_DEF_PLANT_WHITE_BUSH_PLURAL",
        "Plants/Plant_Bush_White_1",
        "plant_06_ui",
        "PROP_DEF_PLANT_WHITE_BUSH_DESC",
        1400,
        3,
        Currency.Regular,
        healthLossWalkModifier: 12,
        globalBeauty: 18,
        beautyRange: 5);

    /// <summary>
    /// Unlocks at level 6, the same level as the cactus at index 5.
    /// GetPropVariationWhichUnlocksAtLevel returns the first match, so for level 6 it reports this
    /// entry at index 3.
    /// </summary>
    private static PropVariationDefinition PlantVariation_Bamboo = new PropVariationDefinition(
        "PROP_DEF_PLANT_BAMBOO_NAME",
        "PROP_DEF_PLANT_BAMBOO_PLURAL",
        "Plants/Plant_Bamboo_1",
        "plant_04_ui",
        "PROP_DEF_PLANT_BAMBOO_DESC",
        800,
        6,
        Currency.Regular,
        healthLossWalkModifier: 5,
        globalBeauty: 12,
        beautyRange: 8);

    /// <summary>
    /// Placed after the bamboo in the list although it unlocks one level earlier, at level 5.
    /// Lookups go by list position, not by unlock level, so this entry is index 4.
    /// </summary>
    private static PropVariationDefinition PlantVariation_SmallCactus = new PropVariationDefinition(
        "PROP_DEF_PLANT_CACTUS_SMALL_NAME",
        "PROP_DEF_PLANT_CACTUS_SMALL_PLURAL",
        "Plants/Plant_Cactus_2",
        "plant_03_ui",
        "PROP_DEF_PLANT_CACTUS_SMALL_DESC",
        1200,
        5,
        Currency.Regular,
        healthLossWalkModifier: 9,
        globalBeauty: 16,
        beautyRange: 6);

    /// <summary>
    /// Index 5 of the plant list. At level 6 it is shadowed by the bamboo at index 3 in
    /// GetPropVariationWhichUnlocksAtLevel, but GetUnlockedPropVariations lists both once the
    /// player reaches level 6.
    /// </summary>
    private static PropVariationDefinition PlantVariation_Cactus = new PropVariationDefinition(
        "PROP_DEF_PLANT_CACTUS_NAME",
        "PROP_DEF_PLANT_CACTUS_PLURAL",
        "Plants/Plant_Cactus_1",
        "plant_02_ui",
        "PROP_DEF_PLANT_CACTUS_DESC",
        1800,
        6,
        Currency.Regular,
        healthLossWalkModifier: 10,
        globalBeauty: 22,
        beautyRange: 7);

    /// <summary>
    /// Unlocks at level 7 at index 6, ahead of the pumpkin at index 13 with the same level. At
    /// level 7 the unlock query therefore reports this entry and not the extra-content pumpkin.
    /// </summary>
    private static PropVariationDefinition PlantVariation_RedBush = new PropVariationDefinition(
        "PROP_DEF_PLANT_RED_BUSH_NAME",
        "PROP_DEF_PLANT_RED_BUSH_PLURAL",
        "Plants/Plant_Bush_Red_1",
        "plant_05_ui",
        "PROP_DEF_PLANT_RED_BUSH_DESC",
        2500,
        7,
        Currency.Regular,
        healthLossWalkModifier: 18,
        globalBeauty: 30,
        beautyRange: 5);

    /// <summary>
    /// Price 2850 and unlock level 25 share one line here. The remaining named arguments follow the
    /// same pattern as the other plants.
    /// </summary>
    private static PropVariationDefinition PlantVariation_Pot1 = new PropVariationDefinition(
        "PROP_DEF_PLANT_RED_BUSH_NAME",
        "PROP_DEF_PLANT_RED_BUSH_PLURAL",
        "Plants/Plant_Pottery_1",
        "pottery_003_ui",
        "PROP_DEF_PLANT_RED_BUSH_DESC",
        2850, 25,
        Currency.Regular,
        healthLossWalkModifier: 20,
        globalBeauty: 22,
        beautyRange: 5);

    /// <summary>
    /// This price is counted in Premium currency. The 12 is not comparable to the 2850 Regular
    /// above: GetPropPrice returns the bare number and GetPropCurrency tells which unit it is in.
    /// </summary>
    private static PropVariationDefinition PlantVariation_Pot2 = new PropVariationDefinition(
        "PROP_DEF_PLANT_WHITE_BUSH_NAME",
        "PROP_DEF_PLANT_WHITE_BUSH_PLURAL",
        "Plants/Plant_Pottery_2",
        "pottery_006_ui",
        "PROP_DEF_PLANT_WHITE_BUSH_DESC",
        12, 28,
        Currency.Premium,
        healthLossWalkModifier: 23,
        globalBeauty: 40,
        beautyRange: 6);
    /// <summary>
    /// Index 9 of the plant list; it unlocks at level 30, the highest plant unlock level.
    /// </summary>
    private static PropVariationDefinition PlantVariation_Pot3 = new PropVariationDefinition(
        "PROP_DEF_PLANT_YELLOW_LILY_NAME",
        "PROP_DEF_PLANT_YELLOW_LILY_PLURAL",
        "Plants/Plant_Pottery_3",
        "pottery_002_ui",
        "PROP_DEF_PLANT_YELLOW_LILY_DESC",
        3500,
        30,
        Currency.Regular,
        healthLossWalkModifier: 20,
        globalBeauty: 40,
        beautyRange: 6);
    /// <summary>
    /// Unlock levels in the pottery block are not in list order (25, 28, 30, 27, 29, 22). Index 10
    /// here unlocks at 27.
    /// </summary>
    private static PropVariationDefinition PlantVariation_Pot4 = new PropVariationDefinition(
        "PROP_DEF_PLANT_POTTED_DAISIES_NAME",
        "PROP_DEF_PLANT_POTTED_DAISIES_PLURAL",
        "Plants/Plant_Pottery_4",
        "pottery_005_ui",
        "PROP_DEF_PLANT_POTTED_DAISIES_DESC",
        2250, 27,
        Currency.Regular,
        healthLossWalkModifier: 18,
        globalBeauty: 30,
        beautyRange: 7);
    /// <summary>
    /// A second Premium entry at 12; it unlocks at level 29 with the highest plant beauty, 45.
    /// </summary>
    private static PropVariationDefinition PlantVariation_Pot5 = new PropVariationDefinition(
        "PROP_DEF_PLANT_YELLOW_BAMBOO_NAME",
        "PROP_DEF_PLANT_YELLOW_BAMBOO_PLURAL",
        "Plants/Plant_Pottery_5",
        "pottery_007_ui",
        "PROP_DEF_PLANT_YELLOW_BAMBOO_DESC",
        12, 29,
        Currency.Premium,
        healthLossWalkModifier: 23,
        globalBeauty: 45,
        beautyRange: 6);
    /// <summary>
    /// Index 12 of the plant list. It unlocks at level 22, earlier than every other pottery entry
    /// even though it comes last among them.
    /// </summary>
    private static PropVariationDefinition PlantVariation_Pot6 = new PropVariationDefinition(
        "PROP_DEF_PLANT_SMALL_POTTED_DAISIES_NAME",
        "PROP_DEF_PLANT_SMALL_POTTED_DAISIES_PLURAL",
        "Plants/Plant_Pottery_6",
        "pottery_004_ui",
        "PROP_DEF_PLANT_SMALL_POTTED_DAISIES_DESC",
        1900, 22,
        Currency.Regular,
        healthLossWalkModifier: 11,
        globalBeauty: 32,
        beautyRange: 5);

    /// <summary>
    /// Marked as extra content, which GetPropsWhichUnlockAtLevel filters out unless the caller asks
    /// for it. It is index 13. It also shares level 7 with the red bush, which the unlock query
    /// finds first.
    /// </summary>
    private static PropVariationDefinition PlantVariation_Pumpkin = new PropVariationDefinition(
        "PROP_DEF_PLANT_PUMPKIN_NAME",
        "PROP_DEF_PLANT_PUMPKIN_PLURAL",
        "Plants/Plant_Pumpkin",
        "pumpkin_inside_ui",
        "PROP_DEF_PLANT_PUMPKIN_DESC",
        3500,
        7,
        Currency.Regular,
        healthLossWalkModifier: 20,
        globalBeauty: 40,
        beautyRange: 4,
        isExtraContent: true);

    /// <summary>
    /// Fourteen variations at indexes 0 to 13. The type is neither rotatable nor interactable and
    /// uses the default single-cell shape. Inserting or reordering entries changes which plant
    /// every existing index selects.
    /// </summary>
    private static PropDefinition PlantDefinition = new PropDefinition(
        new List<PropVariationDefinition>
        {
            PlantVariation_Basic,
            PlantVariation_Large,
            PlantVariation_WhiteBush,
            PlantVariation_Bamboo,
            PlantVariation_SmallCactus,
            PlantVariation_Cactus,
            PlantVariation_RedBush,
            PlantVariation_Pot1,
            PlantVariation_Pot2,
            PlantVariation_Pot3,
            PlantVariation_Pot4,
            PlantVariation_Pot5,
            PlantVariation_Pot6,
            PlantVariation_Pumpkin,
        },
        "PROP_DEF_GENERIC_PLANT_NAME",
        "PROP_DEF_GENERIC_PLANT_PLURAL_NAME",
        isRotatable: false);

    //===================================================================================================================================
    //Bins
    //===================================================================================================================================
    private static PropVariationDefinition BinVariation_Small = new PropVariationDefinition(
        "PROP_DEF_BIN_SMALL_NAME",
        "PROP_DEF_BIN_SMALL_PLURAL",
        "Bins/small_bin",
        "small_trash_can_ui",
        "PROP_DEF_BIN_SMALL_DESC",
        800,
        5,
        Currency.Regular,
        healthLossWalkModifier: 0,
        globalBeauty: 4,
        filthWalkModifier: 20,
        filthCapacity: 75,
        beautyRange: 5);

    /// <summary>
    /// Index 1 of the bin list. Only bins set filthWalkModifier and filthCapacity, so
    /// GetPropFilthWalkModifier and GetPropFilthCapacity return 0 for every other type.
    /// </summary>
    private static PropVariationDefinition BinVariation_Medium = new PropVariationDefinition(
        "PROP_DEF_BIN_MEDIUM_NAME",
        "PROP_DEF_BIN_MEDIUM_PLURAL",
        "Bins/medium_bin",
        "medium_trash_can_ui",
        "PROP_DEF_BIN_MEDIUM_DESC",
        1750,
        10,
        Currency.Regular,
        healthLossWalkModifier: 0,
        globalBeauty: 4,
        filthWalkModifier: 20,
        filthCapacity: 95,
        beautyRange: 6);

    /// <summary>
    /// Interaction time lives on the type, so both bin sizes share the 20.0 value. Only capacity
    /// and the other per-variation numbers differ between them.
    /// </summary>
    private static PropDefinition BinDefinition = new PropDefinition(
        new List<PropVariationDefinition>
        {
            BinVariation_Small,
            BinVariation_Medium,
        },
        "PROP_DEF_GENERIC_BIN_NAME",
        "PROP_DEF_GENERIC_BIN_PLURAL_NAME",
        isInteractable: true,
        interactionTime: 20.0f,
        isRotatable: false);

    //===================================================================================================================================
    //Vending machines
    //===================================================================================================================================

    //Vending machines must share initial indexes
    private static readonly PropVariationDefinition
        VendingMachine_Drinks = new PropVariationDefinition(
            "PROP_DEF_DRINKS_MACHINE_NAME",
            "PROP_DEF_DRINKS_MACHINE_PLURAL",
            "DrinkMachine_1",
            "drinks_machine_front_00_ui",
            "PROP_DEF_DRINKS_MACHINE_DESC",
            800,
            4,
            Currency.Regular,
            happinessOnUse: 3,
            globalBeauty: 8,
            useCost: 10);

    /// <summary>
    /// Index 1, matching VendingMachineCoffee below. useCost is set only on vending machines, so
    /// GetPropUseCost returns 0 for every other type.
    /// </summary>
    private static readonly PropVariationDefinition
        VendingMachine_Coffee = new PropVariationDefinition(
            "PROP_DEF_COFFEE_MACHINE_NAME",
            "PROP_DEF_COFFEE_MACHINE_PLURAL",
            "CoffeeMachine_1",
            "coffe_machine_front_00_ui",
            "PROP_DEF_COFFEE_MACHINE_DESC",
            2000,
            6,
            Currency.Regular,
            happinessOnUse: 6,
            globalBeauty: 17,
            useCost: 20);

    /// <summary>
    /// Index 2, matching VendingMachineSnacks. It has the highest happiness on use (9) and the
    /// highest use cost (35) of the three machines.
    /// </summary>
    private static readonly PropVariationDefinition
        VendingMachine_Snacks = new PropVariationDefinition(
            "PROP_DEF_SNACKS_MACHINE_NAME",
            "PROP_DEF_SNACKS_MACHINE_PLURAL",
            "SnacksMachine_1",
            "snacks_machine_front_00_ui",
            "PROP_DEF_SNACKS_MACHINE_DESC",
            3500,
            12,
            Currency.Regular,
            happinessOnUse: 9,
            globalBeauty: 28,
            useCost: 35);

    /// <summary>
    /// These constants name positions in VendingMachineDefinition's variation list. They stay
    /// correct only while the drinks, coffee and snacks entries keep the order 0, 1, 2.
    /// </summary>
    public const int VendingMachineDrinks = 0;
    public const int VendingMachineCoffee = 1;
    public const int VendingMachineSnacks = 2;

    /// <summary>
    /// Rotatable and interactable with a two-unit interaction time. The (-1, 0) offset is non-zero,
    /// so the constructor keeps it rather than substituting (1, 1).
    /// </summary>
    private static readonly PropDefinition VendingMachineDefinition = new PropDefinition(
        new List<PropVariationDefinition>
        {
            VendingMachine_Drinks,
            VendingMachine_Coffee,
            VendingMachine_Snacks
        },
        "PROP_DEF_GENERIC_VENDING_NAME",
        "PROP_DEF_GENERIC_VENDING_PLURAL_NAME",
        isInteractable: true,
        interactionTime: 2.0f,
        isRotatable: true,
        interactionOffset: new Vector2(-1,0));

    //===================================================================================================================================
    //Benches
    //===================================================================================================================================
    public static readonly PropVariationDefinition BenchDefinition1 = new PropVariationDefinition(
        "PROP_DEF_BASIC_BENCH_NAME",
        "PROP_DEF_BASIC_BENCH_PLURAL",
        "Benches/WaitingBench_1",
        "stool_02_blue_ui",
        "PROP_DEF_BASIC_BENCH_DESC",
        200,
        1,
        Currency.Regular,
        happinessOnUse: 1,
        globalBeauty: 2);
        
    /// <summary>
    /// The bench variations are public, unlike most other variations, so other code can reference
    /// these instances directly. The catalog still reaches them only through
    /// WaitingBenchDefinition's list.
    /// </summary>
    public static readonly PropVariationDefinition BenchDefinition2 = new PropVariationDefinition(
        "PROP_DEF_GREEN_BENCH_NAME",
        "PROP_DEF_GREEN_BENCH_PLURAL",
        "Benches/WaitingBench_2",
        "stool_02_green_ui",
        "PROP_DEF_GREEN_BENCH_DESC",
        450,
        2,
        Currency.Regular,
        happinessOnUse: 2,
        globalBeauty: 4);

    /// <summary>
    /// Premium-priced at 2, so its price is not comparable to the Regular 450 of the green bench.
    /// It unlocks at level 4 at index 2.
    /// </summary>
    public static readonly PropVariationDefinition BenchDefinition3 = new PropVariationDefinition(
        "PROP_DEF_BASIC_YELLOW_NAME",
        "PROP_DEF_BASIC_YELLOW_PLURAL",
        "Benches/WaitingBench_3",
        "stool_01_ui",
        "PROP_DEF_BASIC_YELLOW_DESC",
        2,
        4,
        Currency.Premium,
        happinessOnUse: 3,
        globalBeauty: 7);

    public static readonly PropVariationDefinition BenchDefinition4 = new PropVariationDefinition(
        "PROP_DEF_RED_BENCH_NAME",
        "PROP_DEF_RED_BENCH_PLURAL",
        "Benches/WaitingBench_4",
        "stool_03_ui",
        "PROP_DEF_RED_BENCH_DESC",
        3,
        5,
        Currency.Premium,
        happinessOnUse: 3,
        globalBeauty: 10);

    /// <summary>
    /// Index 4 of the bench list. A Premium price of 4 and unlock level 7 make it the first of the
    /// four fancy benches.
    /// </summary>
    public static readonly PropVariationDefinition FancyBenchDefinition1 = new PropVariationDefinition(
        "PROP_DEF_RECLINER_BENCH_NAME",
        "PROP_DEF_RECLINER_BENCH_PLURAL",
        "Benches/FancyWaitingBench_1",
        "chair_fancy_00_front_ui",
        "PROP_DEF_RECLINER_BENCH_DESC",
        4,
        7,
        Currency.Premium,
        happinessOnUse: 4,
        globalBeauty: 12);

    public static readonly PropVariationDefinition FancyBenchDefinition2 = new PropVariationDefinition(
        "PROP_DEF_FOLDING_BENCH_NAME",
        "PROP_DEF_FOLDING_BENCH_PLURAL",
        "Benches/FancyWaitingBench_2",
        "chair_00_front_ui",
        "PROP_DEF_FOLDING_BENCH_DESC",
        1200,
        9,
        Currency.Regular,
        happinessOnUse: 5,
        globalBeauty: 9);
        
    public static readonly PropVariationDefinition FancyBenchDefinition3 = new PropVariationDefinition(
        "PROP_DEF_WOODEN_BENCH_NAME",
        "PROP_DEF_WOODEN_BENCH_PLURAL",
        "Benches/FancyWaitingBench_3",
        "chair_fancy_01_front_ui",
        "PROP_DEF_WOODEN_BENCH_DESC",
        1800,
        13,
        Currency.Regular,
        happinessOnUse: 5,
        globalBeauty: 12);

    /// <summary>
    /// The last bench entry, index 7. It unlocks at level 19 with the highest bench happiness on
    /// use, 8.
    /// </summary>
    public static readonly PropVariationDefinition FancyBenchDefinition4 = new PropVariationDefinition(
        "PROP_DEF_SOFA_BENCH_NAME",
        "PROP_DEF_SOFA_BENCH_PLURAL",
        "Benches/FancyWaitingBench_4",
        "chair_fancy_02_front_ui",
        "PROP_DEF_SOFA_BENCH_DESC",
        5,
        19,
        Currency.Premium,
        happinessOnUse: 8,
        globalBeauty: 15);

    /// <summary>
    /// Eight variations at indexes 0 to 7. They are interactable, with interactionTime left at its
    /// default of 0, and share the (-1, 0) interaction offset with vending machines.
    /// </summary>
    private static PropDefinition WaitingBenchDefinition = new PropDefinition(
        new List<PropVariationDefinition>
        {
            BenchDefinition1,
            BenchDefinition2,
            BenchDefinition3,
            BenchDefinition4,
            FancyBenchDefinition1,
            FancyBenchDefinition2,
            FancyBenchDefinition3,
            FancyBenchDefinition4,
        },
        "PROP_DEF_GENERIC_BENCH_NAME",
        "PROP_DEF_GENERIC_BENCH_PLURAL_NAME",
        isInteractable: true,
        isRotatable: true,
        interactionOffset: new Vector2(-1, 0));

    //===================================================================================================================================
    //Statue
    //===================================================================================================================================
    private static PropVariationDefinition BasicStatueVariation = new PropVariationDefinition(
        "PROP_DEF_STATUE_NAME",
        "PROP_DEF_STATUE_PLURAL",
        "Statues/Statue_Basic",
        "statue_00_ui",
        "PROP_DEF_STATUE_DESC",
        2500,
        13,
        Currency.Regular,
        happinessOnUse: 0,
        happinessWalkModifier: 14,
        globalBeauty: 30,
        beautyRange: 6);

    /// <summary>
    /// Declared second but placed first in StatueDefinition's list, so this green curve statue is
    /// variation index 0 and the basic statue is index 1.
    /// </summary>
    private static PropVariationDefinition StatueVariationGreenCurve = new PropVariationDefinition(
        "PROP_DEF_STATUE_GREEN_CURVE_NAME",
        "PROP_DEF_STATUE_GREEN_CURVE_PLURAL",
        "Statues/Statue_Green_Curve",
        "statue_004_ui",
        "PROP_DEF_STATUE_GREEN_CURVE_DESC",
        2150,
        10,
        Currency.Regular,
        happinessOnUse: 0,
        happinessWalkModifier: 17,
        globalBeauty: 25,
        beautyRange: 4);
        
    /// <summary>
    /// The first statue with a walk health-loss modifier. Statues without one leave it at 0, which
    /// GetPropHealthLossWalkModifier returns unchanged.
    /// </summary>
    private static PropVariationDefinition StatueVariationFractal = new PropVariationDefinition(
        "PROP_DEF_STATUE_FRACTAL_NAME",
        "PROP_DEF_STATUE_FRACTAL_PLURAL",
        "Statues/Statue_Modern_Fractal",
        "statue_007_ui",
        "PROP_DEF_STATUE_FRACTAL_DESC",
        10,
        15,
        Currency.Premium,
        happinessOnUse: 0,
        happinessWalkModifier: 14,
        healthLossWalkModifier: 10,
        globalBeauty: 40,
        beautyRange: 7);
        
    private static PropVariationDefinition StatueVariationGrayMetal = new PropVariationDefinition(
        "PROP_DEF_STATUE_GRAY_METAL_NAME",
        "PROP_DEF_STATUE_GRAY_METAL_PLURAL",
        "Statues/Statue_Modern_Gray_Metal",
        "statue_modern_007_ui",
        "PROP_DEF_STATUE_GRAY_METAL_DESC",
        6000,
        17,
        Currency.Regular,
        happinessOnUse: 0,
        happinessWalkModifier: 17,
        globalBeauty: 45,
        beautyRange: 8);

    private static PropVariationDefinition StatueVariationRings = new PropVariationDefinition(
        "PROP_DEF_STATUE_RINGS_NAME",
        "PROP_DEF_STATUE_RINGS_PLURAL",
        "Statues/Statue_Rings",
        "statue_005_ui",
        "PROP_DEF_STATUE_RINGS_DESC",
        14,
        19,
        Currency.Premium,
        happinessOnUse: 0,
        happinessWalkModifier: 20,
        healthLossWalkModifier: 14,
        globalBeauty: 50,
        beautyRange: 6);
    
    private static PropVariationDefinition StatueVariationCoral = new PropVariationDefinition(
        "PROP_DEF_STATUE_CORAL_NAME",
        "PROP_DEF_STATUE_CORAL_PLURAL",
        "Statues/Statue_Coral",
        "modern_statue_004",
        "PROP_DEF_STATUE_CORAL_DESC",
        7000,
        27,
        Currency.Regular,
        happinessOnUse: 0,
        happinessWalkModifier: 19,
        globalBeauty: 50,
        beautyRange: 7);
        
    /// <summary>
    /// Its modifiers of 30 and 29 are the largest in the catalog, so they set
    /// MaxHappinessWalkModifier and MaxHealthLossWalkModifier in the static constructor.
    /// </summary>
    private static PropVariationDefinition StatueVariationDoctor = new PropVariationDefinition(
        "PROP_DEF_STATUE_DOCTOR_NAME",
        "PROP_DEF_STATUE_DOCTOR_PLURAL",
        "Statues/Statue_Doctor",
        "dr_sculpture_ui",
        "PROP_DEF_STATUE_DOCTOR_DESC",
        50,
        26,
        Currency.Premium,
        happinessOnUse: 0,
        happinessWalkModifier: 30,
        healthLossWalkModifier: 29,
        globalBeauty: 120,
        beautyRange: 9);

    private static PropVariationDefinition StatueVariationModernCircles = new PropVariationDefinition(
        "PROP_DEF_STATUE_MODERN_CIRCLES_NAME",
        "PROP_DEF_STATUE_MODERN_CIRCLES_PLURAL",
        "Statues/Statue_modern_circles",
        "modern_sculpture_006_ui",
        "PROP_DEF_STATUE_MODERN_CIRCLES_DESC",
        6500,
        21,
        Currency.Regular,
        happinessOnUse: 0,
        happinessWalkModifier: 22,
        globalBeauty: 48,
        beautyRange: 6);
        
    private static PropVariationDefinition StatueVariationPearl = new PropVariationDefinition(
        "PROP_DEF_STATUE_PEARL_NAME",
        "PROP_DEF_STATUE_PEARL_PLURAL",
        "Statues/Statue_Pearl",
        "modern_sculpture_007_ui",
        "PROP_DEF_STATUE_PEARL_DESC",
        10,
        24,
        Currency.Premium,
        happinessOnUse: 0,
        happinessWalkModifier: 25,
        healthLossWalkModifier: 9,
        globalBeauty: 40,
        beautyRange: 7);

    /// <summary>
    /// One of three extra-content statues that unlock at level 9. It sits last in the list, at
    /// index 11.
    /// </summary>
    private static PropVariationDefinition StatueVariationPumpkinhead = new PropVariationDefinition(
        "PROP_DEF_STATUE_PUMPKINHEAD_NAME",
        "PROP_DEF_STATUE_PUMPKINHEAD_PLURAL",
        "Statues/Statue_Doctor_halloween_pumpkin",
        "dr_pumpkin_ui",
        "PROP_DEF_STATUE_PUMPKINHEAD_DESC",
        25,
        9,
        Currency.Premium,
        happinessOnUse: 0,
        happinessWalkModifier: 20,
        healthLossWalkModifier: 14,
        globalBeauty: 60,
        beautyRange: 7,
        isExtraContent: true);
        
    /// <summary>
    /// Ties the doctor statue's happiness walk modifier of 30. Because the static constructor takes
    /// a maximum, the tie does not change MaxHappinessWalkModifier.
    /// </summary>
    private static PropVariationDefinition StatueVariationDracula = new PropVariationDefinition(
        "PROP_DEF_STATUE_DRACULA_NAME",
        "PROP_DEF_STATUE_DRACULA_PLURAL",
        "Statues/Statue_Doctor_halloween",
        "dr_acula_ui",
        "PROP_DEF_STATUE_DRACULA_DESC",
        50,
        9,
        Currency.Premium,
        happinessOnUse: 0,
        happinessWalkModifier: 30,
        healthLossWalkModifier: 28,
        globalBeauty: 120,
        beautyRange: 9,
        isExtraContent: true);

    /// <summary>
    /// Index 9 of the statue list, the first of the level-9 trio.
    /// GetPropVariationWhichUnlocksAtLevel(Statue, 9) therefore returns 9, and
    /// GetPropsWhichUnlockAtLevel(9) leaves statues out unless includeExtraContent is true.
    /// </summary>
    private static PropVariationDefinition StatueVariationCauldron = new PropVariationDefinition(
        "PROP_DEF_STATUE_CAULDRON_NAME",
        "PROP_DEF_STATUE_CAULDRON_PLURAL",
        "Statues/Statue_Cauldron",
        "cauldron_ui",
        "PROP_DEF_STATUE_CAULDRON_DESC",
        25,
        9,
        Currency.Premium,
        happinessOnUse: 0,
        happinessWalkModifier: 24,
        healthLossWalkModifier: 18,
        globalBeauty: 80,
        beautyRange: 7,
        isExtraContent: true);

    /// <summary>
    /// List order here differs from declaration order, and the position in this list is the
    /// variation index. For example, index 0 is the green curve (level 10), index 1 the basic
    /// statue (level 13), and indexes 9 to 11 the extra-content trio.
    /// </summary>
    private static PropDefinition StatueDefinition = new PropDefinition(
        new List<PropVariationDefinition>
        {
            StatueVariationGreenCurve,
            BasicStatueVariation,
            StatueVariationFractal,
            StatueVariationGrayMetal,
            StatueVariationRings,
            StatueVariationCoral,
            StatueVariationDoctor,
            StatueVariationModernCircles,
            StatueVariationPearl,
            StatueVariationCauldron,
            StatueVariationDracula,
            StatueVariationPumpkinhead,

        },
        "PROP_DEF_GENERIC_STATUE_NAME",
        "PROP_DEF_GENERIC_STATUE_PLURAL_NAME",
        isRotatable: false);


    //===================================================================================================================================
    //===================================================================================================================================
    //Non-purchasable Props
    //===================================================================================================================================
    //===================================================================================================================================
    private static PropDefinition LobbyDeskDefinition = new PropDefinition(new List<PropVariationDefinition>
                {
                    new PropVariationDefinition(
                        "Lobby desk",
                        "Lobby desks",
                        "LobbyDesk_1",
                        string.Empty,
                        "Used to admit patients to the hospital.",
                        0,
                        0),
                },
            string.Empty,
            string.Empty);

    //===================================================================================================================================
    //Rooms
    //===================================================================================================================================
    private static readonly List<Vector2> CenterPropShape = new List<Vector2>
    {
        new Vector2(-1, 1),
        new Vector2(0, 1),
        new Vector2(1, 1),

        new Vector2(-1, 0),
        new Vector2(0, 0),
        new Vector2(1, 0),

        new Vector2(-1, -1),
        new Vector2(0, -1),
        new Vector2(1, -1),
    };

    //===================================================================================================================================
    //GP
    //===================================================================================================================================
    private static PropDefinition GPCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("Gp prop",
            string.Empty,
            "Rooms/GP/GPCenterProp_1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //ORL
    //===================================================================================================================================
     private static PropDefinition ORLCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/ORL/004 ORL L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //PHARMACY
    //===================================================================================================================================
     private static PropDefinition PharmacyCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/Pharma/PHARMA L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //MRI
    //===================================================================================================================================
    private static PropDefinition MRICenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/MRI/012 MRI L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //OR
    //===================================================================================================================================
    private static PropDefinition ORCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/OR/011 OPERATION L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //PULMO
    //===================================================================================================================================
    private static PropDefinition PulmoCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/PLM/005 PLM L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //LAB
    //===================================================================================================================================
    private static PropDefinition LabCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/Lab/003 LAB L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //X-RAY
    //===================================================================================================================================
    private static PropDefinition XRayCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/XRay/006 XRAY L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //INFIRMARY
    //===================================================================================================================================
    private static PropDefinition InfirmaryCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/Infirmary/INF L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //CARDIOLOGY
    //===================================================================================================================================
    private static PropDefinition CardioCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/Cardio/008 CARDIO L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //HANDY
    //===================================================================================================================================
    private static PropDefinition HandyCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/Handyman/017 HANDY L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //STAFF ROOM
    //===================================================================================================================================
    private static PropDefinition StaffRoomCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/Staff/015 STAFF L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //PSYCHOLOGIST
    //===================================================================================================================================
    private static PropDefinition PsychologistCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/Psy/009 PSY L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //WARD
    //===================================================================================================================================
    private static PropDefinition WardCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/Ward/010 WARD L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //GASTROLOGIST
    //===================================================================================================================================
    private static PropDefinition GastrologistCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/Gastro/016 GASTRO L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //ULTRASOUND
    //===================================================================================================================================
    private static PropDefinition UltrasoundCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("Ultrasound prop",
            string.Empty,
            "Rooms/Ultrasound/ULTRA L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //DERMATOLOGY
    //===================================================================================================================================
    private static PropDefinition DermatologyCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("Dermatology prop",
            string.Empty,
            "Rooms/Dermatology/DERMA L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //OPHTAMOLOGY
    //===================================================================================================================================
    private static PropDefinition OphtamologyCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("Ophtamology prop",
            string.Empty,
            "Rooms/Ophtamology/OPHTA L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //LASER
    //===================================================================================================================================
    private static PropDefinition LaserCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("Laser prop",
            string.Empty,
            "Rooms/Laser/LASER L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //CT
    //===================================================================================================================================
    private static PropDefinition CTCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("CT prop",
            string.Empty,
            "Rooms/CT/CT L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //===================================================================================================================================
    //CAFE
    //===================================================================================================================================
    private static PropDefinition CafePropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/Cafe/013 CAFFE L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //TOILET
    //===================================================================================================================================
    private static PropDefinition ToiletCenterPropDefinition = new PropDefinition(new List<PropVariationDefinition>()
    {
        new PropVariationDefinition("ENT prop",
            string.Empty,
            "Rooms/Toilet/014 TOILET L1",
            string.Empty,
            string.Empty,
            0,
            0),
        },
        string.Empty,
        string.Empty,
        shape: null,
        isWalkable: true,
        isRotatable: true);

    //===================================================================================================================================
    //Construction Site
    //===================================================================================================================================
    private static PropVariationDefinition ConstructionSite_3 = new PropVariationDefinition(
        "Small construction site",
        string.Empty,
        "ConstructionSite_3",
        null,
        string.Empty,
        -1,
        0,
        Currency.Regular,
        0,
        0,
        0,
        0,
        0,
        0,
        0,
        0);

    /// <summary>
    /// Each construction site passes a price of -1, a null icon name and unlock level 0. The eight
    /// trailing positional zeros fill happinessOnUse through useCost, which equal their defaults
    /// anyway.
    /// </summary>
    private static PropVariationDefinition ConstructionSite_5 = new PropVariationDefinition(
        "Medium construction site",
        string.Empty,
        "ConstructionSite_5",
        null,
        string.Empty,
        -1,
        0,
        Currency.Regular,
        0,
        0,
        0,
        0,
        0,
        0,
        0,
        0);

    /// <summary>
    /// The third variation, index 2. Its level 0 means GetUnlockedPropVariations includes all three
    /// sites for any non-negative player level.
    /// </summary>
    private static PropVariationDefinition ConstructionSite_7 = new PropVariationDefinition(
        "Large construction site",
        string.Empty,
        "ConstructionSite_7",
        null,
        string.Empty,
        -1,
        0,
        Currency.Regular,
        0,
        0,
        0,
        0,
        0,
        0,
        0,
        0);

    /// <summary>
    /// Rotatable but neither walkable nor interactable. Since ConstructionSite is not in
    /// PurchasableProps, GetPropsWhichUnlockAtLevel never reports it.
    /// </summary>
    private static PropDefinition ConstructionSiteDefinition = new PropDefinition(
        new List<PropVariationDefinition>
        {
            ConstructionSite_3,
            ConstructionSite_5,
            ConstructionSite_7
        },
        string.Empty,
        string.Empty,
        isWalkable: false,
        isInteractable: false,
        isRotatable: true);




    //===================================================================================================================================
    public static Dictionary<PropType, PropDefinition> PropDefinitions;

    /// <summary>
    /// Only these five types are considered by GetPropsWhichUnlockAtLevel. The lobby desk,
    /// construction sites and room center props are registered in PropDefinitions but never
    /// reported as unlocks.
    /// </summary>
    public static HashSet<PropType> PurchasableProps = new HashSet<PropType>(new List
        <PropType>
        {
            PropType.WaitingBench,
            PropType.Bin,
            PropType.Plant,
            PropType.VendingMachine,
            PropType.Statue,
        }, new PropTypeComparer());

    /// <summary>
    /// Holds a single type. IsPropTypeBench only checks membership, so adding a type here is all it
    /// takes to make that check true for it.
    /// </summary>
    public static HashSet<PropType> BenchTypes = new HashSet<PropType>(new List<PropType>
        {
            PropType.WaitingBench
        }, new PropTypeComparer());

    /// <summary>
    /// Used only by IsPropTypeVendingMachine. Its one entry matches the vending machine definition
    /// that the index constants address.
    /// </summary>
    public static HashSet<PropType> VendingMachineTypes = new HashSet<PropType>(new List<PropType>
        {
            PropType.VendingMachine
        }, new PropTypeComparer());

    /// <summary>
    /// Builds a fresh dictionary each time it runs, replacing any earlier one. Dictionary.Add
    /// throws on a repeated key, so each PropType must appear exactly once below.
    /// </summary>
    private static void InitPropInventory()
    {
        // The dictionary uses the same PropTypeComparer as the three sets above, so lookups and
        // membership tests compare types the same way.
        PropDefinitions = new Dictionary<PropType, PropDefinition>(new PropTypeComparer());

        //Logic
        PropDefinitions.Add(PropType.VendingMachine, VendingMachineDefinition);
        PropDefinitions.Add(PropType.WaitingBench, WaitingBenchDefinition);
        PropDefinitions.Add(PropType.Statue, StatueDefinition);
        PropDefinitions.Add(PropType.LobbyDesk, LobbyDeskDefinition);
        PropDefinitions.Add(PropType.Plant, PlantDefinition);
        PropDefinitions.Add(PropType.Bin, BinDefinition);
        // Construction sites are registered with the other gameplay props, so the variation
        // getters work for them even though they cannot be bought.
        PropDefinitions.Add(PropType.ConstructionSite, ConstructionSiteDefinition);

        //Centers
        PropDefinitions.Add(PropType.GPCenterProp, GPCenterPropDefinition);
        // Each room type has one center prop with a single variation. Its walkable flag is set and
        // its unlock level is 0. The room center definitions keep the default single-cell shape
        // because they pass shape: null.
        PropDefinitions.Add(PropType.ORLCenterProp, ORLCenterPropDefinition);
        PropDefinitions.Add(PropType.MRICenterProp, MRICenterPropDefinition);
        PropDefinitions.Add(PropType.ORCenterProp, ORCenterPropDefinition);
        PropDefinitions.Add(PropType.PharmacyCenterProp, PharmacyCenterPropDefinition);
        PropDefinitions.Add(PropType.PulmoCenterProp, PulmoCenterPropDefinition);
        PropDefinitions.Add(PropType.LabCenterProp, LabCenterPropDefinition);
        PropDefinitions.Add(PropType.XRayCenterProp, XRayCenterPropDefinition);
        PropDefinitions.Add(PropType.InfirmaryCenterProp, InfirmaryCenterPropDefinition);
        PropDefinitions.Add(PropType.CardioCenterProp, CardioCenterPropDefinition);
        PropDefinitions.Add(PropType.HandyCenterProp, HandyCenterPropDefinition);
        PropDefinitions.Add(PropType.StaffRoomCenterProp, StaffRoomCenterPropDefinition);
        PropDefinitions.Add(PropType.ToiletCenterProp, ToiletCenterPropDefinition);
        PropDefinitions.Add(PropType.CafeCenterProp, CafePropDefinition);
        PropDefinitions.Add(PropType.PsychiatristCenterProp, PsychologistCenterPropDefinition);
        PropDefinitions.Add(PropType.WardCenterProp, WardCenterPropDefinition);
        PropDefinitions.Add(PropType.GastrologistCenterProp, GastrologistCenterPropDefinition);
        PropDefinitions.Add(PropType.UltrasoundCenterProp, UltrasoundCenterPropDefinition);
        PropDefinitions.Add(PropType.OphtamologyCenterProp, OphtamologyCenterPropDefinition);
        PropDefinitions.Add(PropType.DermatologyCenterProp, DermatologyCenterPropDefinition);
        PropDefinitions.Add(PropType.CTCenterProp, CTCenterPropDefinition);
        PropDefinitions.Add(PropType.LaserCenterProp, LaserCenterPropDefinition);
    }

    /// <summary>
    /// Resolves which pooled model to fetch for a placed prop. The actual instance comes from
    /// PooledResourceManager, indexed by the larger of the two arguments.
    /// </summary>
    public static GameObject GetPropModel(PropType propType, int level = 0, int modelVariation = 0)
    {
        // The static constructor fills the dictionary before any static method of this class can
        // run. This branch and its copies below only matter if the public field has been set back
        // to null.
        if (PropDefinitions == null)
        {
            InitPropInventory();
        }

        // Takes whichever argument is larger. For example, level 2 with modelVariation 0 gives
        // index 2, and level 0 with modelVariation 3 gives 3. Unlike GetPropVariation, no clamping
        // to the variation count happens here.
        var propIndex = Mathf.Max(level, modelVariation);

        return PooledResourceManager.Instance.GetPropModel(propType, propIndex);
    }

    /// <summary>
    /// Returns the full resource path, including the "Props/" prefix added by the variation
    /// constructor. For example, the basic plant yields "Props/Plants/Plant_1".
    /// </summary>
    public static string GetPropModelName(PropType propType, int modelVariation)
    {
        if (PropDefinitions == null)
        {
            InitPropInventory();
        }

        // Goes through the clamping lookup, so an out-of-range modelVariation gives the first or
        // last variation's name rather than throwing.
        var variationDefinition = GetPropVariation(propType, modelVariation);
        return variationDefinition.ModelName;
    }

    /// <summary>
    /// Indexing the dictionary throws KeyNotFoundException for a type that InitPropInventory did
    /// not register. Every getter that indexes PropDefinitions directly has the same behaviour.
    /// </summary>
    public static int GetPropVariationsCount(PropType propType)
    {
        if (PropDefinitions == null)
        {
            InitPropInventory();
        }
        return PropDefinitions[propType].Variations.Count;
    }

    /// <summary>
    /// The central lookup that every per-variation getter goes through. It clamps the index into
    /// the list rather than rejecting it.
    /// </summary>
    public static PropVariationDefinition GetPropVariation(PropType propType, int variation)
    {
        if (PropDefinitions == null)
        {
            InitPropInventory();
        }

        // Negative indexes fall to the first variation here. GetPropName and GetPropPluralName
        // intercept negatives before reaching this method.
        if (variation < 0)
        {
            variation = 0;
        }

        // Oversized indexes fall to the last variation. For example, plants have 14 entries, so 20
        // becomes 13. Every registered definition has at least one variation, so the result is
        // never negative.
        if (variation >= GetPropVariationsCount(propType))
        {
            variation = GetPropVariationsCount(propType) - 1;
        }

        return PropDefinitions[propType].Variations[variation];
    }

    /// <summary>
    /// Returns the stored list itself. Callers that modify it change the footprint of every later
    /// placement, and of all types that share DefaultPropShape.
    /// </summary>
    public static List<Vector2> GetPropShape(PropType propType)
    {
        if (PropDefinitions == null)
        {
            InitPropInventory();
        }
        return PropDefinitions[propType].Shape;
    }

    /// <summary>
    /// Every registered definition keeps the constructor's (1, 1) default, because none passes a
    /// collider size.
    /// </summary>
    public static Vector2 GetPropColliderSize(PropType propType)
    {
        if (PropDefinitions == null)
        {
            InitPropInventory();
        }

        return PropDefinitions[propType].ColliderSize;
    }

    /// <summary>
    /// Returns the stored offset as is. Nothing here combines it with a placed prop's position or
    /// rotation.
    /// </summary>
    public static Vector2 GetPropInteractionPosition(PropType propType)
    {
        if (PropDefinitions == null)
        {
            InitPropInventory();
        }

        return PropDefinitions[propType].InteractionOffset;
    }

    /// <summary>
    /// True only for the room center props in this catalog.
    /// </summary>
    public static bool GetIsPropWalkable(PropType propType)
    {
        if (PropDefinitions == null)
        {
            InitPropInventory();
        }

        return PropDefinitions[propType].IsWalkable;
    }

    //===================================================================================================================================
    //DESCRIPTION
    //===================================================================================================================================
    public static string GetPropName(PropType propType, int variation = 0)
    {
        // A negative variation selects the type's generic name rather than any particular
        // variation. This differs from GetPropVariation, which would clamp it to index 0.
        if (variation < 0)
        {
            return GetPropGenericName(propType);
        }

        // Indexes past the end are clamped to the last variation. For example, asking bins for
        // variation 5 names the medium bin at index 1.
        var variationDef = GetPropVariation(propType, variation);
        if (variationDef == null)
        {
            return string.Empty;
        }

        // The stored Name is passed to LocalizationManager as a key. The catalog's room and
        // construction entries store plain text there instead of a PROP_DEF key.
        return LocalizationManager.GetText(variationDef.Name);
    }

    /// <summary>
    /// Mirrors GetPropName, using the plural key and the generic plural name for negative
    /// variations.
    /// </summary>
    public static string GetPropPluralName(PropType propType, int variation = 0)
    {
        if (variation < 0)
        {
            return GetPropGenericPluralName(propType);
        }

        var variationDef = GetPropVariation(propType, variation);
        if (variationDef == null)
        {
            return string.Empty;
        }

        return LocalizationManager.GetText(variationDef.PluralName);
    }

    /// <summary>
    /// Uses the definition's own GenericName, not any variation's. Many definitions here were built
    /// with string.Empty for it.
    /// </summary>
    public static string GetPropGenericName(PropType propType)
    {
        if (PropDefinitions == null)
        {
            InitPropInventory();
        }
        return LocalizationManager.GetText(PropDefinitions[propType].GenericName);
    }

    public static string GetPropGenericPluralName(PropType propType)
    {
        if (PropDefinitions == null)
        {
            InitPropInventory();
        }
        return LocalizationManager.GetText(PropDefinitions[propType].GenericPluralName);
    }
    /// <summary>
    /// There is no negative-index branch here, so -1 gives the first variation's description,
    /// whereas GetPropName(-1) gives the generic name.
    /// </summary>
    public static string GetPropDescription(PropType propType, int variation = 0)
    {
        var variationDef = GetPropVariation(propType, variation);
        if (variationDef == null)
        {
            return string.Empty;
        }

        return LocalizationManager.GetText(variationDef.Description);
    }

    //===================================================================================================================================
    //MISC
    //===================================================================================================================================
    public static bool GetIsPropInteractable(PropType propType)
    {
        // The flag is per type, so every variation of a bin, vending machine or bench reports
        // true.
        if (PropDefinitions == null)
        {
            InitPropInventory();
        }

        return PropDefinitions[propType].IsInteractable;
    }

    /// <summary>
    /// Returns the per-type value: 20 for bins, 2 for vending machines and 0 elsewhere, including
    /// for benches.
    /// </summary>
    public static float GetPropInteractionTime(PropType propType)
    {
        if (PropDefinitions == null)
        {
            InitPropInventory();
        }

        return PropDefinitions[propType].InteractionTime;
    }

    /// <summary>
    /// Reads the stored flag, which the room center props and construction sites set explicitly.
    /// </summary>
    public static bool GetIsPropRotatable(PropType propType)
    {
        if (PropDefinitions == null)
        {
            InitPropInventory();
        }

        return PropDefinitions[propType].IsRotatable;
    }

    /// <summary>
    /// The number is in the unit reported by GetPropCurrency for the same index. Construction sites
    /// return -1.
    /// </summary>
    public static int GetPropPrice(PropType propType, int variation = 0)
    {
        var variationDef = GetPropVariation(propType, variation);
        if (variationDef == null)
        {
            return 0;
        }

        return variationDef.Price;
    }

    /// <summary>
    /// The null branch falls back to Regular, the same default the variation constructor uses.
    /// </summary>
    public static Currency GetPropCurrency(PropType propType, int variation = 0)
    {
        var variationDef = GetPropVariation(propType, variation);
        if (variationDef == null)
        {
            return Currency.Regular;
        }

        return variationDef.Currency;
    }

    /// <summary>
    /// Only the three vending machines set a use cost (10, 20 and 35). Every other variation
    /// returns 0.
    /// </summary>
    public static int GetPropUseCost(PropType propType, int variation = 0)
    {
        var variationDef = GetPropVariation(propType, variation);
        if (variationDef == null)
        {
            return 0;
        }

        return variationDef.UseCost;
    }

    /// <summary>
    /// Returns GlobalBeauty, which every purchasable variation sets. Room props, the lobby desk and
    /// construction sites leave it at 0.
    /// </summary>
    public static int GetPropGlobalBeautyValue(PropType propType, int variation = 0)
    {
        var variationDef = GetPropVariation(propType, variation);
        if (variationDef == null)
        {
            return 0;
        }

        return variationDef.GlobalBeauty;
    }

    /// <summary>
    /// Only statues set this modifier, so plants, bins, benches and vending machines return 0.
    /// </summary>
    public static int GetPropHappinessWalkModifier(PropType propType, int variation = 0)
    {
        var variationDef = GetPropVariation(propType, variation);
        if (variationDef == null)
        {
            return 0;
        }

        return variationDef.HappinessWalkModifier;
    }

    /// <summary>
    /// Plants and some statues set it, and it is bounded above by MaxHealthLossWalkModifier. Bins
    /// explicitly pass 0.
    /// </summary>
    public static int GetPropHealthLossWalkModifier(PropType propType, int variation = 0)
    {
        var variationDef = GetPropVariation(propType, variation);
        if (variationDef == null)
        {
            return 0;
        }

        return variationDef.HealthLossWalkModifier;
    }
    /// <summary>
    /// Plants, bins and statues set a range between 4 and 9. Benches and vending machines leave it
    /// at 0.
    /// </summary>
    public static int GetPropBeautyRange(PropType propType, int variation = 0)
    {
        var variationDef = GetPropVariation(propType, variation);
        if (variationDef == null)
        {
            return 0;
        }

        return variationDef.BeautyRange;
    }

    /// <summary>
    /// Non-zero only for the two bins, which both use 20.
    /// </summary>
    public static int GetPropFilthWalkModifier(PropType propType, int variation = 0)
    {
        var variationDef = GetPropVariation(propType, variation);
        if (variationDef == null)
        {
            return 0;
        }

        return variationDef.FilthWalkModifier;
    }

    /// <summary>
    /// Non-zero only for bins: 75 for the small one and 95 for the medium one.
    /// </summary>
    public static int GetPropFilthCapacity(PropType propType, int variation = 0)
    {
        var variationDef = GetPropVariation(propType, variation);
        if (variationDef == null)
        {
            return 0;
        }

        return variationDef.FilthCapacity;
    }
        
    /// <summary>
    /// Set by vending machines (3, 6, 9) and benches (1 to 8). Statues pass 0 explicitly.
    /// </summary>
    public static int GetPropHappinessOnUseValue(PropType propType, int variation = 0)
    {
        var variationDef = GetPropVariation(propType, variation);
        if (variationDef == null)
        {
            return 0;
        }

        return variationDef.HappinessOnUse;
    }

    /// <summary>
    /// Returns the stored level after clamping the index. GetUnlockedPropVariations compares the
    /// same field directly without clamping.
    /// </summary>
    public static int GetPropUnlockLevel(PropType propType, int variation = 0)
    {
        var variationDef = GetPropVariation(propType, variation);
        if (variationDef == null)
        {
            return 0;
        }

        return variationDef.LevelUnlocked;
    }

    /// <summary>
    /// The sprite is loaded lazily on the variation's first Icon access and cached on that
    /// variation after that.
    /// </summary>
    public static Sprite GetPropIcon(PropType propType, int variation)
    {
        var variationDef = GetPropVariation(propType, variation);
        if (variationDef == null)
        {
            return null;
        }

        return variationDef.Icon;
    }

    /// <summary>
    /// Because GetPropVariation clamps, an out-of-range index reports the flag of the nearest valid
    /// variation rather than false.
    /// </summary>
    public static bool GetIsPropExtraContent(PropType propType, int variation)
    {
        var variationDef = GetPropVariation(propType, variation);
        return variationDef != null && variationDef.IsExtraContent;
    }

    //--------------------------------------------------------------------------------------------
    public static List<PropType> GetPropsWhichUnlockAtLevel(int playerLevel, bool includeExtraContent = false)
    {
        // A level of zero or below yields null rather than an empty list, so callers must check
        // for null before iterating.
        if (playerLevel <= 0)
        {
            return null;
        }

        // Each purchasable type is added at most once, because it is checked once per enum value.
        var propsUnlocked = new List<PropType>();

        // Walks each value EnumUtil yields for PropType. Non-purchasable values are skipped by the
        // membership test.
        foreach (var propType in EnumUtil.GetValues<PropType>())
        {
            if (PurchasableProps.Contains(propType))
            {
                // Only the first variation whose unlock level equals playerLevel exactly is
                // examined. Levels between unlock points give -1, and the type is skipped.
                var variationIndex = GetPropVariationWhichUnlocksAtLevel(propType, playerLevel);
                if (variationIndex >= 0)
                {
                    // For example, at level 9 the first matching statue is the extra-content
                    // cauldron at index 9. Statues are reported only when includeExtraContent is
                    // true, even if a later variation at that level were ordinary.
                    if (includeExtraContent || !GetIsPropExtraContent(propType, variationIndex))
                    {
                        propsUnlocked.Add(propType);
                    }
                }
            }
        }

        // The list holds PropTypes, not variation indexes. Callers that need the variation call
        // GetPropVariationWhichUnlocksAtLevel again.
        return propsUnlocked;
    }

    /// <summary>
    /// Returns the list position of the first variation whose LevelUnlocked equals playerLevel
    /// exactly, or -1. The same -1 covers both "no match" and "type not registered".
    /// </summary>
    public static int GetPropVariationWhichUnlocksAtLevel(PropType propType, int playerLevel)
    {
        // An unregistered type logs an error instead of throwing, unlike the getters that index
        // the dictionary directly.
        if (!PropDefinitions.ContainsKey(propType))
        {
            Debug.LogError("No definition for " + propType);
            return -1;
        }

        var vars = PropDefinitions[propType];

        // The scan follows list order, not unlock-level order. For example, plants at level 6
        // return index 3 (bamboo), not index 5 (cactus).
        for (var i = 0; i < vars.Variations.Count; i++)
        {
            if (vars.Variations[i].LevelUnlocked == playerLevel)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Unlike the exact-match query above, this collects every index whose unlock level is at or
    /// below playerLevel, with no extra-content filter.
    /// </summary>
    public static List<int> GetUnlockedPropVariations(PropType propType, int playerLevel)
    {
        List<int> unlockedVariations = new List<int>();

        // An unregistered type logs an error and returns an empty list, whereas
        // GetPropsWhichUnlockAtLevel returns null for invalid input.
        if (!PropDefinitions.ContainsKey(propType))
        {
            Debug.LogError("No definition for " + propType);
            return unlockedVariations;
        }

        var vars = PropDefinitions[propType];

        for (var i = 0; i < vars.Variations.Count; i++)
        {
            // For example, bins at level 5 give [0], and at level 10 give [0, 1]. Variations with
            // level 0, such as room props, are included for any non-negative level.
            if (vars.Variations[i].LevelUnlocked <= playerLevel)
            {
                unlockedVariations.Add(i);
            }
        }

        return unlockedVariations;
    }

    /// <summary>
    /// Delegates to the BenchTypes set, so the answer follows that set's contents and comparer.
    /// </summary>
    public static bool IsPropTypeBench(PropType propType)
    {
        return BenchTypes.Contains(propType);
    }

    /// <summary>
    /// Delegates to VendingMachineTypes, so only PropType.VendingMachine answers true.
    /// </summary>
    public static bool IsPropTypeVendingMachine(PropType propType)
    {
        return VendingMachineTypes.Contains(propType);
    }

    //===================================================================================================================================
    public class PropVariationDefinition
    {
        /// <summary>
        /// Holds a localization key for purchasable props. Room props, the lobby desk and
        /// construction sites store plain text here instead.
        /// </summary>
        public string Name;
        public string PluralName;
        public string Description;
        /// <summary>
        /// Always begins with "Props/", because the constructor prepends it to the path it is
        /// given.
        /// </summary>
        public string ModelName;
        /// <summary>
        /// Stored unchanged and handed to ResourcesManager the first time Icon is read.
        /// Construction sites pass null here.
        /// </summary>
        public string IconName;

        /// <summary>
        /// Its meaning depends on Currency. For example, 12 Premium and 2850 Regular both appear
        /// among the plants.
        /// </summary>
        public int Price;
        public Currency Currency;

        public int HappinessOnUse;
        public int HappinessWalkModifier;
        public int HealthLossWalkModifier;
        public int GlobalBeauty;
        public int FilthWalkModifier;
        public int FilthCapacity;
        public int BeautyRange;

        /// <summary>
        /// Compared for exact equality in the single-level unlock query and with less-or-equal in
        /// GetUnlockedPropVariations.
        /// </summary>
        public int LevelUnlocked;
        public int UseCost;

        /// <summary>
        /// Read by GetIsPropExtraContent, which GetPropsWhichUnlockAtLevel uses to filter unlocks.
        /// </summary>
        public bool IsExtraContent;

        /// <summary>
        /// Backing cache for Icon. It starts null and is filled by the first read.
        /// </summary>
        private Sprite icon;

        /// <summary>
        /// Price and unlock level are required. Every later parameter has a default, which is why
        /// the catalog mixes positional and named arguments.
        /// </summary>
        public PropVariationDefinition(string name, string pluralName, string modelName, string iconName,
            string description, int price, int levelUnlocked,
            Currency currency = Currency.Regular, int happinessOnUse = 0,
            int happinessWalkModifier = 0,
            int healthLossWalkModifier = 0, int globalBeauty = 0, int filthWalkModifier = 0,
            int filthCapacity = 0, int beautyRange = 0, int useCost = 0, bool isExtraContent = false)
        {
            Name = name;
            PluralName = pluralName;
            Description = description;
            // For example, "Statues/Statue_Coral" becomes "Props/Statues/Statue_Coral", the value
            // that GetPropModelName returns.
            ModelName = "Props/" + modelName;
            IconName = iconName;

            Price = price;
            Currency = currency;

            HappinessOnUse = happinessOnUse;
            HappinessWalkModifier = happinessWalkModifier;
            HealthLossWalkModifier = healthLossWalkModifier;
            GlobalBeauty = globalBeauty;
            FilthWalkModifier = filthWalkModifier;
            FilthCapacity = filthCapacity;
            BeautyRange = beautyRange;

            LevelUnlocked = levelUnlocked;
            UseCost = useCost;

            IsExtraContent = isExtraContent;
        }

        /// <summary>
        /// Loads the sprite on demand instead of in the constructor. The constructors all run
        /// during static initialization, before any resource manager is needed.
        /// </summary>
        public Sprite Icon
        {
            get
            {
                // Unity's overloaded equality treats a destroyed sprite as null. A missing or
                // destroyed icon is therefore requested again on the next read instead of staying
                // cached.
                if (icon == null)
                {
                    icon = ResourcesManager.Instance.GetPropIcon(IconName);
                }
                return icon;
            }
        }
    }

    /// <summary>
    /// Runs once, after every static field initializer above, so all variation and definition
    /// fields already exist when they are registered.
    /// </summary>
    static PropDefinition()
    {
        InitPropInventory();
        // Takes, for each definition, the largest modifier among its variations, then the largest
        // of those. This cannot throw on an empty list, because every registered definition has at
        // least one variation. With the current data the results are 30 and 29.
        MaxHappinessWalkModifier = PropDefinitions.ToList().Max(x => x.Value.Variations.Max(y => y.HappinessWalkModifier));
        MaxHealthLossWalkModifier = PropDefinitions.ToList().Max(x => x.Value.Variations.Max(y => y.HealthLossWalkModifier));
    }
}
