/*
 * Keeps a fixed table of warehouse items and answers most per-item questions through static
 * lookups keyed by WarehouseItemType. The static constructor indexes the table into a dictionary
 * and collects the Booster-category entries into ProducableItems, sorted by production level, then
 * price, then enum value. Each getter goes through GetItemDefinition and, when a type has no
 * entry, returns a neutral value such as 0, Currency.Regular, empty text or the unknown-name text.
 * The random helpers draw gear of a rarity range from the table and build weighted store
 * selections from the producable items the player has unlocked.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Definition of a single warehouse item: its texts, price, production data and the effects it
/// has when given to a patient or staff member or equipped in a room or on staff.
/// The static part holds the table of every item and the lookups the game uses.
/// </summary>
public class WarehouseItemDefinition
{
    /// <summary>
    /// Identifies the item. The dictionary, the comparer and the random picks all refer to items by
    /// this value.
    /// </summary>
    public WarehouseItemType ItemType;

    /// <summary>
    /// Localization keys that GetItemName and GetItemDescription pass to
    /// LocalizationManager.GetText.
    /// </summary>
    public string NameKey;
    public string DescKey;
    /// <summary>
    /// Localization key of the item's category (booster, room, doctor gear, ...).
    /// </summary>
    public string TypeDescKey;

    /// <summary>
    /// Price in <see cref="Currency"/>. Crafted items start at 0; CraftingDefinition sets their
    /// price to the value of their recipe.
    /// </summary>
    public float Price;
    /// <summary>
    /// Currency of Price. It is Regular unless the constructor is told otherwise; the table sets
    /// Premium for the blueprint and for every room, doctor, nurse, handyman and staff gear entry.
    /// </summary>
    public Currency Currency;
    /// <summary>
    /// Stack limit, 99 by default. The table lowers it to 10 for gear and 20 for crafted items, and
    /// GetItemMaxStack returns 0 for unknown types.
    /// </summary>
    public int MaxStack;

    /// <summary>
    /// Player level from which the item can be produced (crafted items: the recipe's unlock level).
    /// </summary>
    public int ProductionLevel;

    /// <summary>
    /// Production time in seconds.
    /// </summary>
    public float ProductionTime;

    /// <summary>
    /// Gear rarity: 0 common, 1 uncommon, 2 rare.
    /// </summary>
    public int Rarity;

    // Room equipment
    public bool IsRoomEquipment;
    /// <summary>
    /// In the table these four room bonuses are nonzero only on entries that also set
    /// isRoomEquipment.
    /// </summary>
    public int RoomTimeBonus;       // seconds off the treatment time
    public int RoomIncomeBonus;     // coins per treatment
    public int RoomHealthBonus;     // patient health per treatment
    public int RoomHappinessBonus;  // patient happiness per treatment

    // Staff equipment
    public bool IsStaffEquipment;
    /// <summary>
    /// Staff stat bonuses, set in the table only on entries with isStaffEquipment. Each has its own
    /// getter that returns 0 for unknown types.
    /// </summary>
    public int SkillBonus;
    public int StaminaBonus;
    public int CharismaBonus;

    // Given to a patient
    public int PatientHealthBonus;
    /// <summary>
    /// IsItemPatientBoost treats an item as a patient boost when either patient bonus is above
    /// zero. In the table that holds for every treatment booster and for nothing else.
    /// </summary>
    public int PatientHappinessBonus;

    // Given to a staff member
    public float StaffEnergyBonus;  // share of the staff member's maximum energy
    /// <summary>
    /// IsItemStaffBoost checks this together with StaffEnergyBonus. In the table only herbal tea,
    /// vitamins and antidepressants have either one.
    /// </summary>
    public int StaffHappinessBonus;

    /// <summary>
    /// Private, so definitions can only be built inside this class. Every optional argument
    /// defaults to zero or false except maxStack (99) and currency (Regular), so each table entry
    /// names only what differs.
    /// </summary>
    private WarehouseItemDefinition(WarehouseItemType itemType, string nameKey, string descKey, string typeDescKey,
        float price = 0f, Currency currency = Currency.Regular, int maxStack = 99, int productionLevel = 0, float productionTime = 0f, int rarity = 0,
        bool isRoomEquipment = false, int roomTimeBonus = 0, int roomIncomeBonus = 0, int roomHealthBonus = 0, int roomHappinessBonus = 0,
        bool isStaffEquipment = false, int skillBonus = 0, int staminaBonus = 0, int charismaBonus = 0,
        int patientHealthBonus = 0, int patientHappinessBonus = 0, float staffEnergyBonus = 0f, int staffHappinessBonus = 0)
    {
        // Every argument is copied unchanged with no range checks, so whatever the table passes
        // reaches the getters as written.
        ItemType = itemType;
        NameKey = nameKey;
        DescKey = descKey;
        TypeDescKey = typeDescKey;
        Price = price;
        Currency = currency;
        MaxStack = maxStack;
        ProductionLevel = productionLevel;
        ProductionTime = productionTime;
        Rarity = rarity;
        IsRoomEquipment = isRoomEquipment;
        RoomTimeBonus = roomTimeBonus;
        RoomIncomeBonus = roomIncomeBonus;
        RoomHealthBonus = roomHealthBonus;
        RoomHappinessBonus = roomHappinessBonus;
        IsStaffEquipment = isStaffEquipment;
        SkillBonus = skillBonus;
        StaminaBonus = staminaBonus;
        CharismaBonus = charismaBonus;
        PatientHealthBonus = patientHealthBonus;
        PatientHappinessBonus = patientHappinessBonus;
        StaffEnergyBonus = staffEnergyBonus;
        StaffHappinessBonus = staffHappinessBonus;
    }

    /// <summary>
    /// Category keys stored in TypeDescKey. The static constructor compares TypeDescKey with
    /// Booster to fill ProducableItems, so an item with any other category key never becomes
    /// producable there.
    /// </summary>
    private const string Booster = LocalizationKeys.WarehouseDefinitionCategoryBooster;
    /// <summary>
    /// Each gear group has its own key, so GetItemTypeDesc can tell doctor, nurse, handyman and
    /// general staff gear apart, even though all of them set only IsStaffEquipment.
    /// </summary>
    private const string RoomGear = LocalizationKeys.WarehouseDefinitionCategoryRoom;
    private const string DoctorGear = LocalizationKeys.WarehouseDefinitionCategoryDoctor;
    private const string NurseGear = LocalizationKeys.WarehouseDefinitionCategoryNurse;
    private const string HandyGear = LocalizationKeys.WarehouseDefinitionCategoryHandy;
    private const string StaffGear = LocalizationKeys.WarehouseDefinitionCategoryStaff;
    private const string GlobalBooster = LocalizationKeys.WarehouseDefinitionCategoryGlobalBooster;
    /// <summary>
    /// Seconds per minute. The table writes production times as n * Min, so antibiotics at 8 * Min
    /// take 480 seconds.
    /// </summary>
    private const int Min = 60;

    /// <summary>
    /// Every warehouse item.
    /// Treatment boosters: coins, produced in the warehouse; illnesses ask for them (IllnessDefinition).
    /// Blueprint and gear: diamonds, sold in the daily store and given as rewards.
    /// Crafted items: made in the crafting labs from their recipes (CraftingDefinition, GlobalBoosterDefinition).
    /// </summary>
    private static readonly List<WarehouseItemDefinition> Items = new List<WarehouseItemDefinition>
    {
        // Treatment boosters (coins, produced in the warehouse) and the blueprint (diamonds)
        new WarehouseItemDefinition(WarehouseItemType.Booster_Antibiotics, LocalizationKeys.WarehouseDefinitionBoosterAntibioticsName, LocalizationKeys.WarehouseDefinitionBoosterAntibioticsDesc, Booster,
            price: 65, productionLevel: 4, productionTime: 8 * Min, patientHealthBonus: 18, patientHappinessBonus: 6),
        new WarehouseItemDefinition(WarehouseItemType.Misc_Blueprint, LocalizationKeys.WarehouseDefinitionMiscBlueprintName, LocalizationKeys.WarehouseDefinitionMiscBlueprintDesc, string.Empty,
            price: 3, currency: Currency.Premium),
        new WarehouseItemDefinition(WarehouseItemType.Booster_Bandages, LocalizationKeys.WarehouseDefinitionBoosterBandagesName, LocalizationKeys.WarehouseDefinitionBoosterBandagesDesc, Booster,
            price: 40, productionLevel: 2, productionTime: 3 * Min, patientHealthBonus: 14, patientHappinessBonus: 6),
        new WarehouseItemDefinition(WarehouseItemType.Booster_Vitamins, LocalizationKeys.WarehouseDefinitionBoosterVitaminsName, LocalizationKeys.WarehouseDefinitionBoosterVitaminsDesc, Booster,
            price: 30, productionLevel: 1, productionTime: 2 * Min, patientHealthBonus: 12, patientHappinessBonus: 5, staffEnergyBonus: 0.5f),
        new WarehouseItemDefinition(WarehouseItemType.Booster_Syringe, LocalizationKeys.WarehouseDefinitionBoosterSyringeName, LocalizationKeys.WarehouseDefinitionBoosterSyringeDesc, Booster,
            price: 100, productionLevel: 6, productionTime: 15 * Min, patientHealthBonus: 22, patientHappinessBonus: 8),
        new WarehouseItemDefinition(WarehouseItemType.Booster_Painkillers, LocalizationKeys.WarehouseDefinitionBoosterPainkillersName, LocalizationKeys.WarehouseDefinitionBoosterPainkillersDesc, Booster,
            price: 50, productionLevel: 3, productionTime: 5 * Min, patientHealthBonus: 15, patientHappinessBonus: 10),
        new WarehouseItemDefinition(WarehouseItemType.Booster_BloodBag, LocalizationKeys.WarehouseDefinitionBoosterBloodbagsName, LocalizationKeys.WarehouseDefinitionBoosterBloodbagsDesc, Booster,
            price: 120, productionLevel: 7, productionTime: 20 * Min, patientHealthBonus: 25, patientHappinessBonus: 10),
        new WarehouseItemDefinition(WarehouseItemType.Booster_HerbalTea, LocalizationKeys.WarehouseDefinitionBoosterHerbalteaName, LocalizationKeys.WarehouseDefinitionBoosterHerbalteaDesc, Booster,
            price: 20, productionLevel: 0, productionTime: 1 * Min, patientHealthBonus: 10, patientHappinessBonus: 5, staffEnergyBonus: 0.25f),
        new WarehouseItemDefinition(WarehouseItemType.Booster_Antidepressants, LocalizationKeys.WarehouseDefinitionBoosterAntidepressantsName, LocalizationKeys.WarehouseDefinitionBoosterAntidepressantsDesc, Booster,
            price: 140, productionLevel: 8, productionTime: 30 * Min, patientHealthBonus: 10, patientHappinessBonus: 25, staffHappinessBonus: 25),
        new WarehouseItemDefinition(WarehouseItemType.Booster_Infusion, LocalizationKeys.WarehouseDefinitionBoosterInfusionName, LocalizationKeys.WarehouseDefinitionBoosterInfusionDesc, Booster,
            price: 80, productionLevel: 5, productionTime: 10 * Min, patientHealthBonus: 20, patientHappinessBonus: 8),

        // Room gear
        new WarehouseItemDefinition(WarehouseItemType.Room_AirFreshener, LocalizationKeys.WarehouseDefinitionRoomAirfreshenerName, LocalizationKeys.WarehouseDefinitionRoomAirfreshenerDesc, RoomGear,
            price: 5, currency: Currency.Premium, maxStack: 10, rarity: 0, isRoomEquipment: true, roomHappinessBonus: 3),
        new WarehouseItemDefinition(WarehouseItemType.Room_AntibacterialSoap, LocalizationKeys.WarehouseDefinitionRoomAntibacterialName, LocalizationKeys.WarehouseDefinitionRoomAntibacterialDesc, RoomGear,
            price: 5, currency: Currency.Premium, maxStack: 10, rarity: 0, isRoomEquipment: true, roomHealthBonus: 3),
        new WarehouseItemDefinition(WarehouseItemType.Room_SteriliserLamp, LocalizationKeys.WarehouseDefinitionRoomSteriliserlampName, LocalizationKeys.WarehouseDefinitionRoomSteriliserlampDesc, RoomGear,
            price: 5, currency: Currency.Premium, maxStack: 10, rarity: 0, isRoomEquipment: true, roomHealthBonus: 5),
        new WarehouseItemDefinition(WarehouseItemType.Room_Aquarium, LocalizationKeys.WarehouseDefinitionRoomAquariumName, LocalizationKeys.WarehouseDefinitionRoomAquariumDesc, RoomGear,
            price: 10, currency: Currency.Premium, maxStack: 10, rarity: 1, isRoomEquipment: true, roomHappinessBonus: 8),
        new WarehouseItemDefinition(WarehouseItemType.Room_SoundSystem, LocalizationKeys.WarehouseDefinitionRoomSoundsystemName, LocalizationKeys.WarehouseDefinitionRoomSoundsystemDesc, RoomGear,
            price: 10, currency: Currency.Premium, maxStack: 10, rarity: 1, isRoomEquipment: true, roomIncomeBonus: 3, roomHappinessBonus: 5),
        new WarehouseItemDefinition(WarehouseItemType.Room_FlowerPot, LocalizationKeys.WarehouseDefinitionRoomFlowerpotName, LocalizationKeys.WarehouseDefinitionRoomFlowerpotDesc, RoomGear,
            price: 5, currency: Currency.Premium, maxStack: 10, rarity: 0, isRoomEquipment: true, roomHappinessBonus: 5),
        new WarehouseItemDefinition(WarehouseItemType.Room_Clock, LocalizationKeys.WarehouseDefinitionRoomClockName, LocalizationKeys.WarehouseDefinitionRoomClockDesc, RoomGear,
            price: 5, currency: Currency.Premium, maxStack: 10, rarity: 0, isRoomEquipment: true, roomTimeBonus: 1),
        new WarehouseItemDefinition(WarehouseItemType.Room_CuckooClock, LocalizationKeys.WarehouseDefinitionRoomCuckooName, LocalizationKeys.WarehouseDefinitionRoomCuckooDesc, RoomGear,
            price: 10, currency: Currency.Premium, maxStack: 10, rarity: 1, isRoomEquipment: true, roomTimeBonus: 3),
        new WarehouseItemDefinition(WarehouseItemType.Room_AlarmClock, LocalizationKeys.WarehouseDefinitionRoomAlarmclockName, LocalizationKeys.WarehouseDefinitionRoomAlarmclockDesc, RoomGear,
            price: 10, currency: Currency.Premium, maxStack: 10, rarity: 1, isRoomEquipment: true, roomTimeBonus: 2, roomIncomeBonus: 2),
        new WarehouseItemDefinition(WarehouseItemType.Room_TimeDevice, LocalizationKeys.WarehouseDefinitionRoomTimedeviceName, LocalizationKeys.WarehouseDefinitionRoomTimedeviceDesc, RoomGear,
            price: 20, currency: Currency.Premium, maxStack: 10, rarity: 2, isRoomEquipment: true, roomTimeBonus: 5),
        new WarehouseItemDefinition(WarehouseItemType.Room_Bioresonator, LocalizationKeys.WarehouseDefinitionRoomQuantumbioName, LocalizationKeys.WarehouseDefinitionRoomQuantumbioDesc, RoomGear,
            price: 20, currency: Currency.Premium, maxStack: 10, rarity: 2, isRoomEquipment: true, roomHealthBonus: 10, roomHappinessBonus: 5),
        new WarehouseItemDefinition(WarehouseItemType.Room_DiplomaDisplay, LocalizationKeys.WarehouseDefinitionRoomDiplomadisplayName, LocalizationKeys.WarehouseDefinitionRoomDiplomadisplayDesc, RoomGear,
            price: 10, currency: Currency.Premium, maxStack: 10, rarity: 1, isRoomEquipment: true, roomIncomeBonus: 5),

        // Doctor gear
        new WarehouseItemDefinition(WarehouseItemType.Doctor_Stethoscope, LocalizationKeys.WarehouseDefinitionDoctorStethoscopeName, LocalizationKeys.WarehouseDefinitionDoctorStethoscopeDesc, DoctorGear,
            price: 20, currency: Currency.Premium, maxStack: 10, rarity: 2, isStaffEquipment: true, skillBonus: 10, charismaBonus: 3),
        new WarehouseItemDefinition(WarehouseItemType.Doctor_Thermometer, LocalizationKeys.WarehouseDefinitionDoctorThermometerName, LocalizationKeys.WarehouseDefinitionDoctorThermometerDesc, DoctorGear,
            price: 5, currency: Currency.Premium, maxStack: 10, rarity: 0, isStaffEquipment: true, skillBonus: 3),
        new WarehouseItemDefinition(WarehouseItemType.Doctor_Headlamp, LocalizationKeys.WarehouseDefinitionDoctorHeadlampName, LocalizationKeys.WarehouseDefinitionDoctorHeadlampDesc, DoctorGear,
            price: 10, currency: Currency.Premium, maxStack: 10, rarity: 1, isStaffEquipment: true, skillBonus: 6),

        // Nurse gear
        new WarehouseItemDefinition(WarehouseItemType.Nurse_Needle, LocalizationKeys.WarehouseDefinitionNurseNeedleName, LocalizationKeys.WarehouseDefinitionNurseNeedleDesc, NurseGear,
            price: 10, currency: Currency.Premium, maxStack: 10, rarity: 1, isStaffEquipment: true, skillBonus: 6),
        new WarehouseItemDefinition(WarehouseItemType.Nurse_Plaster, LocalizationKeys.WarehouseDefinitionNursePlasterName, LocalizationKeys.WarehouseDefinitionNursePlasterDesc, NurseGear,
            price: 5, currency: Currency.Premium, maxStack: 10, rarity: 0, isStaffEquipment: true, charismaBonus: 3),
        new WarehouseItemDefinition(WarehouseItemType.Nurse_Syringe, LocalizationKeys.WarehouseDefinitionNurseSyringeName, LocalizationKeys.WarehouseDefinitionNurseSyringeDesc, NurseGear,
            price: 20, currency: Currency.Premium, maxStack: 10, rarity: 2, isStaffEquipment: true, skillBonus: 8, staminaBonus: 4),

        // Handyman gear
        new WarehouseItemDefinition(WarehouseItemType.Handy_Broom, LocalizationKeys.WarehouseDefinitionHandyBroomName, LocalizationKeys.WarehouseDefinitionHandyBroomDesc, HandyGear,
            price: 5, currency: Currency.Premium, maxStack: 10, rarity: 0, isStaffEquipment: true, staminaBonus: 3),
        new WarehouseItemDefinition(WarehouseItemType.Handy_Flask, LocalizationKeys.WarehouseDefinitionHandyFlaskName, LocalizationKeys.WarehouseDefinitionHandyFlaskDesc, HandyGear,
            price: 10, currency: Currency.Premium, maxStack: 10, rarity: 1, isStaffEquipment: true, staminaBonus: 6),
        new WarehouseItemDefinition(WarehouseItemType.Handy_Screwdriver, LocalizationKeys.WarehouseDefinitionHandyScrewdriverName, LocalizationKeys.WarehouseDefinitionHandyScrewdriverDesc, HandyGear,
            price: 5, currency: Currency.Premium, maxStack: 10, rarity: 0, isStaffEquipment: true, skillBonus: 3),
        new WarehouseItemDefinition(WarehouseItemType.Handy_WD40, LocalizationKeys.WarehouseDefinitionHandyWd40Name, LocalizationKeys.WarehouseDefinitionHandyWd40Desc, HandyGear,
            price: 20, currency: Currency.Premium, maxStack: 10, rarity: 2, isStaffEquipment: true, skillBonus: 6, staminaBonus: 6),

        // Staff gear (any staff member)
        new WarehouseItemDefinition(WarehouseItemType.Staff_Glasses, LocalizationKeys.WarehouseDefinitionStaffGlassesName, LocalizationKeys.WarehouseDefinitionStaffGlassesDesc, StaffGear,
            price: 10, currency: Currency.Premium, maxStack: 10, rarity: 1, isStaffEquipment: true, skillBonus: 5),
        new WarehouseItemDefinition(WarehouseItemType.Staff_NameTag, LocalizationKeys.WarehouseDefinitionStaffNametagName, LocalizationKeys.WarehouseDefinitionStaffNametagDesc, StaffGear,
            price: 5, currency: Currency.Premium, maxStack: 10, rarity: 0, isStaffEquipment: true, charismaBonus: 4),
        new WarehouseItemDefinition(WarehouseItemType.Staff_PortalGun, LocalizationKeys.WarehouseDefinitionStaffPortalgunName, LocalizationKeys.WarehouseDefinitionStaffPortalgunDesc, StaffGear,
            price: 20, currency: Currency.Premium, maxStack: 10, rarity: 2, isStaffEquipment: true, staminaBonus: 12),
        new WarehouseItemDefinition(WarehouseItemType.Staff_Shoes, LocalizationKeys.WarehouseDefinitionStaffShoesName, LocalizationKeys.WarehouseDefinitionStaffShoesDesc, StaffGear,
            price: 5, currency: Currency.Premium, maxStack: 10, rarity: 0, isStaffEquipment: true, staminaBonus: 4),
        new WarehouseItemDefinition(WarehouseItemType.Staff_Tablet, LocalizationKeys.WarehouseDefinitionStaffTabletName, LocalizationKeys.WarehouseDefinitionStaffTabletDesc, StaffGear,
            price: 20, currency: Currency.Premium, maxStack: 10, rarity: 2, isStaffEquipment: true, skillBonus: 6, charismaBonus: 6),
        new WarehouseItemDefinition(WarehouseItemType.Staff_Watch, LocalizationKeys.WarehouseDefinitionStaffWatchName, LocalizationKeys.WarehouseDefinitionStaffWatchDesc, StaffGear,
            price: 10, currency: Currency.Premium, maxStack: 10, rarity: 1, isStaffEquipment: true, staminaBonus: 6),

        // Crafted cures (price: recipe value, set by CraftingDefinition; production level: recipe unlock level)
        new WarehouseItemDefinition(WarehouseItemType.Craft_BoosterTea, LocalizationKeys.WarehouseDefinitionCraftingGingerteaName, LocalizationKeys.WarehouseDefinitionCraftingGingerteaDesc, GlobalBooster,
            maxStack: 20, productionLevel: 12, productionTime: 10 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_Corticosteroids, LocalizationKeys.WarehouseDefinitionCraftingCorticosteroidsName, LocalizationKeys.WarehouseDefinitionCraftingCorticosteroidsDesc, GlobalBooster,
            maxStack: 20, productionLevel: 13, productionTime: 15 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_VitaminComplex, LocalizationKeys.WarehouseDefinitionCraftingVitamincomplexName, LocalizationKeys.WarehouseDefinitionCraftingVitamincomplexDesc, GlobalBooster,
            maxStack: 20, productionLevel: 12, productionTime: 10 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_Anaesthetic, LocalizationKeys.WarehouseDefinitionCraftingAnaestheticName, LocalizationKeys.WarehouseDefinitionCraftingAnaestheticDesc, GlobalBooster,
            maxStack: 20, productionLevel: 14, productionTime: 20 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_AdvancedAntibiotics, LocalizationKeys.WarehouseDefinitionCraftingAdvancedantibioticsName, LocalizationKeys.WarehouseDefinitionCraftingAdvancedantibioticsDesc, GlobalBooster,
            maxStack: 20, productionLevel: 15, productionTime: 30 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_Immunobooster, LocalizationKeys.WarehouseDefinitionCraftingImmunoboostName, LocalizationKeys.WarehouseDefinitionCraftingImmunoboostDesc, GlobalBooster,
            maxStack: 20, productionLevel: 15, productionTime: 30 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_BetaBlocker, LocalizationKeys.WarehouseDefinitionCraftingBetablockerName, LocalizationKeys.WarehouseDefinitionCraftingBetablockerDesc, GlobalBooster,
            maxStack: 20, productionLevel: 16, productionTime: 45 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_CaffeineExtract, LocalizationKeys.WarehouseDefinitionCraftingCaffeineextractName, LocalizationKeys.WarehouseDefinitionCraftingCaffeineextractDesc, GlobalBooster,
            maxStack: 20, productionLevel: 16, productionTime: 45 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_REMBooster, LocalizationKeys.WarehouseDefinitionCraftingRemboosterName, LocalizationKeys.WarehouseDefinitionCraftingRemboosterDesc, GlobalBooster,
            maxStack: 20, productionLevel: 17, productionTime: 60 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_Neurostimulant, LocalizationKeys.WarehouseDefinitionCraftingNeuralboosterName, LocalizationKeys.WarehouseDefinitionCraftingNeuralboosterDesc, GlobalBooster,
            maxStack: 20, productionLevel: 17, productionTime: 60 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_Diazepam, LocalizationKeys.WarehouseDefinitionCraftingDiazepamName, LocalizationKeys.WarehouseDefinitionCraftingDiazepamDesc, GlobalBooster,
            maxStack: 20, productionLevel: 18, productionTime: 90 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_ReinvigoratingElixir, LocalizationKeys.WarehouseDefinitionCraftingReinvigoratingName, LocalizationKeys.WarehouseDefinitionCraftingReinvigoratingDesc, GlobalBooster,
            maxStack: 20, productionLevel: 18, productionTime: 90 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_RehydrationElixir, LocalizationKeys.WarehouseDefinitionCraftingRehydrationName, LocalizationKeys.WarehouseDefinitionCraftingRehydrationDesc, GlobalBooster,
            maxStack: 20, productionLevel: 20, productionTime: 120 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_Omega3, LocalizationKeys.WarehouseDefinitionCraftingOmega3Name, LocalizationKeys.WarehouseDefinitionCraftingOmega3Desc, GlobalBooster,
            maxStack: 20, productionLevel: 20, productionTime: 120 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_AminoAcids, LocalizationKeys.WarehouseDefinitionCraftingAminoacidName, LocalizationKeys.WarehouseDefinitionCraftingAminoacidDesc, GlobalBooster,
            maxStack: 20, productionLevel: 21, productionTime: 150 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_SuperAntibiotics, LocalizationKeys.WarehouseDefinitionCraftingSuperantibioticsName, LocalizationKeys.WarehouseDefinitionCraftingSuperantibioticsDesc, GlobalBooster,
            maxStack: 20, productionLevel: 22, productionTime: 180 * Min),
        new WarehouseItemDefinition(WarehouseItemType.Craft_CalciumBlockers, LocalizationKeys.WarehouseDefinitionCraftingCalciumblockersName, LocalizationKeys.WarehouseDefinitionCraftingCalciumblockersDesc, GlobalBooster,
            maxStack: 20, productionLevel: 25, productionTime: 240 * Min),
    };

    /// <summary>
    /// Built once by the static constructor from Items. GetItemDefinition, and through it every
    /// getter, reads from it.
    /// </summary>
    private static Dictionary<WarehouseItemType, WarehouseItemDefinition> itemDefinitions;

    /// <summary>
    /// Items the warehouse can produce, in the order the shop shows them.
    /// </summary>
    public static List<WarehouseItemType> ProducableItems;

    /// <summary>
    /// Runs once before the class is first used, after the Items initializer, so the table is
    /// already filled here. The dictionary has to be complete before the Sort call, because the
    /// comparer reads production level and price back through GetItemDefinition.
    /// </summary>
    static WarehouseItemDefinition()
    {
        // Both collections are created here, so they exist before any static method can run.
        itemDefinitions = new Dictionary<WarehouseItemType, WarehouseItemDefinition>();
        ProducableItems = new List<WarehouseItemType>();
        for (int i = 0; i < Items.Count; i++)
        {
            WarehouseItemDefinition def = Items[i];
            // Uses indexer assignment rather than Add, so a duplicate type replaces the earlier
            // definition instead of throwing. Both entries still stay in Items, which GetGearItems
            // walks.
            itemDefinitions[def.ItemType] = def;

            // Only boosters qualify. The blueprint has an empty category, and gear and crafted
            // items use other keys.
            if (def.TypeDescKey == Booster)
            {
                // Items are added in table order; the sort below replaces that order.
                ProducableItems.Add(def.ItemType);
            }
        }
        // With the current table the result runs herbal tea (level 0), vitamins (1), bandages (2),
        // painkillers (3), antibiotics (4), infusion (5), syringe (6), blood bag (7),
        // antidepressants (8). No two boosters share a level, so price never decides here.
        ProducableItems.Sort(new ProducableItemsComparer());
    }

    /// <summary>
    /// Orders producable items by production level, then price.
    /// </summary>
    public class ProducableItemsComparer : IComparer<WarehouseItemType>
    {
        /// <summary>
        /// Unknown types count as level 0 and price 0. Because the final tie-break on enum value
        /// differs for any two different types, only identical types compare as equal, which fixes
        /// the sort order.
        /// </summary>
        public int Compare(WarehouseItemType x, WarehouseItemType y)
        {
            // Level comes first, so a level 2 item goes before a level 3 item whatever their
            // prices.
            int result = GetItemProductionLevel(x).CompareTo(GetItemProductionLevel(y));
            if (result == 0)
            {
                result = GetItemPrice(x).CompareTo(GetItemPrice(y));
            }
            if (result == 0)
            {
                result = x.CompareTo(y);
            }
            return result;
        }
    }

    /// <summary>
    /// Returns the definition of given item or null if the item has none.
    /// </summary>
    public static WarehouseItemDefinition GetItemDefinition(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def;
        // A missing type gives null rather than an exception; the getters below turn that null
        // into their default value.
        if (itemDefinitions.TryGetValue(itemType, out def))
        {
            return def;
        }
        return null;
    }

    #region Texts and sprite

    public static string GetItemName(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        // An unknown type shows the generic unknown-name text instead of failing.
        return LocalizationManager.GetText(def != null ? def.NameKey : LocalizationKeys.WarehouseDefinitionUnknownName);
    }

    public static string GetItemDescription(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        return LocalizationManager.GetText(def != null ? def.DescKey : LocalizationKeys.WarehouseDefinitionUnknownDesc);
    }

    /// <summary>
    /// Returns the localized category of the item (booster, room, doctor, ...).
    /// </summary>
    public static string GetItemTypeDesc(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        // The blueprint's empty category key also ends up here, so it shows no category text
        // instead of looking up an empty key.
        if (def == null || string.IsNullOrEmpty(def.TypeDescKey))
        {
            return string.Empty;
        }
        return LocalizationManager.GetText(def.TypeDescKey);
    }

    /// <summary>
    /// Returns the item's icon, or the unknown item icon.
    /// </summary>
    public static Sprite GetItemSprite(WarehouseItemType itemType)
    {
        // Icons come from ResourcesManager; when that map is null the caller gets null.
        Dictionary<WarehouseItemType, Sprite> icons = ResourcesManager.Instance.WarehouseItemIcons;
        if (icons == null)
        {
            return null;
        }

        Sprite sprite;
        if (icons.TryGetValue(itemType, out sprite))
        {
            return sprite;
        }
        // A type without its own icon falls back to the one stored under NONE, and to null when
        // that is missing too.
        if (icons.TryGetValue(WarehouseItemType.NONE, out sprite))
        {
            return sprite;
        }
        return null;
    }

    #endregion

    #region Price and production

    public static float GetItemPrice(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        return def != null ? def.Price : 0f;
    }

    public static Currency GetItemCurrency(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        // Unknown types report Regular, the same as the constructor default.
        return def != null ? def.Currency : Currency.Regular;
    }

    public static int GetItemMaxStack(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        // Unknown types give 0, unlike the constructor default of 99.
        return def != null ? def.MaxStack : 0;
    }

    public static int GetItemProductionLevel(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        // The comparer, the unlock filter and the store weights all use this value, so changing a
        // level moves an item in all three. Unknown types give 0, which the unlock filter keeps
        // for any player level of 0 or more.
        return def != null ? def.ProductionLevel : 0;
    }

    /// <summary>
    /// Production time in seconds.
    /// </summary>
    public static float GetItemProductionTime(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        // Gives 0 for unknown types and for the blueprint and gear, which have no production time
        // in the table.
        return def != null ? def.ProductionTime : 0f;
    }

    /// <summary>
    /// Gear rarity: 0 common, 1 uncommon, 2 rare. Other items are common.
    /// </summary>
    public static int GetItemRarity(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        return def != null ? def.Rarity : 0;
    }

    /// <summary>
    /// Removes from the list the items the player can't produce yet at given level.
    /// </summary>
    public static void GetLevelUnlockedItems(List<WarehouseItemType> items, int playerLevel)
    {
        // A null list is left alone.
        if (items == null)
        {
            return;
        }
        // Filters the list in place and returns nothing. At player level 3, painkillers (level 3)
        // stay while antibiotics (level 4) are removed.
        items.RemoveAll(item => GetItemProductionLevel(item) > playerLevel);
    }

    #endregion

    #region Item kinds

    /// <summary>
    /// Gear that is equipped in a room or on a staff member.
    /// </summary>
    public static bool IsItemEquippable(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        // True for room gear and staff gear alike; IsItemRoomEquippable narrows this to rooms.
        return def != null && (def.IsRoomEquipment || def.IsStaffEquipment);
    }

    public static bool IsItemRoomEquippable(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        return def != null && def.IsRoomEquipment;
    }

    /// <summary>
    /// Items given to a patient to raise health and happiness.
    /// </summary>
    public static bool IsItemPatientBoost(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        // Gear and crafted items have no patient bonuses in the table, so this is false for them.
        return def != null && (def.PatientHealthBonus > 0 || def.PatientHappinessBonus > 0);
    }

    /// <summary>
    /// Items given to a staff member to restore energy or happiness.
    /// </summary>
    public static bool IsItemStaffBoost(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        // StaffEnergyBonus is a fraction compared with 0f, so any positive share counts.
        return def != null && (def.StaffEnergyBonus > 0f || def.StaffHappinessBonus > 0);
    }

    #endregion

    #region Bonuses

    /// <summary>
    /// Each bonus getter reads one field and returns 0 for an unknown type, so callers can add the
    /// results without a null check.
    /// </summary>
    public static int GetItemRoomTimeBonus(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        return def != null ? def.RoomTimeBonus : 0;
    }

    public static int GetItemRoomIncomeBonus(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        return def != null ? def.RoomIncomeBonus : 0;
    }

    public static int GetItemRoomHealthBonus(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        return def != null ? def.RoomHealthBonus : 0;
    }

    public static int GetItemRoomHappinessBonus(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        return def != null ? def.RoomHappinessBonus : 0;
    }

    /// <summary>
    /// For Nurse_Syringe this gives 8; the stamina getter gives 4 and the charisma getter 0.
    /// </summary>
    public static int GetItemSkillBonus(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        return def != null ? def.SkillBonus : 0;
    }

    public static int GetItemStaminaBonus(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        return def != null ? def.StaminaBonus : 0;
    }

    public static int GetItemCharismaBonus(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        return def != null ? def.CharismaBonus : 0;
    }

    /// <summary>
    /// Patient bonuses are flat amounts, for example bandages give 14 health and 6 happiness.
    /// </summary>
    public static int GetPatientHealthBonus(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        return def != null ? def.PatientHealthBonus : 0;
    }

    public static int GetPatientHappinessBonus(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        return def != null ? def.PatientHappinessBonus : 0;
    }

    /// <summary>
    /// Energy given to a staff member whose maximum energy (or handyman supplies) is refMax.
    /// </summary>
    public static int GetStaffEnergyBonus(WarehouseItemType itemType, int refMax)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        if (def == null)
        {
            // An unknown type gives no energy whatever refMax is.
            return 0;
        }
        // Rounds up. Vitamins (0.5) with refMax 15 give ceil(7.5) = 8, and herbal tea (0.25) with
        // refMax 10 gives ceil(2.5) = 3. Items without an energy share give 0.
        return Mathf.CeilToInt(def.StaffEnergyBonus * refMax);
    }

    public static int GetStaffHappinessBonus(WarehouseItemType itemType)
    {
        WarehouseItemDefinition def = GetItemDefinition(itemType);
        // A flat amount; in the table only antidepressants carry one (25).
        return def != null ? def.StaffHappinessBonus : 0;
    }

    #endregion

    #region Random picks

    /// <summary>
    /// Returns a random gear item of given rarity.
    /// </summary>
    public static WarehouseItemType GetRandomGearReward(GearRarity rarity)
    {
        // Casts the enum to its underlying number and matches it directly against Rarity, so
        // GearRarity and the table's 0 to 2 scale have to agree.
        return GetRandomGearReward((int)rarity);
    }

    /// <summary>
    /// Returns a random gear item of given rarity (0 common, 1 uncommon, 2 rare).
    /// </summary>
    public static WarehouseItemType GetRandomGearReward(int rarity)
    {
        // Exact match, since minimum and maximum rarity are both the requested value. A rarity
        // outside 0 to 2 finds no gear, and the method returns NONE.
        List<WarehouseItemType> gear = GetGearItems(rarity, rarity);
        if (gear.Count == 0)
        {
            return WarehouseItemType.NONE;
        }
        // UnityEngine.Random.Range with int bounds excludes the upper bound, so every index from 0
        // to Count - 1 can come up and each gear item of that rarity is equally likely.
        return gear[Random.Range(0, gear.Count)];
    }

    /// <summary>
    /// Returns a random gear item of a rarity up to availableQuantity (0 gives common gear only),
    /// picked with rnd.
    /// </summary>
    public static WarehouseItemType GetRandomGearReward(int availableQuantity, System.Random rnd)
    {
        // Covers rarity 0 up to availableQuantity inclusive. A value of 1 allows common and
        // uncommon gear, 2 or more allows all gear, and a negative value finds none, so the method
        // returns NONE.
        List<WarehouseItemType> gear = GetGearItems(0, availableQuantity);
        if (gear.Count == 0)
        {
            return WarehouseItemType.NONE;
        }
        // System.Random.Next(n) returns 0 to n - 1, so the same seeded rnd gives the same pick.
        return gear[rnd.Next(gear.Count)];
    }

    private static List<WarehouseItemType> GetGearItems(int minRarity, int maxRarity)
    {
        // Builds a fresh list on each call, so callers may change it without touching the table.
        List<WarehouseItemType> gear = new List<WarehouseItemType>();
        for (int i = 0; i < Items.Count; i++)
        {
            WarehouseItemDefinition def = Items[i];
            // Walks Items rather than the dictionary, keeping table order, and takes both room and
            // staff gear. Boosters, the blueprint and crafted items have no equipment flag and are
            // skipped.
            if ((def.IsRoomEquipment || def.IsStaffEquipment) && def.Rarity >= minRarity && def.Rarity <= maxRarity)
            {
                // Each matching entry is added once, so every gear item in the range has the same
                // chance in the callers.
                gear.Add(def.ItemType);
            }
        }
        return gear;
    }

    /// <summary>
    /// Picks availableQuantity producable items of at most maxDifferentTypes kinds that the player
    /// can produce at playerLevel. Items of a higher production level are more likely.
    /// Returns item type to count.
    /// </summary>
    public static Dictionary<WarehouseItemType, int> GetRandomStoreItemsSelection(int availableQuantity, int maxDifferentTypes, int playerLevel, System.Random rnd)
    {
        Dictionary<WarehouseItemType, int> result = new Dictionary<WarehouseItemType, int>();

        // Works on a copy, so removing candidates never changes the shared ProducableItems list.
        List<WarehouseItemType> candidates = new List<WarehouseItemType>(ProducableItems);
        GetLevelUnlockedItems(candidates, playerLevel);
        // Returns the empty result when nothing is unlocked, or when availableQuantity or
        // maxDifferentTypes is zero or negative.
        if (candidates.Count == 0 || availableQuantity <= 0 || maxDifferentTypes <= 0)
        {
            return result;
        }

        // choose the kinds, weighted by production level
        int typesCount = Mathf.Min(maxDifferentTypes, availableQuantity);
        // Each chosen kind gets at least one item, so no more kinds are chosen than items.
        // Quantity 2 with maxDifferentTypes 5 picks 2 kinds, and fewer come out when fewer
        // candidates are unlocked.
        List<WarehouseItemType> chosen = new List<WarehouseItemType>();
        while (chosen.Count < typesCount && candidates.Count > 0)
        {
            // Each candidate weighs its production level plus one, so a level 0 item still has
            // weight 1. At player level 2 the weights are herbal tea 1, vitamins 2 and bandages 3,
            // for a total of 6.
            int totalWeight = 0;
            for (int i = 0; i < candidates.Count; i++)
            {
                totalWeight += GetItemProductionLevel(candidates[i]) + 1;
            }

            // pick falls in 0 to totalWeight - 1. Continuing the example, 0 selects herbal tea, 1
            // or 2 selects vitamins, and 3 to 5 selects bandages.
            int pick = rnd.Next(totalWeight);
            int index = 0;
            // The loop stops before the last candidate, which is taken when no earlier weight
            // brings pick below zero, so index always stays inside the list.
            for (; index < candidates.Count - 1; index++)
            {
                pick -= GetItemProductionLevel(candidates[index]) + 1;
                if (pick < 0)
                {
                    break;
                }
            }

            chosen.Add(candidates[index]);
            // Removing the chosen kind keeps the kinds distinct and takes its weight out of the
            // next draw.
            candidates.RemoveAt(index);
        }

        // one of each chosen kind, the rest spread at random
        for (int i = 0; i < chosen.Count; i++)
        {
            // Every chosen kind starts with a count of one.
            result[chosen[i]] = 1;
        }
        // The remaining items go to chosen kinds picked uniformly, and chosen is never empty here
        // because the guard above required a candidate and a positive type count. For example,
        // quantity 5 with 2 kinds gives each 1 and then spreads 3 more, ending at 3 and 2 or
        // similar.
        for (int i = chosen.Count; i < availableQuantity; i++)
        {
            WarehouseItemType item = chosen[rnd.Next(chosen.Count)];
            // result already holds every chosen kind from the loop above, so reading it never
            // misses.
            result[item] = result[item] + 1;
        }

        // The counts always add up to availableQuantity, because typesCount never exceeds it.
        return result;
    }

    #endregion
}
