/*
 * Holds the string constants that tag analytics events (resources, categories, subcategories,
 * items) and builds the payloads that carry them. A static constructor numbers a flat list of
 * tutorial steps and splits it into per-tutorial frame tables. GetTutorialEventDef and
 * GetTutorialEventsLength read those tables by tutorial id and frame index. Purchase payloads are
 * built in two stages: the Get*Params helpers each produce flat string triples of resource type,
 * amount spent and current balance, and CreatePurchaseParams turns any number of such triples into
 * one dictionary per resource. GetValidationResult maps a server response code string onto
 * IAPValidationResult.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AlleTro.Analytics
{
    public class EventDefinitions
    {
        #region Properties

        #region Resource Constants

        /// <summary>
        /// Resource names become the "type" value and the key of each entry built by
        /// CreatePurchaseParams; GetMoneyParams and GetDiamondParams put the first two at the head
        /// of their triples.
        /// </summary>
        public const string MoneyResourceName = "Coins";
        public const string DiamondResourceName = "Gems";
        public const string TimeResourceName = "Time";
        public const string PersonStatsResourceName = "Stats";

        #endregion
        #region Event Category Constants

        public const string CategoryResearch = "Research";
        public const string CategoryBoosters = "Boosters";
        public const string CategoryConstruction = "Construction";
        public const string CategoryWarehouse = "Warehouse";
        public const string CategoryDailyOffer = "DailyOffer";
        public const string CategoryCrafting = "Crafting";
        public const string CategoryStaff = "Staff";
        public const string CategorySpecialFacilities = "SpecialFacility";
        public const string CategoryManualCure = "SpecialPatient";
        public const string CategoryPatients = "Patient";
        public const string CategoryShop = "Shop";
        public const string CategoryQuests = "Quests";
        public const string CategoryPaintShop = "Paint Shop";

        #endregion
        #region Event Subcategory Constants

        public const string SubCatRoomPurchase = "RoomPurchase";
        public const string SubCatRoomPurchaseInstant = "RoomConstructionInstant";
        public const string SubCatRoomUpgrade = "RoomUpgrade";
        public const string SubCatRoomUpgradeInstant = "RoomUpgradeInstant";
        public const string SubCatPropPurchase = "PropPurchase";
        public const string SubCatBlockPurchase = "BlockPurchase";

        public const string SubCatRvRoomConstruction = "RoomConstruction";
        /// <summary>
        /// Same string as SubCatRoomUpgrade, so events built with either constant carry an
        /// identical subcategory value.
        /// </summary>
        public const string SubCatRvRoomUpgrade = "RoomUpgrade";

        public const string SubCatCureOrdered = "MedicalSuppliesOrdered";
        public const string SubCatCureInstantClaimed = "MedicalSuppliesInstantClaimed";
        public const string SubCatProductionSlotPurchase = "ProductionSlotPurchase";
        public const string SubCatResearchStarted = "ResearchStarted";
        public const string SubCatResearchEnergy = "ResearchEnergy";
        public const string SubCatResearchInstant = "ResearchInstant";
        public const string SubCatCraftingStarted = "CraftingStarted";

        public const string SubCatRvProductionSpeedup = "ProductionSlotSpeedup";

        public const string SubCatStaffRestInstant = "StaffRestInstant";
        public const string SubCatStaffHire = "StaffHire";
        public const string SubCatStaffListRefresh = "StaffListRefresh";
        public const string SubCatStaffGivenBooster = "StaffGivenBooster";

        public const string SubCatRvStaffBoost = "StaffBoost";

        public const string SubCatBoosterSlotPurchase = "GlobalBoosterSlotPurchase";
        public const string SubCatTimedGlobalBoosterUsed = "TimedGlobalBoosterUsed";
        public const string SubCatInstantGlobalBoosterUsed = "InstantGlobalBoosterUsed";

        public const string SubCatAmbulanceFacility = "Ambulance";
        public const string SubCatHelicopterFacility = "Helicopter";
        public const string SubCatManualCureAdvisor = "ExpertOpinionAdvisor";
        public const string SubCatPatientInstantTreat = "PatientInstantTreatment";
        public const string SubCatPatientGivenCures = "PatientGivenCures";
        public const string SubCatPatientGivenBooster = "PatientGivenBooster";

        public const string SubCatGiftBoxPurchase = "GiftBoxPurchase";
        public const string SubCatMoneyPackagePurchase = "MoneyPackagePurchase";
        public const string SubCatDailyShopPurchase = "DailyOfferPurchase";
        public const string SubCatDailyBlueprintPurchase = "DailyBlueprintPurchase";
        public const string SubCatRvBlueprint = "BlueprintReward";
        public const string SubCatRvDiamondReward = "GemsReward";

        public const string SubCatQuestItemsSent = "SendItemsQuestComplete";

        public const string SubCatWarehouseExpansion = "WarehouseSlotPurchase";

        public const string SubCatPaintShopPurchase = "PaintShopPurchase";
        #endregion

        #region Item Constants

        public const string ItemSlotPurchase = "SlotPurchase";
        public const string ItemPatient = "Patient";

        #endregion
        #region Tutorial Events

        /// <summary>
        /// Filled once by the static constructor. The key is the tutorial id (0 to 4), and the
        /// value is that tutorial's frames in order, where a null slot is a frame that has no
        /// event.
        /// </summary>
        private static Dictionary<int, List<TutorialEventDefinition>> EventsByTutorial;

        #endregion
        #endregion
        #region Constructor

        /// <summary>
        /// A static constructor runs before the class is first used, so EventsByTutorial is built
        /// by the time any static method reads it.
        /// </summary>
        static EventDefinitions()
        {
            // One entry per tracked step across all tutorials, in play order, 59 in total. Labels
            // containing {0} are stored as written, with nothing here filling the placeholder.
            // Repeated labels such as Hire or QuestComplete are separate objects with their own
            // step numbers.
            var tutorialEvents = new List<TutorialEventDefinition>()
            {
                new TutorialEventDefinition("TA1"),
                new TutorialEventDefinition("TA2"),
                new TutorialEventDefinition("TA3"),
                new TutorialEventDefinition("TA4"),
                new TutorialEventDefinition("Pharmacy1"),
                new TutorialEventDefinition("TA5"),
                new TutorialEventDefinition("Pharmacy2"),
                new TutorialEventDefinition("MissingNurse"),
                new TutorialEventDefinition("HiringList"),
                new TutorialEventDefinition("Hire"),
                new TutorialEventDefinition("TapNurse"),
                new TutorialEventDefinition("Assign"),
                new TutorialEventDefinition("TA6"),
                new TutorialEventDefinition("TRewards1"),
                new TutorialEventDefinition("ClaimRewards1"),
                new TutorialEventDefinition("QuestComplete"),
                new TutorialEventDefinition("TA7"),
                new TutorialEventDefinition("TA8"),
                new TutorialEventDefinition("TA9"),
                new TutorialEventDefinition("{0}1"),
                new TutorialEventDefinition("TA10"),
                new TutorialEventDefinition("TA11"),
                new TutorialEventDefinition("{0}2"),
                new TutorialEventDefinition("TA12"),
                new TutorialEventDefinition("{0}3"),
                new TutorialEventDefinition("TA13"),
                new TutorialEventDefinition("TA14"),
                new TutorialEventDefinition("TRewards2"),
                new TutorialEventDefinition("ClaimRewards2"),
                new TutorialEventDefinition("QuestComplete"),
                new TutorialEventDefinition("TA15"),
                new TutorialEventDefinition("TA16"),
                new TutorialEventDefinition("TCoins"),
                new TutorialEventDefinition("TapUtility"),
                new TutorialEventDefinition("TapHandymanCloset"),
                new TutorialEventDefinition("GreenTick"),
                new TutorialEventDefinition("InstantFree"),
                new TutorialEventDefinition("MissingHandyman"),
                new TutorialEventDefinition("HiringList"),
                new TutorialEventDefinition("Hire"),
                new TutorialEventDefinition("Handyman"),
                new TutorialEventDefinition("Assign"),
                new TutorialEventDefinition("TA17"),
                new TutorialEventDefinition("TRewards3"),
                new TutorialEventDefinition("ClaimRewards3"),
                new TutorialEventDefinition("QuestComplete"),
                new TutorialEventDefinition("TA18"),
                new TutorialEventDefinition("Patient"),
                new TutorialEventDefinition("PatientRequiresCures"),
                new TutorialEventDefinition("TA19"),
                new TutorialEventDefinition("TapHerbalTea"),
                new TutorialEventDefinition("TA20"),
                new TutorialEventDefinition("MedicalStore"),
                new TutorialEventDefinition("TA21"),
                new TutorialEventDefinition("HerbalTea"),
                new TutorialEventDefinition("Free/Collect"),
                new TutorialEventDefinition("GiveCures"),
                new TutorialEventDefinition("Great!"),
                new TutorialEventDefinition("TA22"),
            };

            // Numbers steps by their position in the flat list, not per tutorial: index 0 gets
            // Tutorial 1 and Action "Step 01", and index 58 gets Tutorial 59 and "Step 59". D2
            // pads to at least two digits.
            for (int i = 0; i < tutorialEvents.Count; i++)
            {
                var stepNumber = i + 1;
                tutorialEvents[i].Tutorial = stepNumber;
                tutorialEvents[i].Action = "Step " + stepNumber.ToString("D2");
            }

            // Each list below is indexed by tutorial frame, so the nulls keep later events aligned
            // with their frames. Frame counts: tutorial 0 has 17 (frame 0 empty), tutorial 1 has
            // 12 (frames 1, 5 and 9 empty), tutorial 2 has 5, tutorial 3 has 16, and tutorial 4
            // has 14 (frame 8 empty).
            EventsByTutorial = new Dictionary<int, List<TutorialEventDefinition>>();
            EventsByTutorial[0] = new List<TutorialEventDefinition>() {null, tutorialEvents[0], tutorialEvents[1], tutorialEvents[2], tutorialEvents[3], tutorialEvents[4], tutorialEvents[5], tutorialEvents[6], tutorialEvents[7], tutorialEvents[8], tutorialEvents[9], tutorialEvents[10], tutorialEvents[11], tutorialEvents[12], tutorialEvents[13], tutorialEvents[14], tutorialEvents[15]};
            EventsByTutorial[1] = new List<TutorialEventDefinition>() {tutorialEvents[16], null, tutorialEvents[17], tutorialEvents[18], tutorialEvents[19], null, tutorialEvents[20], tutorialEvents[21], tutorialEvents[22], null, tutorialEvents[23], tutorialEvents[24]};
            EventsByTutorial[2] = new List<TutorialEventDefinition>() {tutorialEvents[25], tutorialEvents[26], tutorialEvents[27], tutorialEvents[28], tutorialEvents[29]};
            EventsByTutorial[3] = new List<TutorialEventDefinition>() {tutorialEvents[30], tutorialEvents[31], tutorialEvents[32], tutorialEvents[33], tutorialEvents[34], tutorialEvents[35], tutorialEvents[36], tutorialEvents[37], tutorialEvents[38], tutorialEvents[39], tutorialEvents[40], tutorialEvents[41], tutorialEvents[42], tutorialEvents[43], tutorialEvents[44], tutorialEvents[45]};
            EventsByTutorial[4] = new List<TutorialEventDefinition>() {tutorialEvents[46], tutorialEvents[47], tutorialEvents[48], tutorialEvents[49], tutorialEvents[50], tutorialEvents[51], tutorialEvents[52], tutorialEvents[53], null, tutorialEvents[54], tutorialEvents[55], tutorialEvents[56], tutorialEvents[57], tutorialEvents[58]};
        }

        #endregion
        #region Methods

        /// <summary>
        /// Returns null for an unknown tutorial id and also for frames mapped to a null slot.
        /// Frames outside the list are clamped to its ends rather than rejected. For tutorial 2,
        /// frame 99 becomes frame 4 and returns the 30th flat entry (QuestComplete, Step 30), and
        /// frame -1 becomes frame 0.
        /// </summary>
        public static TutorialEventDefinition GetTutorialEventDef(int tutorialId, int tutorialFrame)
        {
            if (EventsByTutorial.ContainsKey(tutorialId))
            {
                var tutorialFrames = EventsByTutorial[tutorialId];
                tutorialFrame = Mathf.Clamp(tutorialFrame, 0, tutorialFrames.Count - 1);
                return tutorialFrames[tutorialFrame];
            }
            return null;
        }

        /// <summary>
        /// Counts frames including the null slots, so tutorial 1 gives 12 even though only 9 of its
        /// frames have events; an unknown id gives 0.
        /// </summary>
        public static int GetTutorialEventsLength(int tutorialId)
        {
            if (EventsByTutorial.ContainsKey(tutorialId))
            {
                var tutorialFrames = EventsByTutorial[tutorialId];
                return tutorialFrames.Count;
            }
            return 0;
        }

        #region Param Factory Methods

        /// <summary>
        /// Creates an Analytics payload for an event involving a purchase, which can include costs in Money, Diamond and/or Time.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> CreatePurchaseParams(string category, string subcategory, string purchasedItem, params string[] costs)
        {
            // costs is a flat sequence of triples: resource type, amount spent, then balance. The
            // check only logs and execution continues; an empty array logs and yields an empty
            // dictionary.
            if (costs.Length % 3 != 0 || costs.Length == 0)
            {
                Debug.Log("Expected purchase costs that are divisible by 3, but got " + costs.Length);
            }

            var purchaseParams = new Dictionary<string, Dictionary<string, string>>();
            // Each triple becomes one inner dictionary keyed by its type, with the shared category
            // (stored under "placement"), subcategory and item repeated in each. For example,
            // passing GetMoneyParams(500) as costs gives a single "Coins" entry with counter1
            // "500" and counter2 the current coin balance.
            for (int i = 0; i < costs.Length; i += 3)
            {
                // A triple whose type is null is dropped entirely.
                if (costs[i] != null)
                {
                    var purchaseParam = new Dictionary<string, string>()
                {
                    { "type", costs[i] },
                    { "counter1",costs[i + 1] },
                    { "counter2", costs[i+2] },
                    { "placement", category},
                    { "subcategory", subcategory},
                    { "item", purchasedItem},
                };

                    // Triples with the same type overwrite one another, so only the last one for
                    // each resource is kept.
                    purchaseParams[costs[i]] = purchaseParam;
                }
            }

            return purchaseParams;
        }

        /// <summary>
        /// Currency.Regular maps to coins; every other Currency value is reported as gems.
        /// </summary>
        public static string[] GetCurrencyParams(long price, Currency currency)
        {
            if (currency == Currency.Regular)
            {
                return GetMoneyParams(price);
            }
            else
            {
                return GetDiamondParams(price);
            }
        }

        /// <summary>
        /// Builds one triple: resource name, price, and the player's coin balance read at call
        /// time. Whether counter2 is the balance before or after payment therefore depends on when
        /// the caller invokes this.
        /// </summary>
        public static string[] GetMoneyParams(long price)
        {
            string[] monetaryCosts = new string[] { MoneyResourceName, price.ToString(), PlayerProfile.CurrentPlayer.Money.ToString() };
            return monetaryCosts;
        }

        /// <summary>
        /// Same shape as GetMoneyParams, using the PremiumMoney balance.
        /// </summary>
        public static string[] GetDiamondParams(long price)
        {
            string[] monetaryCosts = new string[] { DiamondResourceName, price.ToString(), PlayerProfile.CurrentPlayer.PremiumMoney.ToString() };
            return monetaryCosts;
        }

        /// <summary>
        /// Makes two passes over the same dictionary. The first counts entries with a positive
        /// amount so the array can be sized exactly. The second fills triples of item type name,
        /// amount spent, and stock left in the player's warehouse. Zero or negative amounts are
        /// skipped: two types spent at 2 and 1 plus a third at 0 yield six strings, and an empty or
        /// all-zero dictionary yields an empty array.
        /// </summary>
        public static string[] GetWarehouseItemParams(Dictionary<WarehouseItemType, int> itemsSpent)
        {
            var nonZeroCosts = 0;
            foreach (var costKVP in itemsSpent)
            {
                if (costKVP.Value > 0)
                {
                    nonZeroCosts++;
                }
            }

            string[] warehouseItemCosts = new string[nonZeroCosts * 3];
            var costsIndex = 0;

            // Enumeration order matches the counting pass because the dictionary is not modified
            // in between, so costsIndex ends exactly at the array length.
            foreach (var costKVP in itemsSpent)
            {
                if (costKVP.Value > 0)
                {
                    warehouseItemCosts[costsIndex] = costKVP.Key.ToString();
                    warehouseItemCosts[costsIndex + 1] = costKVP.Value.ToString();

                    var remainingValue = Warehouse.PlayerWarehouse.GetItemStocks(costKVP.Key);
                    warehouseItemCosts[costsIndex + 2] = remainingValue.ToString();
                    costsIndex += 3;
                }
            }

            return warehouseItemCosts;
        }

        /// <summary>
        /// PatientClass.Special maps to the ambulance subcategory; any other class maps to
        /// helicopter.
        /// </summary>
        public static string GetSpecialFacilitySubCategory(PatientClass generatorClass)
        {
            if (generatorClass == PatientClass.Special)
            {
                return SubCatAmbulanceFacility;
            }
            else
            {
                return SubCatHelicopterFacility;
            }
        }

        public static IAPValidationResult GetValidationResult(string responseCode)
        {
            // A null code maps straight to ServerError.
            if(responseCode == null)
            {
                return IAPValidationResult.ServerError;
            }

            int responseCodeValue;
            // The TryParse result is ignored: an unparsable string leaves responseCodeValue at 0,
            // so it matches an IAPValidationResult member with value 0 if there is one.
            int.TryParse(responseCode, out responseCodeValue);
            // Returns the first enum value whose integer equals the parsed code; a code with no
            // matching member falls through to ServerError.
            foreach (IAPValidationResult code in EnumUtil.GetValues<IAPValidationResult>())
            {
                if ((int)code == responseCodeValue)
                {
                    return code;
                }
            }
            return IAPValidationResult.ServerError;
        }
        #endregion
        #endregion

        /// <summary>
        /// Built with only a label. Tutorial and Action are assigned afterwards by the static
        /// constructor, where Tutorial receives the global step number.
        /// </summary>
        public class TutorialEventDefinition
        {
            public int Tutorial;
            public string Action;
            public string Label;

            public TutorialEventDefinition(string label)
            {
                Label = label;
            }
        }
    }
}
