/*
 * Gathers the game's tuning values in one class whose members are all const or static, so other
 * code reads them by name with no instance or setup step. Static fields are initialised once, in
 * declaration order, on first use of the class, and several take their values from fields declared
 * earlier, so moving lines can change results. IsDebug, AutoLogin and LoadingPhaseDelay are
 * properties that are recomputed from Application.isEditor on every read, which gives editor runs
 * different defaults from builds.
 */
using UnityEngine;
using System;
using AlleTro;

public class HossimSettings
{
	/// <summary>
	/// Each const here is copied into the calling code at compile time, so a change takes effect
	/// only once the callers are rebuilt. The static fields are read at run time and can be
	/// reassigned while the game runs.
	/// </summary>
	public const int FpsLimit = 30;

	public const float AppCloseDelay = 0.25f;
	public const float MaxBackgroundTime = 180f;
	public const float MaintenanceAutoLogoutTime = 180f;
	public const float LostFocusLogoutTime = 180f;
	/// <summary>
	/// Recomputed from Application.isEditor on every read, so it is true only inside the editor,
	/// and AutoLogin and LoadingPhaseDelay follow it with no further setup.
	/// </summary>
	public static bool IsDebug { get { return Application.isEditor; } }

	public static bool AutoLogin { get { return !IsDebug; } }

	public static bool EditorSkipEnabled = false;

	//Scene settings
	public const int PlayerLevelForNameChange = 3;
	public const bool PayersCanResetHospital = true;
	public const float LoginSceneTimeoutInterval = 12f;
	/// <summary>
	/// In the editor this yields 0 and in a build AppCloseDelay, 0.25. It is a property, so nothing
	/// is cached.
	/// </summary>
	public static float LoadingPhaseDelay { get { return IsDebug ? 0 : AppCloseDelay; } }

	// Biohazard //

	public const int LowMaxNumOfFilthyCellsPerRegion = 1000;
	/// <summary>
	/// Paired with the Low values: 1000 filthy cells with LowPlayerLevelForFilth 4 and 1500 with
	/// HighPlayerLevelForFilth 18, levels 14 apart.
	/// </summary>
	public const int HighMaxNumOfFilthyCellsPerRegion = 1500;
	public const int LowPlayerLevelForFilth = 4;
	public const int HighPlayerLevelForFilth = 18;

	public const float FilthCreationInterval = 0f;

	public const int HandyBinSuppliesCost = 2;


	// Camera settings
	public static float MinZoomLevel = 3.5f;
	public static float MaxZoomLevel = 9f;
	/// <summary>
	/// The starting zoom of 5 lies inside the 3.5 to 9 range set by MinZoomLevel and MaxZoomLevel.
	/// </summary>
	public static float InitialCameraZoom = 5f;

	// Patient Loading Phases - How many phases the loading bar is divided into.
	public static int HospitalLoadingPhases = 5;

	// Cost for instant completion of a timer
	public static float InstantTimerCostFreeTime = 10f;

	public const int SavedPathsInitialSize = 30;


	// Grid settings
	public static Vector3 GridBottomLeft = new Vector3(-4.5f, 0, -24.5f);
	public static float PhysicalCellWidth = 1;
	public static float PhysicalCellHeight = 1;

	//Block purchasing
	public static int BlockPrice = 250;
	public static float BlockPriceMultiplier = 3;
	public static int[] StartingBlocks = { (int)BlockType.B8 };
	/// <summary>
	/// Read from StartingBlocks[0] once, when the class initialises, so reassigning StartingBlocks
	/// later does not update it. Moving this field above StartingBlocks would make its initialiser
	/// index a null array and fail type initialisation.
	/// </summary>
	public static int StartingBlock1Id = StartingBlocks[0];

	//Elevators
	public static bool ElevatorsDisabled = true;

	//Lobby
	public static int LobbyBlockId = (int)BlockType.B8;
	public static float LobbyBlockElevation = 0;
	public static bool PlayerPlacesLobbyDesk = true;


