using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Hossim.Tests
{
    public class PatientTests
    {
        /// <summary>Starts a new hospital and skips the first tutorial, as its skip button does, so
        /// that patients come.</summary>
        static PlayerProfile StartWithPatients()
        {
            Play.Start();
            TutorialManager.Instance.SkipFirstTutorial();
            return PlayerProfile.CurrentPlayer;
        }

        static Patient FirstPatient(System.Func<Patient, bool> condition, float maxSeconds)
        {
            Patient found = null;
            Play.Until(() => (found = PersonManager.PatientsInHospital.FirstOrDefault(condition)) != null, maxSeconds);
            return found;
        }

        [Fact]
        public void NewHospitalAdmitsTreatsAndCuresPatientsForRewards()
        {
            PlayerProfile player = StartWithPatients();
            long exp = player.Experience;
            // the starting rooms (GP, pharmacy) treat the common cold; the flu needs a lab too
            Assert.Contains(IllnessType.CommonCold, IllnessManager.GetFullyTreatableIllnesses());
            Assert.DoesNotContain(IllnessType.Flu, IllnessManager.GetFullyTreatableIllnesses());

            Patient patient = FirstPatient(p => true, 60);
            Assert.NotNull(patient);
            Assert.True(IllnessManager.IsIllnessDiscovered(patient.Illness.IllnessType));
            IllnessStats stats = PlayerStatsManager.GetIllnessStats(patient.Illness.IllnessType);
            Assert.True(stats.PatientsAdmitted >= 1);

            Assert.True(Play.Until(() => patient.CurrentPatientState == Patient.PatientState.Queued
                || patient.CurrentPatientState == Patient.PatientState.RoomInteracting, 30));
            Assert.True(Play.Until(() => stats.PatientsCured >= 1, 600), "no patient was cured");
            Assert.True(player.Experience > exp);
        }

        [Fact]
        public void PatientInfoShowsTheTappedPatientAndSendsHimHome()
        {
            StartWithPatients();
            Patient patient = FirstPatient(p => p.CurrentPatientState == Patient.PatientState.Queued, 60);
            Assert.NotNull(patient);

            GameController.Instance.DetailsTapped(patient);
            UIController.Instance.UpdateUIState();
            PatientInfoController info = UIController.Instance.PatientInfoController;
            Assert.Equal(patient.GetName(), info.PatientNameText.text);
            Assert.Equal(patient.Illness.Name, info.PatientIllnessText.text);

            info.SendPatientHomeButtonClicked();
            Assert.Equal(Patient.PatientState.Leaving, patient.CurrentPatientState);
            Assert.True(patient.IsAngrilyLeaving);
            Assert.True(Play.Until(() => !PersonManager.PatientsInHospital.Contains(patient), 120), "the patient did not leave");
        }

        [Fact]
        public void InstantTreatmentCostsDiamondsAndFailsWithoutThem()
        {
            PlayerProfile player = StartWithPatients();
            Patient patient = FirstPatient(p => p.CurrentRoomSlot != null && p.CurrentRoomSlot.IsActive
                && p.CurrentTargetRoom.RoomType != RoomType.Reception, 300);
            Assert.NotNull(patient);

            player.Pay(player.PremiumMoney, Currency.Premium);
            Assert.False(PatientUIHelpers.InstantTreatPerson(patient));

            player.ReceivePremiumMoney(100);
            int cost = PersonManager.GetInstantTreatmentCost(patient.CurrentRoomSlot.GetRemainingTime());
            Assert.True(PatientUIHelpers.InstantTreatPerson(patient));
            Assert.Equal(100 - cost, player.PremiumMoney);
            Assert.Null(patient.CurrentRoomSlot);
        }

        /// <summary>An ambulance slot's list item showing the given slot.</summary>
        class SlotItem : AmbulanceSlotUIItem
        {
            public void Show(AmbulanceSlot slot) { Slot = slot; }
        }

        static void LevelUpTo(PlayerProfile player, int level)
        {
            while (player.Level < level)
            {
                player.ReceiveExp(player.Exp_UpgradeCount());
                player.UpdateLevel();
            }
        }

        [Fact]
        public void AmbulanceUnlocksAtItsLevelAndFetchesSpecialPatientsIntoItsSlots()
        {
            PlayerProfile player = StartWithPatients();
            SpecialPatientGenerator ambulance = SpecialPatientGenerator.GetGenerator(PatientClass.Special);
            Play.Seconds(5);
            Assert.True(ambulance.IsGeneratorLocked());
            Assert.Equal(0, ambulance.GetSpecialPatientsCount());

            // the level-up panel, once closed, unlocks the ambulance: it brings its first patient
            LevelUpTo(player, HossimSettings.AmbulanceUnlockLevel);
            UIController.Instance.LevelUpUIController.ToggleVisibility(false);
            Assert.False(ambulance.IsGeneratorLocked());
            Assert.Single(PersonManager.SpecialPatientsInHospital);
            Assert.True(ambulance.GetAmbulanceSlot(0).IsTrackingPatient);
            Assert.True(PersonManager.SpecialPatientsInHospital[0].IsIllnessSpecial);

            Assert.True(Play.Until(() => ambulance.GetSpecialPatientsCount() > 0, 120), "no special patient waits in the city");
            Assert.False(ambulance.CanSendSpecialRequest());

            // a second slot costs diamonds
            player.Pay(player.PremiumMoney, Currency.Premium);
            Assert.Equal(-1, ambulance.TryUnlockNewSlot());
            player.ReceivePremiumMoney(100);
            int cost = ambulance.GetAmbulanceSlotUnlockCost();
            Assert.Equal(cost, ambulance.TryUnlockNewSlot());
            Assert.Equal(100 - cost, player.PremiumMoney);
            Assert.Equal(2, ambulance.GetAmbulanceSlotsCount());

            int index = Enumerable.Range(0, 4).First(i => ambulance.GetSpecialPatient(i) != null);
            ambulance.SendSpecialRequest(index);
            AmbulanceSlot slot = ambulance.GetAmbulanceSlot(1);
            Assert.False(slot.IsAvailable);

            // the slot's instant button brings the patient at once for diamonds
            SlotItem slotItem = new GameObject("slot").AddComponent<SlotItem>();
            slotItem.Show(slot);
            player.ReceivePremiumMoney(100);
            long diamonds = player.PremiumMoney;
            slotItem.InstantButtonClicked();
            Assert.True(slot.IsTrackingPatient);
            Assert.True(player.PremiumMoney < diamonds);
            Assert.Equal(2, PersonManager.SpecialPatientsInHospital.Count);
        }

        [Fact]
        public void GlobalBoostersHealTheirIllnessesAtOnceOrBlockHappinessLossForATime()
        {
            PlayerProfile player = StartWithPatients();
            Patient patient = FirstPatient(p => p.Illness.IllnessType == IllnessType.CommonCold, 60);
            Assert.NotNull(patient);
            Assert.False(HospitalGlobalEffects.Instance.AreInstantBoostersUnlocked());
            LevelUpTo(player, 15);
            Assert.True(HospitalGlobalEffects.Instance.AreInstantBoostersUnlocked());
            Assert.True(HospitalGlobalEffects.Instance.AreTimedBoostersUnlocked());

            // an instant booster heals the patients of its illnesses and is used up
            GlobalInstantBoosterSlot instant = HospitalGlobalEffects.Instance.InstantBoosterSlot;
            Assert.False(instant.EquipItem(WarehouseItemType.Craft_Omega3));
            Warehouse.PlayerWarehouse.AddItem(WarehouseItemType.Craft_BoosterTea, 2);
            patient.Health = 10;
            Assert.True(instant.EquipItem(WarehouseItemType.Craft_BoosterTea));
            Assert.True(instant.ActivateBooster());
            Assert.Equal(10 + GlobalBoosterDefinition.GetPatientInstantHealthBoost(WarehouseItemType.Craft_BoosterTea, 0), patient.Health);
            Assert.Equal(1, Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Craft_BoosterTea));
            Assert.False(instant.HasEquipment());

            // a timed booster blocks the patients' happiness loss until its time runs out
            GlobalTimedBoosterSlot timed = HospitalGlobalEffects.Instance.TimedBoosterSlots.BoosterSlots[0];
            Assert.False(timed.EquipItem(WarehouseItemType.Craft_BoosterTea));
            Warehouse.PlayerWarehouse.AddItem(WarehouseItemType.Craft_Omega3, 1);
            Assert.True(timed.EquipItem(WarehouseItemType.Craft_Omega3));
            Assert.True(timed.ActivateItem());
            Assert.True(HospitalGlobalEffects.Instance.PatientHappinessLossBlocked);
            Assert.Equal(0, Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Craft_Omega3));
            Assert.Equal(GlobalBoosterDefinition.GetTimedBoosterDuration(WarehouseItemType.Craft_Omega3, 0),
                (float)(timed.BoosterTimer.EndTime - TimeManager.Now).TotalSeconds, 0);
        }

        [Fact]
        public void CuredPatientAsksForCuresInADialogAndRewardsThem()
        {
            PlayerProfile player = StartWithPatients();
            Patient patient = null;
            Assert.True(Play.Until(() => (patient = PatientBlockerManager.Instance.GetBlockedPatientsWithBlockerType(
                new List<BlockerType> { BlockerType.RandomItemDialog }).FirstOrDefault()) != null, 900), "no dialog patient came");
            PatientItemsDialogBlocker dialog = Assert.IsType<PatientItemsDialogBlocker>(patient.CurrentBlocker);

            GameController.Instance.DetailsTapped(patient);
            UIController.Instance.UpdateUIState();
            PatientDialogPanel panel = UIController.Instance.PatientDialogPanel;
            Assert.Equal(dialog.GetReason(null), panel.DialogReasonText.text);
            PatientDialogOptionItem giveCures = panel.optionButtons[1];
            Assert.Equal(dialog.GetDialogOptions()[1].OptionText, giveCures.choiceText.text);
            Assert.True(dialog.GetDialogOptions()[1].IsPositive);

            // without the cures the patient stays
            foreach (var item in dialog.RequiredItems)
            {
                Warehouse.PlayerWarehouse.RemoveItem(item.Key, Warehouse.PlayerWarehouse.GetItemStocks(item.Key));
            }
            giveCures.OnClick();
            Assert.Same(dialog, patient.CurrentBlocker);

            foreach (var item in dialog.RequiredItems)
            {
                Warehouse.PlayerWarehouse.AddItem(item.Key, item.Value);
            }
            long money = player.Money;
            giveCures.OnClick();
            Assert.Null(patient.CurrentBlocker);
            Assert.Equal(Patient.PatientState.Leaving, patient.CurrentPatientState);
            Assert.True(player.Money > money);
            foreach (var item in dialog.RequiredItems)
            {
                Assert.Equal(0, Warehouse.PlayerWarehouse.GetItemStocks(item.Key));
            }
        }

        [Fact]
        public void AmbulanceBringsACityPatientGroupForItsPrice()
        {
            PlayerProfile player = StartWithPatients();
            LevelUpTo(player, HossimSettings.AmbulanceUnlockLevel);
            Assert.True(Play.Until(() => CityPatientGroupManager.Instance.PatientGroups.Count > 0, 60), "no patient group in the city");
            MapPatientGroupItem pin = UIController.Instance.CityUIController.CityMapPanel
                .GetComponentsInChildren<MapPatientGroupItem>(true).First(p => p.transform.GetSiblingIndex() == 0);
            CityPatientGroup group = CityPatientGroupManager.Instance.GetPatientGroup(0, false);
            int groups = CityPatientGroupManager.Instance.PatientGroups.Count;

            player.Pay(player.Money, Currency.Regular);
            pin.OnSendButtonClick();
            Assert.Equal(groups, CityPatientGroupManager.Instance.PatientGroups.Count);

            player.ReceiveMoney(group.GetPrice());
            pin.OnSendButtonClick();
            Assert.Equal(0, player.Money);
            Assert.DoesNotContain(group, CityPatientGroupManager.Instance.PatientGroups);
            AmbulanceSlot slot = SpecialPatientGenerator.GetGenerator(PatientClass.Special).GetAmbulanceSlot(0);
            Assert.Same(group, slot.CityPatientGroup);

            int admitted = group.IllnessTypes.Sum(i => PlayerStatsManager.GetIllnessStats(i).PatientsAdmitted);
            int size = group.GroupCount;
            Assert.True(Play.Until(() => group.GroupCount == 0, 1200, 1f), "the group was not brought in");
            Assert.True(group.IllnessTypes.Sum(i => PlayerStatsManager.GetIllnessStats(i).PatientsAdmitted) >= admitted + size);
            Assert.True(slot.IsRefuelling);
        }

        [Fact]
        public void HelicopterBringsAVipWhoseScoreAVipBoosterRaises()
        {
            PlayerProfile player = StartWithPatients();
            SpecialPatientGenerator helicopter = SpecialPatientGenerator.GetGenerator(PatientClass.Vip);
            LevelUpTo(player, HossimSettings.HelicopterUnlockLevel);
            Assert.True(helicopter.IsGeneratorLocked());

            // closing the level-up panel starts the VIP tutorial: the helicopter brings the first VIP
            UIController.Instance.LevelUpUIController.ToggleVisibility(false);
            Patient vip = Assert.Single(PersonManager.VipPatientsInHospital);
            Assert.Equal(PatientClass.Vip, vip.PatientClass);
            Assert.False(helicopter.IsGeneratorLocked());

            GameController.Instance.DetailsTapped(vip);
            UIController.Instance.UpdateUIState();
            VipPatientInfoController info = UIController.Instance.VipPatientInfoController;
            Assert.Equal(vip.GetName(), info.PatientNameText.text);

            WarehouseItemType cure = GlobalBoosterDefinition.GetCureForIllness(vip.Illness.IllnessType);
            Assert.NotEqual(WarehouseItemType.NONE, cure);
            Warehouse.PlayerWarehouse.AddItem(cure, 1);
            vip.Health = vip.MaxHealth / 2;
            float score = vip.VipData.GetTotalScore();
            info.OnGiveVipBoostButtonClick();
            Assert.True(vip.VipData.GetTotalScore() > score);
            Assert.Equal(0, Warehouse.PlayerWarehouse.GetItemStocks(cure));
            Assert.NotNull(vip.VipData.GetReceivedRewards());
        }

        [Fact]
        public void ManualCureDiagnosisOfASpecialPatient()
        {
            PlayerProfile player = StartWithPatients();
            LevelUpTo(player, HossimSettings.AmbulanceUnlockLevel);
            UIController.Instance.LevelUpUIController.ToggleVisibility(false);
            Patient patient = Assert.Single(PersonManager.SpecialPatientsInHospital);

            GameController.Instance.DetailsTapped(patient);
            UIController.Instance.UpdateUIState();
            UIController.Instance.PatientInfoController.SpecialPatientPanel.OnDiagnoseButtonClick();
            ManualCureUIController manualCure = UIController.Instance.ManualCureUIController;
            manualCure.DecisionButtonClicked();

            Button right = manualCure.DecisionPanel.DecisionCardsParent.GetComponentsInChildren<Button>(true)
                .First(b => b.GetComponentInChildren<TMPro.TextMeshProUGUI>(true).text == patient.Illness.Name);
            right.onClick.Invoke();
            Assert.True(patient.IsCuredSuccessfully);
            Assert.IsAssignableFrom<PatientDialogBlocker>(patient.CurrentBlocker);
        }

        [Fact]
        public void QueuedPatientsWithoutBenchesThinkSoAndSitOnABenchOncePlaced()
        {
            PlayerProfile player = StartWithPatients();
            Assert.True(Play.Until(() => PatientThoughtManager.Instance.GetPatientThoughtsCount(ThoughtType.NoBench) > 0, 600), "no patient missed a bench");
            Assert.Contains(PersonManager.PatientsInHospital, p => p.PatientThoughts.Contains(ThoughtType.NoBench)
                && !p.IsNeedSatedSuccessfully(PatientNeedType.Queue));

            player.ReceiveMoney(10000);
            Assert.True(GameController.Instance.BuyNewProp(PropType.WaitingBench, 0));
            Assert.True(GameController.Instance.CanPlaceCurrentItem());
            UIController.Instance.MovementBar.ConfirmClicked();
            Assert.True(Play.Until(() => PersonManager.PatientsInHospital.Any(p => p.IsNeedSatedSuccessfully(PatientNeedType.Queue)), 900),
                "no patient sat on the bench");
        }

        [Fact]
        public void PatientsMissTheDrinksToiletAndCafeTheirReputationExpectsUntilThePlayerPlacesThem()
        {
            PlayerProfile player = StartWithPatients();
            player.ReceiveReputation(700); // a local celebrity's patients expect drinks, a toilet and a cafe
            player.ReceiveMoney(100000);
            player.ReceivePremiumMoney(1000);
            var needs = new Dictionary<ThoughtType, (PatientNeedType need, int level, System.Func<bool> buy)>
            {
                { ThoughtType.NoDrink, (PatientNeedType.Drinks, PropDefinition.GetPropUnlockLevel(PropType.VendingMachine, 0),
                    () => GameController.Instance.BuyNewProp(PropType.VendingMachine, 0)) },
                { ThoughtType.NoToilet, (PatientNeedType.Toilet, RoomDefinition.GetRoomUnlockLevel(RoomType.Toilet),
                    () => GameController.Instance.BuyNewRoom(RoomType.Toilet)) },
                { ThoughtType.NoCafe, (PatientNeedType.Cafe, RoomDefinition.GetRoomUnlockLevel(RoomType.Cafe),
                    () => GameController.Instance.BuyNewRoom(RoomType.Cafe)) },
            };
            var placed = new HashSet<ThoughtType>();
            var sated = new HashSet<PatientNeedType>();
            Assert.True(Play.Until(() =>
            {
                // once patients think they miss a need, the player reaches its level and places what sates it
                foreach (ThoughtType thought in needs.Keys.Where(t => !placed.Contains(t) && PatientThoughtManager.Instance.GetPatientThoughtsCount(t) > 0).ToList())
                {
                    placed.Add(thought);
                    LevelUpTo(player, needs[thought].level);
                    Assert.True(needs[thought].buy());
                    Room room = GameController.Instance.CurrentRoom;
                    UIController.Instance.MovementBar.ConfirmClicked();
                    if (room == null) continue;
                    Play.FinishAndOpen(room); // built at once for diamonds, then opened by a tap
                }
                sated.UnionWith(needs.Values.Select(n => n.need).Where(n => PersonManager.PatientsInHospital.Any(p => p.IsNeedSatedSuccessfully(n))));
                return placed.Count == needs.Count && sated.Count == needs.Count;
            }, 1200, 0.5f), "patients did not miss and then use a vending machine, a toilet and a cafe");
        }

        [Fact]
        public void NewIllnessPopsUpAndTheLibraryListsItsStatistics()
        {
            StartWithPatients();
            Patient patient = FirstPatient(p => true, 60);
            Assert.NotNull(patient);
            Assert.Equal(patient.Illness.Name, UIController.Instance.PatientUnlockedPopup.IllnessNameText.text);
            IllnessStats stats = PlayerStatsManager.GetIllnessStats(patient.Illness.IllnessType);
            Assert.True(Play.Until(() => stats.PatientsCured >= 1, 600), "no patient was cured");

            UIController.Instance.LibraryButtonClicked();
            PatientLibraryPanel library = UISingleton<PatientLibraryPanel>.Instance;
            IllnessStatsListItem row = Assert.Single(library.IllnessStatsList.GetComponentsInChildren<IllnessStatsListItem>(true),
                r => r.gameObject.activeSelf);
            Assert.Equal(patient.Illness.Name, row.IllnessNameText.text);
            Assert.Equal(stats.PatientsCured.ToString(), row.CuredText.text);
        }

        [Fact]
        public void QueueButtonOpensTheRoomQueueWhosePatientsCanSwapPlaces()
        {
            StartWithPatients();
            Room room = null;
            Assert.True(Play.Until(() => (room = RoomManager.GetPlacedRoomsOfType(RoomType.GP).FirstOrDefault(r => r.PersonQueue.Count >= 2)) != null, 600),
                "no queue of two");
            Patient first = (Patient)room.PersonQueue[0];
            Patient second = (Patient)room.PersonQueue[1];

            GameController.Instance.DetailsTapped(second);
            UIController.Instance.UpdateUIState();
            UIController.Instance.PatientInfoController.QueueButtonClicked();
            Assert.Same(room, GameController.Instance.CurrentRoom);

            room.SwapPeopleInQueue(first, second);
            Assert.Same(second, room.PersonQueue[0]);
            Assert.Same(first, room.PersonQueue[1]);
            Play.Seconds(0.5f);
            Assert.Equal(room.PersonQueue.Count.ToString(), UIController.Instance.RoomUIController.QueueController.RoomQueueCounter.text);
        }

        [Fact]
        public void QueuedPatientWhoseHealthRunsOutDies()
        {
            StartWithPatients();
            Patient patient = FirstPatient(p => p.CurrentPatientState == Patient.PatientState.Queued, 120);
            Assert.NotNull(patient);
            IllnessStats stats = PlayerStatsManager.GetIllnessStats(patient.Illness.IllnessType);
            int died = stats.PatientsDied;

            patient.Health = 0;
            Play.Seconds(1);
            Assert.Equal(died + 1, stats.PatientsDied);
            Assert.DoesNotContain(patient, PersonManager.PatientsInHospital);
        }
    }
}