	// Reputation
	public static int MinReputation = 0;
	public static int MaxReputation = 1000000;
	public static int MinCellHappinessModifier = 0;
	public static int MaxCellHappinessModifier = 100;
	public static int MinCellHealthLossReductionModifier = 0;
	public static int MaxCellHealthLossReductionModifier = 100;
	public static int MinCellFilthModifier = 0;
	public static int MaxCellFilthModifier = 100;

	//Random decor happiness
	public static bool RandomDecorHappinessEnabled = true;
	public static int MinCellDecorForRandomHappinessChance = 10;
	public static float DecorRandomHappinessChance = 0.05f;
	public static int MinDecorHappinessGain = 1;
	public static int MaxDecorHappinessGain = 6;

	//Filth
	public static int MinCellFilth = 0;
	public static int MaxCellFilth = 100;
	/// <summary>
	/// HighCellFilth 40 and MediumCellFilth 25 both lie inside the 0 to 100 range of MinCellFilth
	/// and MaxCellFilth.
	/// </summary>
	public static int HighCellFilth = 40;
	public static int MediumCellFilth = 25;
	public static float PatientWalkFilthChance = 0.05f;
	/// <summary>
	/// Takes MediumCellFilth's value, 25, when the class initialises. This relies on textual order,
	/// because a static field read before its own initialiser has run still holds 0.
	/// </summary>
	public static int PatientWalkFilthAmount = HossimSettings.MediumCellFilth;

	//Patient & staff room interaction
	public const int PatientPropWaitDistance = 4;
	public const int PatientRoomWaitDistance = 8;
	public const float SittingDownHealthLossMod = 0.50f;
	public const float NeedRoomHealthLossMod = 0.3f;

	// Character movement
	public static float PersonMovementSpeed = 0.65f * 1.8f;
	/// <summary>
	/// PersonMovementSpeed above evaluates 0.65 × 1.8 to 1.17, almost twice GrandmaMovementSpeed.
	/// </summary>
	public static float GrandmaMovementSpeed = 0.6f;
	public static float GrandpaMovementSpeed = 0.72f;
	/// <summary>
	/// Evaluates to about 1.667. The 0.6 matches GrandmaMovementSpeed's literal but is written
	/// separately, so changing any movement speed leaves this value as it is.
	/// </summary>
	public static float TimeToCrossSingleCell = 1f / 0.6f;

	// Patient values
	public static float MinPersonHappiness = 0;
	public static float MaxStaffHappiness = 100;
	public static float MaxPatientHappiness = 100;

	public static int PatientReceptionWaitDistance = 3;
	public static float PatientQueueWanderingInterval = 5;

	public static float UnhappyPatientThreshold = 5;
	/// <summary>
	/// Computed once at class initialisation from MaxPatientHappiness: 100 × 0.65 gives 65 here,
	/// and the next two lines give 57 and 5. Changing MaxPatientHappiness later leaves all three
	/// unchanged.
	/// </summary>
	public static float HappyPatientThreshold = HossimSettings.MaxPatientHappiness * 0.65f;
	public static float InitialPatientHappiness = HossimSettings.MaxPatientHappiness * 0.57f;
	public static float InitialPatientHappinessDeviation = HossimSettings.MaxPatientHappiness * 0.05f;
	public static float PatientLowHealthIndicator = 0.25f;
	public static int MaxQueuePositionForNeeds = 2;
	public static int MaxQueuePositionForMedicalRooms = 4;
	public static int HappyCuredPatientRepReward = 1;
	public static bool ReputationLossAllowed = false;
	/// <summary>
	/// Evaluates to 0.06, beside the staff room and roaming resting rates of 0.132 and 0.039.
	/// </summary>
	public static float InstantTreatmentCostPerSecond = 0.03f * 2;
	public static float InstantRestingCostPerSecondStaffRoom = 0.132f;
	public static float InstantRestingCostPerSecondRoaming = 0.039f;

	//Patient health settings
	public static float MinPatientHealth = 0;
	public static float MaxPatientHealth = 100;

	//Illness initial health
	public static float MinPatientInitialHealth = 10;
	public static float MaxPatientInitialHealth = 20;
	public static bool IllnessDefinedInitialHealth = true;
	public static float IllnessInitialHealthDeviation = 5;


	// Thoughts
	public static float CuredIdleStepDuration = 1.35f; // don't change this value
	public static float CuredIdleStep2Duration = 3.5f;
	public static bool PatientStatLossOverTime = true;
	public static float HappinessLossBaseInterval = 40f;
	public static float HappinessLossAmount = 1;

	// Cure chance
	public static float MinCureChanceBonus = 0.15f;
	/// <summary>
	/// The bonus spans 0.15 to 0.4, and CureChanceBonussLossPerLevel of 0.05 covers that 0.25 gap
	/// in five steps. MaxPlayerLevelForCertainCure is 2.
	/// </summary>
	public static float MaxCureChanceBonus = 0.4f;
	public static float CureChanceBonussLossPerLevel = 0.05f;
	public static int MaxPlayerLevelForCertainCure = 2;

	// Patient death
	public static bool PatientDeath = true;
	/// <summary>
	/// Stored as a negative number, as are DoctorEnergyLossPerTreatment,
	/// DoctorHappinessLossPerTreatment and the HappinessPenalty values.
	/// </summary>
	public static int PatientDeathRepLoss = -1;
	public static int PatientDeathFilthyCells = 3;

	//Needs
	public static bool AllNeedsStartSated = false;
	public static bool AllClassesShareNeeds = true;
	// if patient health goes below this amount, it won't go to need room because it's not clean nor happy anymore
	public static float MinPatientHealthToCheckNeeds = 15;

	public static float FailedNeedHappinessPenalty = 0;
	public static float MetNeedHappinessBonus = 7.5f;

	public static int MaxNeedPropSeekDistance = 7;
	public static int MaxNeedRoomSeekDistance = -1;
	/// <summary>
	/// Penalties in this group are stored as negative numbers and bonuses as positive ones, with
	/// FailedNeedHappinessPenalty at 0.
	/// </summary>
	public static float HappinessPenaltyThirst = -10;
	public static float HappinessPenaltyNoToilet = -10;
	public static float HappinessPenaltyLongQueue = -7.5f;
	public static float HappinessPenaltyStandingWait = -10;
	public static float HappinessPenaltyFilthyFloor = -10;
	public static float HappinessBonusBench = 1.5f;


	// Patient waiting list logic settings
	public static int[] MaxNumberOfPatientsPerLevel =
	{
		1, 3, 5, 7, 9, 10, 11, 12, 14, 16, 16, 17, 17, 18, 18, 19, 19, 20, 20, 21
	};

	// Blocked patients settings
	public static int InitialNumberOfDialogBlockedPatients = 3;
	public static int MaxNumberOfBlockedPatients = 3;
	/// <summary>
	/// This table has 12 entries, while MaxNumberOfPatientsPerLevel above has 20 and PlayerLevels
	/// below has 43. An index that is valid for one table can therefore be out of range for
	/// another.
	/// </summary>
	public static int[] MaxNumberOfDialogsPerLevel = { 0, 1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2 };
	public static int RequiredLevelForFirstDialogPatient = 1;
	/// <summary>
	/// Evaluates 60 × 60 × 24 to 86400, a full day if counted in seconds, the unit the two-day
	/// rate-game interval below uses.
	/// </summary>
	public static float TimeToCureSpecialPatients = 60 * 60 * 24;
	public static float TimeBetweenDialogPatients = 150;
	public const int MaxBlockedIllnessLevelDifference = 0;

	public static bool BlockedPatientsCountTowardsMax = false;

	// Admission settings
	public static int AdmissionBufferLimit = 4;
	public static int PatientGenerationSpeed = 3;
	public static float TimeSimulationGenerationSpeedMod = 5f;
	public static int HospitalAdmissionSpeed = 8;
	public static float TimePerNewPatientInBuffer = 100;

	//Limit for special and VIP patients
	public static int MaxSpecialPatientsInHospital = 4;
	public static int MaxVipPatientsInHospital = 3;
	public static int SpecialPatientRequestInterval = 3600;
	/// <summary>
	/// Evaluates 6 × 60 × 60 to 21600, and two lines down 5 × 60 to 300, against 3600 and 60 for
	/// special patients.
	/// </summary>
	public static int VipPatientRequestInterval = 6 * 60 * 60;
	public static int SpecialPatientRequestTime = 60;
	public static int VipPatientRequestTime = 5 * 60;
	public const int MaxSpecialPatientsOffered = 4;

	//VIP patients
	public const int VipMinLvlExpectedAvgBeauty = 8;
	public const int VipMaxLvlExpectedAvgBeauty = 25;
	public const float VipFilthyCellPenalty = 0.025f;
	public const bool PlayerCanBoostVIP = false;
	public const bool CameraTracksVIP = true;
	public const float VipBoostEffect = 0.1f;

	//Special facilities
	public static int AmbulanceUnlockLevel = 7;
	public static int HelicopterUnlockLevel = 18;
	public static int VipFacilityUnlockCost = 8000;
	/// <summary>
	/// Each rate is halved as written, giving 0.0105, 0.0044 and 0.0023 for the short, mid and long
	/// variants.
	/// </summary>
	public static float InstantSpecialFacilityCostPerSecondShort = 0.021f / 2f;
	public static float InstantSpecialFacilityCostPerSecondMid = 0.0088f / 2f;
	public static float InstantSpecialFacilityCostPerSecondLong = 0.0046f / 2f;
	public const int AmbulanceSlotBasePrice = 75;
	public const int MaxAmbulanceSlots = 3;
		
	// Tutorial
	public static int NewHospitalInitialPatients = 1;

	// Staffs
	public static int MinStaffAttribute = 5;
	public static int MaxStaffAttribute = 50;
	public static int MinStaffDistributionPoints = 3 * MinStaffAttribute;
	public static int MaxStaffDistributionPoints = (int)(2.5f * MaxStaffAttribute);
	public static float StaffCostPerAttributePoint = 0.82f;
	public static int MinStaffMemberCost = 200;

	public static int HiringListHandymen = 5;
	public static int HiringListDoctors = 5;
	public static int HiringListStaffLevelVariation = 2;

	public static int StaffHappinessBonusCost = 125;
	/// <summary>
	/// MaxStaffHappiness is a float, so 100 / 3 is computed as 33.33 and the int cast truncates it
	/// to 33.
	/// </summary>
	public static int StaffHappinessBonusGain = (int)( HossimSettings.MaxStaffHappiness / 3 );

	public static int MaxNumberOfInactiveStaff = 5;

	public static bool StaffHappinessInfluencesAttributes = true;
	/// <summary>
	/// (2 × 100) / 5 gives 40, two fifths of MaxStaffHappiness, computed once at initialisation.
	/// </summary>
	public static float UnhappyStaffThreshold = (2 * HossimSettings.MaxStaffHappiness) / 5;
	public static float MaxUnhappyStaffAttributeLoss = 0.5f;

	public static int ForceWorkHappinessLossPerEnergy = 1;
	public static int StaffEquipmentSlots = 2;

	public static int DoctorEnergyLossPerTreatment = -1;
	public static int DoctorHappinessLossPerTreatment = -1;
	public static float DoctorHappinessLossChance = 0.05f;
	public static float TiredDoctorMaxHappinessLossChanceMod = 0.15f;
	public static float MinStaffWanderingRestTime = 30;
	public static float MaxStaffWanderingRestTime = 180;
	public static float StaffMemberWanderingInterval = 5;
	public static int StaffRoomRestTime = 30;
	public const float StaffRoomHappinessGained = 0.07f;
	public static int BaseStaminaBonus = 15;

	/// <summary>
	/// These four copy MinStaffAttribute 5 and MaxStaffAttribute 50 into floats at initialisation.
	/// </summary>
	public static float MinDoctorCharismaHappinessGain = MinStaffAttribute;
	public static float MaxDoctorCharismaHappinessGain = MaxStaffAttribute;
	public static float MinDoctorHealthGain = MinStaffAttribute;
	public static float MaxDoctorHealthGain = MaxStaffAttribute;

	public static int InstantStaffListRefreshCost = 10;
	/// <summary>
	/// Evaluates 60 × 60 × 2 to 7200, while InstantStaffListRefreshCost above is a flat 10.
	/// </summary>
	public static float StaffListRefreshTime = 60 * 60 * 2;

	public const int ManualCurePremiumAdvisorCost = 10;

	//Handymen
	public static int BaseHandymanSupplies = 5;
	public static int CellFilthProtectionTime = 30;
	public static int BaseHandymanRange = 10;
	public static bool HandymanRangeIsBlock = true;
	public static float MinHandymanFixingTime = 15.0f;
	public static float MaxHandymanFixingTime = 25.0f;
	public static float HandymanResupplyTime = 15.0f;
	public static float MaxHandymanCellCleanTime = 15.0f;
	public static float HandymanTimeSimulationWanderingMod = 3.5f;
	public static int HandymanWanderingRange = 5;
	public static bool HandymenGetTired = false;
	public static int HandymanClosetStaffSlots = 2;
	public static float HandymanHappinessLossAmount = 0.1f;


	// Doctor thoughts
	public static float ThoughtBubbleGroupsDistance = 4;
	/// <summary>
	/// The bonus of 7.5 and the penalties of -12.5 and -25 follow the same sign convention as the
	/// needs penalties.
	/// </summary>
	public static float HappinessBonusNiceDoctor = 7.5f;
	public static float HappinessPenaltyUnkindDoctor = -12.5f;
	public static float HappinessPenaltyBadDoctor = -25;
	public static bool MultipleSameThoughtsAllowed = false;

	public static float RandomCommentInterval = 35;
	public static float IllnessCommentInterval = 45;
	public static float ThoughtCommentInterval = 40;

	public static float SittingDownIdleAnimationsSpacing = 5;
	public static float RoomInteractionAnimationsSpacing = 5;

	public static int RoomQueueLimit = 1000;

	//Rooms
	public static int RoomMoneyDisplayTreatmentsNum = 3;
	public static bool AreRoomPropsClickable = false;

	public static float ConstructionTimerFactor = 2.0f;
	public static int MaxRoomCondition = 50;
	public static int ConditionCostPerPatient = 0;

	public static int RoomSublevelsPerLevel = 5;
	/// <summary>
	/// Evaluates 2 × 60 to 120.
	/// </summary>
	public static float RoomUpgradeTime = 2.0f * 60;
	public static bool RoomsCanBeDeleted = true;

	public static int MinPlayerLevelForDoctorThoughts = 0;
	public static bool SingleConstructionSiteAllowed = true;

	//Costs for instant completion of a timer
	public static float InstantConstructionCostPerSecond = 0.0061f * 2f;
	public static float InstantConstructionCostMul = 2.6f;
	public static float InstantConstructionCostExp = 0.6f;
	public static float InstantConstructionCostAdd = -2f;

	// Props
	public static int MaxPropMoney = 100;
	/// <summary>
	/// Converts MaxPropMoney, 100, to a float once at initialisation, so a later change to
	/// MaxPropMoney does not move this threshold.
	/// </summary>
	public static float PropMoneyDisplayThreshold = MaxPropMoney;
	public static float PropRefundFactor = 0.5f;

	// Player level exp rewards
	public static float RoomExpReward = 0.2f;
	public static float RegularPropExpReward = 0.05f;
	public static float PremiumPropExpReward = 12;
	public static float RoomUpgradeExpReward = 0.25f;
	public static int RoomRankUpExpReward = 250;
	public static float BlockPurchaseExpReward = 0.25f;

	public static int BaseRegularPatientExpReward = 10;
	public static float RegularPatientExpRewardPlayerLevelMod = 0.8f;

	public static int BaseSpecialPatientExpReward = 100;
	public static float SpecialPatientExpRewardPlayerLevelMod = 2.5f;

	public static int BaseSpecialPatientMoneyReward = 50;
	public static float SpecialPatientMoneyRewardPlayerLevelMod = 2.5f;

	public static int BaseVipPatientExpReward = 250;
	public static float VipPatientExpRewardPlayerLevelMod = 3f;

	public static int BaseVipPatientMoneyReward = 150;
	public static float VipPatientMoneyRewardPlayerLevelMod = 3f;

	public static float SpecialPatientReputationRewardMultiplier = 2;
	public static float VipPatientReputationRewardMultiplier = 4;

	//Giver
	public static int MaxStoredGifts = 5;
	/// <summary>
	/// Copies HappyPatientThreshold, 65, at initialisation; after that the two are separate fields.
	/// </summary>
	public static float RequiredPatientHappinessForGift = HappyPatientThreshold;
	public static int HappilyCuredPatientsForGift = 30;
	public static int HappilyCuredPatientsForGiftByLevelIncrease = 3;
	public static bool AutoClaimCuredPatientsGift = true;

	public static int StartingWarehouseItemCount = 0;

	//Warehouse autoReload
	public static int CityWarehousePackageSize = 15;
	public static int PlayerWarehousePackageSize = 5;
	/// <summary>
	/// The only double among these durations; 2 × 60 evaluates to 120.
	/// </summary>
	public static double WarehouseRestockInterval = 2 * 60;
	public static int InitialWarehouseStorageSlots = 10;
	public static int MaxWarehouseStorageSlots = 30;
	public static int BaseStorageSlotPrice = 2;
	public static float StorageSlotPriceMod = 1.5f;
	public static bool UnlimitedStorageSlotCapacity = true;

	public static int MaxEquipmentDurability = 100;
	public static int EquipmentUseDurabilityLoss = 0;

	//Packages
	public const int BasicPackageSize = 3;
	public const int SuperPackageSize = 4;
	public const int EpicPackageSize = 3;

	//Daily store
	public const float DailyStoreRefreshTime = 24 * 60 * 60;
	public const int DailyStoreInstantRefreshCost = 20;
	public const int DailyStoreItems = 6;
	public const float DailyStoreBlueprintChance = 1f;
	public const int DailyStoreBlueprintSize = 4;

	//Blueprint store
	public const int BlueprintStoreUnlockLevel = 5;
	public const float BlueprintStoreRefreshTime = 12 * 60 * 60;
	public const int BlueprintStoreMaxItemTypes = 3;
	public const int BlueprintStoreMaxSingleItemCount = 5;
	public const int BlueprintStoreMaxTotalItemCount = 10;

	//Smithing
	public static int InitialWarehouseProductionSlots = 3;
	public static int MaxWarehouseProductionSlots = 6;
	/// <summary>
	/// Three costs, as many as the slots between InitialWarehouseProductionSlots 3 and
	/// MaxWarehouseProductionSlots 6.
	/// </summary>
	public static int[] WarehouseProductionSlotUnlockCosts =
	{
		20, 80, 180
	};
	public static float WarehouseProductionCostPerSecond = 0.0045f;
	public static int MaxCraftingProductionSlots = 3;
	/// <summary>
	/// Two costs, as many as the slots between InitialCraftingProductionSlots 1 and
	/// MaxCraftingProductionSlots 3. BoosterLabSlotUnlockCosts below also has two.
	/// </summary>
	public static int[] PharmaFactorySlotUnlockCosts =
	{
		15, 40
	};

	public static int[] BoosterLabSlotUnlockCosts = 
	{
		20, 50
	};

	public static int Jokers_max_available = 2;


	public const int MaxPreviousGuesses = 15;


	public static float TimeBetweenMusicTracks = 10;

	//Player levels and starting values
	public static long StartingMoney = 2000;

	/// <summary>
	/// 43 strictly increasing values from 700 to 29500000, held as long.
	/// </summary>
	public static long[] PlayerLevels = 
        {
            700, 1300, 2000, 4000, 6000, 9000, 13500, 20000, 30000, 45000,
            70000, 100000, 150000, 230000, 350000, 500000, 750000, 1050000, 1400000, 1800000,
            2250000, 2750000, 3300000, 3900000, 4550000, 5400000, 6400000, 7500000, 8700000, 10000000,
            11500000, 13000000, 14500000, 16000000, 17500000, 19000000, 20500000, 22000000, 23500000, 25000000,
            26500000, 28000000, 29500000
        };

	public static int StartingExp = 0;
	public static int StartingReputation = 0;
	public static long StartingPremiumMoney = 20;

	//Crafting
	public const float DefaultEnergyTimer = 8 * 60;
	public const float InstantRechargeCostPerSecond = 0.05f;
	public const int MaxResearchEnergy = 5;
	public const int ResearchCraftingUnlockLevel = 12;
	public const int InstantBoosterUnlockLevel = 12;
	public const int TimedBoosterUnlockLevel = 15;
	public const int CraftingRecipeIngredients = 4;
	public const int InitialCraftingProductionSlots = 1;

	public const int MaxBoosterUpgradeLevel = 5;

	// Room graphics settings
	// Should rooms and their possible cell filth layering be lowered so they don't overlap with the grid?
	public static bool ShouldLowerCells = true;
	/// <summary>
	/// Lowers cells by 0.0025 on Y. CellFilthRaiseOffset below raises by the same 0.0025, and
	/// WallLowerOffset lowers walls by a smaller 0.001.
	/// </summary>
	public static Vector3 CellLowerOffset = new Vector3(0, -0.0025f, 0);


	// Should walls and their possible cell filth layering be lowered so they don't overlap with the grid?
	public static bool ShouldLowerWalls = true;
	public static Vector3 WallLowerOffset = new Vector3(0, -0.001f, 0);


	public static Vector3 GridItemMeshOffset = new Vector3(0, 0.02f, 0);

	public static bool ShouldRaiseCellFilth = true;
	public static Vector3 CellFilthRaiseOffset = new Vector3(0, 0.0025f, 0);

	// Should camera move when entering doctors section of the modal windows and center on selected room 
	public static bool CenterCameraOverRooms = true;

	// Show only negative thought bubbles using WingMan
	public static bool OnlyShowNegativeThoughtBubbles = true;

	// How many last user actions do we store for hacking analytics.
	public static int PlayerActionsStored = 50;

	// Feedback Dialog
	public static int FeedbackDialogLevelShown = 5;

	// rate game settings
	public const int RateGameDiamondsReward = 2;
	public const int RateGameInitialLevelShown = 8;
	public const float RateGameTimeBetweenDialogs = 2 * 24 * 60 * 60; // 2 days

	public const int PaintShopUnlockLevel = 4;


	//themed events
	public const float RefreshCurrentEventInterval = 30f; //how often should we refresh Themed event progress. 30s
	public const int MinPlayerLevelForEvents = 9;

	/// <summary>
	/// Bounds of 3 and 6 for a patient group count, with TimeBetweenPatientsInGroup set to 2.
	/// </summary>
	public const int MinPatienGroupCount = 3;
	public const int MaxPatientGroupCount = 6;
	public const float TimeBetweenPatientsInGroup = 2f;
	public const int CityGroupsCount = 4;


	//client prediction
	public static bool IsTesting = false;
	public static bool ShouldRunSlowTests = false;
	public const float GroupGenerationInterval = 10;


	//communication
	public const bool ServerAnalyticsEnabled = false;
	public const float LocalAutoSaveInterval = 30;
	public const float MaxServerAutoSaveInterval = 5 * 60;
	public const float EventAutoSaveInterval = 30;
	public const float PingInterval = 12;
	/// <summary>
	/// 6 × 12 gives 72 and, below, 2 × 12 gives 24: six and two times the PingInterval value. Both
	/// are written as literals, so they do not follow PingInterval if it changes.
	/// </summary>
	public const float ConnectionLossTime = 6 * 12;
	public const float ReconnectionAttemptTime = 2 * 12;


	//modifiers & boosters
	public const bool GlobalBoostersAffectVIPs = false;


	//cheater ads
	public const float BaseCheaterRvInterval = 2 * 60;
	public const bool AreCheaterRVsEnabled = true;


	//mystery objectives
	public const int DailyQuestHourOfDay = 8;
}
