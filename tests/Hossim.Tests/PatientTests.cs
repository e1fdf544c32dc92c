/*
 * Tests of patients in a new single-player hospital. StartWithPatients starts each game, and the
 * test then drives controllers and buttons, polling with Play.Until for timed outcomes such as
 * admission, treatment, cure, arrival or death. Panels are opened with
 * GameController.DetailsTapped followed by UIController.UpdateUIState, instead of a real tap.
 * Purchases are first tried with the currency paid down to zero, to see them refused, then with a
 * known top-up, so the exact cost can be checked. LevelUpTo reaches unlock levels; CityPins,
 * InfoMessage and Drag read or drive the city map, the info message and the queue rows.
 */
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
            // The assignment inside the condition keeps the match. If none appears within
            // maxSeconds, found stays null, which each caller checks with Assert.NotNull.
            Play.Until(() => (found = PersonManager.PatientsInHospital.FirstOrDefault(condition)) != null, maxSeconds);
            return found;
        }

        [Fact]
        public void NewHospitalAdmitsTreatsAndCuresPatientsForRewards()
        {
            PlayerProfile player = StartWithPatients();
            // Experience is read before any cure, so the cure's reward shows as an increase.
            long exp = player.Experience;
            // the starting rooms (GP, pharmacy) treat the common cold; the flu needs a lab too
            Assert.Contains(IllnessType.CommonCold, IllnessManager.GetFullyTreatableIllnesses());
            Assert.DoesNotContain(IllnessType.Flu, IllnessManager.GetFullyTreatableIllnesses());

            // Any first patient. He must come from a discovered illness and be counted as admitted
            // at once.
            Patient patient = FirstPatient(p => true, 60);
            Assert.NotNull(patient);
            Assert.True(IllnessManager.IsIllnessDiscovered(patient.Illness.IllnessType));
            IllnessStats stats = PlayerStatsManager.GetIllnessStats(patient.Illness.IllnessType);
            Assert.True(stats.PatientsAdmitted >= 1);

            // Either queued or already using a room shows the patient went on toward treatment.
            Assert.True(Play.Until(() => patient.CurrentPatientState == Patient.PatientState.Queued
                || patient.CurrentPatientState == Patient.PatientState.RoomInteracting, 30));
            // A cure of any illness counts, within up to 600 seconds of game time.
            Assert.True(Play.Until(() => stats.PatientsCured >= 1, 600), "no patient was cured");
            Assert.True(player.Experience > exp);
        }

        [Fact]
        public void PatientInfoShowsTheTappedPatientAndSendsHimHome()
        {
            StartWithPatients();
            Patient patient = FirstPatient(p => p.CurrentPatientState == Patient.PatientState.Queued, 60);
            Assert.NotNull(patient);

            // tapped while another queued patient's panel is open, he is shown in his place
            GameController.Instance.DetailsTapped(FirstPatient(p => p != patient && p.CurrentPatientState == Patient.PatientState.Queued, 60));
            UIController.Instance.UpdateUIState();
            GameController.Instance.DetailsTapped(patient);
            UIController.Instance.UpdateUIState();
            Play.Seconds(0.1f);
            Assert.Same(patient, GameController.Instance.CurrentPerson);
            PatientInfoController info = UIController.Instance.PatientInfoController;
            Assert.Equal(patient.GetName(), info.PatientNameText.text);
            Assert.Equal(patient.Illness.Name, info.PatientIllnessText.text);
            // The main screen's left buttons are hidden while the info panel is open.
            Assert.False(UIController.Instance.MainUIController.transform.Find("main_left_buttons").GetComponent<DoozyUI.UIElement>().isVisible);

            // Pressing Send Home sets him to Leaving, angrily, at once. He leaves the hospital's
            // list only after walking out, within 120 seconds.
            info.SendHomeButtonGrayout.GetComponent<Button>().Press();
            Assert.Equal(Patient.PatientState.Leaving, patient.CurrentPatientState);
            Assert.True(patient.IsAngrilyLeaving);
            Assert.True(Play.Until(() => !PersonManager.PatientsInHospital.Contains(patient), 120), "the patient did not leave");
        }

        [Fact]
        public void PatientTakesAnEffectiveBoosterThroughItsCell()
        {
            StartWithPatients();
            Patient patient = FirstPatient(p => p.Illness.IllnessType == IllnessType.CommonCold, 60);
            Assert.NotNull(patient);
            // One vitamin is added so there is at least one, and the stock is read after the add.
            Warehouse.PlayerWarehouse.AddItem(WarehouseItemType.Booster_Vitamins, 1);
            int stock = Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Booster_Vitamins);

            // the info panel's boosters list: tapping the vitamins' card gives them to the patient
            GameController.Instance.DetailsTapped(patient);
            UIController.Instance.UpdateUIState();
            PatientInfoController info = UIController.Instance.PatientInfoController;
            info.BoostItemsButtonClicked();
            Play.Seconds(0.1f);
            // Health is set to 10 just before the give so the result is exactly 10 plus the
            // vitamins' health bonus.
            patient.Health = 10;
            info.BoostersPanel.GetComponentsInChildren<EquipmentUIItem>().Single(c => c.ItemType == WarehouseItemType.Booster_Vitamins)
                .GetComponent<Button>().onClick.Invoke();
            Assert.Equal(10 + WarehouseItemDefinition.GetPatientHealthBonus(WarehouseItemType.Booster_Vitamins), patient.Health);
            Assert.Equal(stock - 1, Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Booster_Vitamins));
        }

        [Fact]
        public void InstantTreatmentCostsDiamondsAndFailsWithoutThem()
        {
            PlayerProfile player = StartWithPatients();
            // A patient in an active slot of a room other than the reception, so the room's queue
            // has a running treatment for the instant button.
            Patient patient = FirstPatient(p => p.CurrentRoomSlot != null && p.CurrentRoomSlot.IsActive
                && p.CurrentTargetRoom.RoomType != RoomType.Reception, 300);
            Assert.NotNull(patient);

            // the room's queue, opened by the room panel's queue button: its instant button treats the patient
            GameController.Instance.DetailsTapped(patient.CurrentTargetRoom);
            UIController.Instance.UpdateUIState();
            UIController.Instance.RoomUIController.QueueButton.Press();
            Button instant = UIController.Instance.RoomUIController.QueueController.InstantTreatmentButton;
            // Paying all the diamonds leaves 0. The instant press is then refused and the patient
            // keeps his slot.
            player.Pay(player.PremiumMoney, Currency.Premium);
            instant.Press();
            Assert.NotNull(patient.CurrentRoomSlot);

            player.ReceivePremiumMoney(100);
            // The cost is read from the remaining time just before the press. With 100 diamonds
            // the balance becomes 100 − cost and the slot is freed.
            int cost = PersonManager.GetInstantTreatmentCost(patient.CurrentRoomSlot.GetRemainingTime());
            instant.Press();
            Assert.Equal(100 - cost, player.PremiumMoney);
            Assert.Null(patient.CurrentRoomSlot);
        }

        static void LevelUpTo(PlayerProfile player, int level)
        {
            // Gives exactly the experience the next level needs, then UpdateLevel applies it, one
            // level per pass. A target at or below the current level changes nothing.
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
            // After five seconds at the start level the ambulance is still locked and has no
            // special patients.
            Play.Seconds(5);
            Assert.True(ambulance.IsGeneratorLocked());
            Assert.Equal(0, ambulance.GetSpecialPatientsCount());

            // the level-up panel, once closed, unlocks the ambulance: it brings its first patient
            LevelUpTo(player, HossimSettings.AmbulanceUnlockLevel);
            // Closing the level-up panel is what unlocks the ambulance. Its first patient is then
            // at once in the hospital and tracked by slot 0.
            UIController.Instance.LevelUpUIController.ToggleVisibility(false);
            Assert.False(ambulance.IsGeneratorLocked());
            Assert.Single(PersonManager.SpecialPatientsInHospital);
            Assert.True(ambulance.GetAmbulanceSlot(0).IsTrackingPatient);
            Assert.True(PersonManager.SpecialPatientsInHospital[0].IsIllnessSpecial);

            // The wait can run up to 300 seconds. Once two special patients wait in the city,
            // CanSendSpecialRequest is false.
            Assert.True(Play.Until(() => ambulance.GetSpecialPatientsCount() >= 2, 300), "no two special patients wait in the city");
            Assert.False(ambulance.CanSendSpecialRequest());

            // the ambulance panel shows its slots; a second one costs diamonds
            AmbulancePanelController panel = UIController.Instance.AmbulanceUIController;
            panel.ToggleVisibility(true);
            Play.Seconds(0.1f);
            AmbulanceSlotUIItem[] rows = panel.AmbulanceSlotsParent.GetComponentsInChildren<AmbulanceSlotUIItem>();
            // Three rows: the first is on an assignment and the second is locked.
            Assert.Equal(3, rows.Length);
            Assert.True(rows[0].OnAssignmentPanel.activeSelf);
            Assert.True(rows[1].LockedPanel.activeSelf);
            // With no diamonds the unlock is refused and one slot remains. Then 100 are given, the
            // unlock pays its cost, and the slots become 2.
            player.Pay(player.PremiumMoney, Currency.Premium);
            panel.UnlockNewSlotClicked();
            Assert.Equal(1, ambulance.GetAmbulanceSlotsCount());
            player.ReceivePremiumMoney(100);
            int cost = ambulance.GetAmbulanceSlotUnlockCost();
            panel.UnlockNewSlotClicked();
            Assert.Equal(100 - cost, player.PremiumMoney);
            Assert.Equal(2, ambulance.GetAmbulanceSlotsCount());

            // the map shows a pin for each waiting patient; a pin sends the free ambulance, another finds none free
            panel.GoToMapButtonClicked();
            Play.Seconds(0.1f);
            MapSpecialPatientItem[] pins = CityPins(PatientClass.Special);
            Assert.Equal(ambulance.GetSpecialPatientsCount(), pins.Length);
            // The first pin sends slot 1, the new free one, and the slot records the pin's sibling
            // index as its map index. The second pin finds no free ambulance: the waiting count is
            // unchanged and the info message says so.
            pins[0].OnSendButtonClick();
            AmbulanceSlot slot = ambulance.GetAmbulanceSlot(1);
            Assert.False(slot.IsAvailable);
            Assert.Equal(pins[0].transform.GetSiblingIndex(), slot.PatientMapIndex);
            int waiting = ambulance.GetSpecialPatientsCount();
            pins[1].OnSendButtonClick();
            Assert.Equal(waiting, ambulance.GetSpecialPatientsCount());
            Assert.Equal(LocalizationManager.GetText("UI_CITY_SPECIAL_PATIENT_NO_AMBULANCES"), InfoMessage());

            // the slot's instant button brings the patient at once for diamonds, and not without them
            panel.ToggleVisibility(true);
            Play.Seconds(0.1f);
            // rows[1] is the second slot's row, read after the panel is opened again.
            Button instant = rows[1].InstantButtonPanel.GetComponent<Button>();
            Assert.True(instant.gameObject.activeSelf);
            // With no diamonds the instant button leaves the slot not tracking. With 100 it brings
            // the patient, spends some, and two special patients are in the hospital.
            player.Pay(player.PremiumMoney, Currency.Premium);
            instant.onClick.Invoke();
            Assert.False(slot.IsTrackingPatient);
            player.ReceivePremiumMoney(100);
            instant.onClick.Invoke();
            Assert.True(slot.IsTrackingPatient);
            Assert.True(player.PremiumMoney < 100);
            Assert.Equal(2, PersonManager.SpecialPatientsInHospital.Count);
        }

        /// <summary>The city map's pins of the patients the ambulance or the helicopter can fetch, those shown.</summary>
        static MapSpecialPatientItem[] CityPins(PatientClass vehicle)
        {
            // The true argument includes inactive pins. Only pins of the given class whose
            // DisplayObject child is active are kept, so hidden pins are left out.
            return UIController.Instance.CityUIController.CityMapPanel.GetComponentsInChildren<MapSpecialPatientItem>(true)
                .Where(p => p.GeneratorType == vehicle && p.transform.Find("DisplayObject").gameObject.activeSelf).ToArray();
        }

        static string InfoMessage()
        {
            return UIController.Instance.GeneralInfoMessage.GetComponentInChildren<TMPro.TextMeshProUGUI>(true).text;
        }

        [Fact]
        public void GlobalBoostersHealTheirIllnessesAtOnceOrBlockHappinessLossForATime()
        {
            PlayerProfile player = StartWithPatients();
            Patient patient = FirstPatient(p => p.Illness.IllnessType == IllnessType.CommonCold, 60);
            Assert.NotNull(patient);
            // Instant boosters are locked at the start level. LevelUpTo 15 unlocks both instant
            // and timed boosters.
            Assert.False(HospitalGlobalEffects.Instance.AreInstantBoostersUnlocked());
            LevelUpTo(player, 15);
            Assert.True(HospitalGlobalEffects.Instance.AreInstantBoostersUnlocked());
            Assert.True(HospitalGlobalEffects.Instance.AreTimedBoostersUnlocked());

            // Booster Tea researched at once on the research screen: one comes out of it
            Play.ResearchAtOnce(ResearchCraftType.Research_BoosterTea);
            Assert.Equal(1, Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Craft_BoosterTea));

            // the patient overview: picking the tea lists the patients it heals; its button heals them and uses it up
            UIController.Instance.PatientMassCureController.ToggleVisibility(true);
            Play.Seconds(0.1f);
            PatientOverviewUIController overview = UIController.Instance.PatientMassCureController.PatientOverviewUIController;
            GlobalInstantBoosterSlotUIItem instant = overview.GetComponentInChildren<GlobalInstantBoosterSlotUIItem>();
            Assert.Same(HospitalGlobalEffects.Instance.InstantBoosterSlot, instant.Slot);
            // Picking the tea's card puts it in the instant slot. The list then includes the cold
            // patient found above.
            overview.GetComponentsInChildren<GlobalBoosterUIItem>().Single(c => c.ItemType == WarehouseItemType.Craft_BoosterTea)
                .GetComponent<Button>().onClick.Invoke();
            Assert.Equal(WarehouseItemType.Craft_BoosterTea, instant.GetCurrentEquipment());
            Assert.Contains(overview.GetComponentsInChildren<PatientDetailedListItem>(), row => row.Name.text == patient.GetName());
            Assert.True(instant.ActivateBoostButton.activeSelf);
            // Health is set to 10 so the result is exactly 10 plus the tea's instant health boost
            // from GlobalBoosterDefinition.
            patient.Health = 10;
            instant.ActivateBoostButtonClicked();
            Assert.Equal(10 + GlobalBoosterDefinition.GetPatientInstantHealthBoost(WarehouseItemType.Craft_BoosterTea, 0), patient.Health);
            Assert.Equal(0, Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Craft_BoosterTea));
            Assert.False(instant.ActivateBoostButton.activeSelf); // none left: the produce button instead
            Assert.True(instant.ProduceBoostButton.activeSelf);
            // the description button shows the info popup, which the next tap anywhere closes
            DoozyUI.UIElement popup = UIPopup.Instance.GetComponentsInChildren<DoozyUI.UIElement>(true).Single(e => e.elementName == "popup_info");
            instant.BoostDescButton.Press();
            Assert.True(popup.isVisible);
            Lean.LeanTouch.SimulateTap(Vector2.one, true);
            Play.Seconds(0.5f);
            Assert.False(popup.isVisible);
            // closing the overview takes the picked booster out of its slot
            Assert.Equal(WarehouseItemType.Craft_BoosterTea, instant.GetCurrentEquipment());
            UIController.Instance.PatientMassCureController.ToggleVisibility(false);
            Assert.Equal(WarehouseItemType.NONE, instant.GetCurrentEquipment());

            // the timed boosters' screen: with none in stock a booster has no apply button; with one, it runs in
            // the free slot and blocks the patients' happiness loss until its time runs out
            GlobalEffectsUIController effects = UIController.Instance.GlobalEffectsController;
            // The Func finds the apply button again on each call, because the screen is closed and
            // opened again between the checks.
            System.Func<GameObject> applyOmega3 = () => effects.GetComponentsInChildren<GlobalTimedBoosterUIItem>()
                .Single(c => c.ItemType == WarehouseItemType.Craft_Omega3).transform.Find("ActivateBoostButton").gameObject;
            effects.ToggleVisibility(true);
            Play.Seconds(0.1f);
            Assert.False(applyOmega3().activeSelf);
            effects.ToggleVisibility(false);
            // The Omega 3 is added while the screen is closed. Opening it again shows the apply
            // button.
            Warehouse.PlayerWarehouse.AddItem(WarehouseItemType.Craft_Omega3, 1);
            effects.ToggleVisibility(true);
            Play.Seconds(0.1f);
            Assert.True(applyOmega3().activeSelf);
            applyOmega3().GetComponentInParent<GlobalTimedBoosterUIItem>().OnApplyButtonClick();
            GlobalTimedBoosterSlot timed = HospitalGlobalEffects.Instance.TimedBoosterSlots.BoosterSlots[0];
            Assert.True(timed.IsActive);
            Assert.True(HospitalGlobalEffects.Instance.PatientHappinessLossBlocked);
            Assert.Equal(0, Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Craft_Omega3));
            // The timer's end minus now must equal the Omega 3 duration, compared with 0 decimals,
            // so whole seconds.
            Assert.Equal(GlobalBoosterDefinition.GetTimedBoosterDuration(WarehouseItemType.Craft_Omega3, 0),
                (float)(timed.BoosterTimer.EndTime - TimeManager.Now).TotalSeconds, 0);
            Play.Seconds(0.1f);
            // The short run lets the first slot row show its active panel.
            Assert.True(effects.GetComponentsInChildren<GlobalTimedBoosterSlotUIItem>()[0].ActiveSlotPanel.activeSelf);
        }

        [Fact]
        public void CuredPatientAsksForCuresInADialogAndRewardsThem()
        {
            PlayerProfile player = StartWithPatients();
            Patient patient = null;
            // Polls up to 900 seconds for a patient blocked by a RandomItemDialog. IsType then
            // requires that blocker to be a PatientItemsDialogBlocker.
            Assert.True(Play.Until(() => (patient = PatientBlockerManager.Instance.GetBlockedPatientsWithBlockerType(
                new List<BlockerType> { BlockerType.RandomItemDialog }).FirstOrDefault()) != null, 900), "no dialog patient came");
            PatientItemsDialogBlocker dialog = Assert.IsType<PatientItemsDialogBlocker>(patient.CurrentBlocker);

            GameController.Instance.DetailsTapped(patient);
            UIController.Instance.UpdateUIState();
            PatientDialogPanel panel = UIController.Instance.PatientDialogPanel;
            // The panel shows GetReason(null). Option 1 is the positive give-cures option, and its
            // text matches the button.
            Assert.Equal(dialog.GetReason(null), panel.DialogReasonText.text);
            PatientDialogOptionItem giveCures = panel.optionButtons[1];
            Assert.Equal(dialog.GetDialogOptions()[1].OptionText, giveCures.choiceText.text);
            Assert.True(dialog.GetDialogOptions()[1].IsPositive);

            // without the cures the patient stays
            foreach (var item in dialog.RequiredItems)
            {
                // Removes each required item's whole stock, so the give is refused and the same
                // blocker stays.
                Warehouse.PlayerWarehouse.RemoveItem(item.Key, Warehouse.PlayerWarehouse.GetItemStocks(item.Key));
            }
            giveCures.OnClick();
            Assert.Same(dialog, patient.CurrentBlocker);

            foreach (var item in dialog.RequiredItems)
            {
                // Adds exactly each required count, so after the give every stock returns to 0.
                Warehouse.PlayerWarehouse.AddItem(item.Key, item.Value);
            }
            long money = player.Money;
            // The give clears the blocker, sends the patient leaving and pays money.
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
            // The ambulance's level makes patient groups come to the city, polled for up to 60
            // seconds.
            LevelUpTo(player, HossimSettings.AmbulanceUnlockLevel);
            Assert.True(Play.Until(() => CityPatientGroupManager.Instance.PatientGroups.Count > 0, 60), "no patient group in the city");
            MapPatientGroupItem pin = UIController.Instance.CityUIController.CityMapPanel
                .GetComponentsInChildren<MapPatientGroupItem>(true).First(p => p.transform.GetSiblingIndex() == 0);
            CityPatientGroup group = CityPatientGroupManager.Instance.GetPatientGroup(0, false);
            int groups = CityPatientGroupManager.Instance.PatientGroups.Count;

            // All money paid: the send is refused and the group count is unchanged.
            player.Pay(player.Money, Currency.Regular);
            pin.OnSendButtonClick();
            Assert.Equal(groups, CityPatientGroupManager.Instance.PatientGroups.Count);

            // Exactly the group's price is given, so money is 0 after the send, the group leaves
            // the city's list, and ambulance slot 0 carries it.
            player.ReceiveMoney(group.GetPrice());
            pin.OnSendButtonClick();
            Assert.Equal(0, player.Money);
            Assert.DoesNotContain(group, CityPatientGroupManager.Instance.PatientGroups);
            AmbulanceSlot slot = SpecialPatientGenerator.GetGenerator(PatientClass.Special).GetAmbulanceSlot(0);
            Assert.Same(group, slot.CityPatientGroup);

            // Admissions before arrival are summed over the group's illnesses. Each member brought
            // in adds at least one, so after GroupCount reaches 0 the sum is at least admitted +
            // size.
            int admitted = group.IllnessTypes.Sum(i => PlayerStatsManager.GetIllnessStats(i).PatientsAdmitted);
            int size = group.GroupCount;
            // Waits up to 1200 seconds with a 1 as the third argument. The slot is refuelling
            // afterwards.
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
            // Still locked after the level-ups: only closing the level-up panel unlocks the
            // helicopter.
            Assert.True(helicopter.IsGeneratorLocked());

            // closing the level-up panel starts the VIP tutorial: the helicopter brings the first VIP
            UIController.Instance.LevelUpUIController.ToggleVisibility(false);
            // The VIP tutorial brings exactly one VIP, and that patient's class is Vip.
            Patient vip = Assert.Single(PersonManager.VipPatientsInHospital);
            Assert.Equal(PatientClass.Vip, vip.PatientClass);
            Assert.False(helicopter.IsGeneratorLocked());

            GameController.Instance.DetailsTapped(vip);
            UIController.Instance.UpdateUIState();
            VipPatientInfoController info = UIController.Instance.VipPatientInfoController;
            Assert.Equal(vip.GetName(), info.PatientNameText.text);
            Assert.Equal(vip.VipData.ProgressiveRewards.Rewards.Count, info.GetComponentsInChildren<VipRewardDisplayItem>().Length); // the rewards along the score bar

            // The cure for the VIP's illness must be a real item, not NONE.
            WarehouseItemType cure = GlobalBoosterDefinition.GetCureForIllness(vip.Illness.IllnessType);
            Assert.NotEqual(WarehouseItemType.NONE, cure);
            // Health is halved and the score is read before any give, so changes can be compared.
            vip.Health = vip.MaxHealth / 2;
            float score = vip.VipData.GetTotalScore();
            Button give = info.transform.Find("VipBoosterEffectsPanel/ApplyBoostButtonGrayout").GetComponent<Button>();
            give.Press(); // at stock 0, before the booster display opens: the button is hidden with it
            Assert.Equal(score, vip.VipData.GetTotalScore());
            Warehouse.PlayerWarehouse.AddItem(cure, 1);
            // With one cure in stock and the booster display open, one press raises the score and
            // uses up the stock.
            info.OnOpenVipBoostButtonClick();
            give.Press();
            Assert.True(vip.VipData.GetTotalScore() > score);
            Assert.Equal(0, Warehouse.PlayerWarehouse.GetItemStocks(cure));
            score = vip.VipData.GetTotalScore();
            give.Press(); // none left: the button is grey and gives nothing
            Assert.Equal(score, vip.VipData.GetTotalScore());
            // Received rewards are not null after the score change.
            Assert.NotNull(vip.VipData.GetReceivedRewards());

            // a second helicopter bought on its panel: the locked third slot shows the helicopter's own price
            AmbulancePanelController panel = UIController.Instance.HelicopterUIController;
            panel.ToggleVisibility(true);
            // Exactly the helicopter's unlock cost is given and spent. The next price, shown on
            // the third row's locked label, differs from the ambulance's.
            player.ReceivePremiumMoney(helicopter.GetAmbulanceSlotUnlockCost());
            panel.UnlockNewSlotClicked();
            Play.Seconds(0.1f);
            Assert.NotEqual(SpecialPatientGenerator.GetGenerator(PatientClass.Special).GetAmbulanceSlotUnlockCost(), helicopter.GetAmbulanceSlotUnlockCost());
            Assert.Equal(StringUtil.GetPremiumCostString(helicopter.GetAmbulanceSlotUnlockCost()),
                panel.AmbulanceSlotsParent.GetComponentsInChildren<AmbulanceSlotUIItem>()[2].AmbulanceLockedButtonLabel.text);

            // the first helicopter's row goes to its VIP and closes the helicopter panel
            AmbulanceSlotUIItem row = panel.AmbulanceSlotsParent.GetComponentsInChildren<AmbulanceSlotUIItem>()[0];
            // The first row's go-to button is active because slot 0 holds the VIP.
            Assert.True(row.GoToButton.activeSelf);
            row.GoToButton.GetComponent<Button>().onClick.Invoke();
            Assert.Same(vip, GameController.Instance.CurrentPerson);
            Assert.False(panel.ContentsPanel.isVisible);
        }

        [Fact]
        public void ManualCureDiagnosisOfASpecialPatient()
        {
            PlayerProfile player = StartWithPatients();
            LevelUpTo(player, HossimSettings.AmbulanceUnlockLevel);
            // Closing the level-up panel brings the first special patient, the only one in the
            // hospital.
            UIController.Instance.LevelUpUIController.ToggleVisibility(false);
            Patient patient = Assert.Single(PersonManager.SpecialPatientsInHospital);

            GameController.Instance.DetailsTapped(patient);
            UIController.Instance.UpdateUIState();
            UIController.Instance.PatientInfoController.SpecialPatientPanel.OnDiagnoseButtonClick();
            Play.Seconds(0.1f); // the window's show runs once it has opened
            ManualCureUIController manualCure = UIController.Instance.ManualCureUIController;

            // the patient card shows the symptoms found; the tap on the body's node of the cough (not found yet) shows its
            // examination buttons, as the tutorial shows them: one whose room is there sends the patient to it
            Assert.Equal(patient.SpecialSymptoms.Count, manualCure.PatientInfoPanel.FoundSymptomNodesParent.GetComponentsInChildren<SpecialSymptomNode>().Length);
            // The body node is taken at the cough's index in the illness's symptom list.
            SpecialSymptomNode node = manualCure.BodyPanel.SymptomNodesParent.GetComponentsInChildren<SpecialSymptomNode>()
                [((SpecialIllness)patient.Illness).SpecialSymptoms.IndexOf(SpecialSymptomType.Cough)];
            node.GetComponent<Button>().onClick.Invoke();
            ManualCureTreatmentButton[] examinations = manualCure.DiagnosisPanel.TreatmentButtonsParent.GetComponentsInChildren<ManualCureTreatmentButton>();
            Assert.Equal(3, examinations.Length);
            // Of the three examinations, the first whose room is there. After the press it is
            // either running or already received.
            ManualCureTreatmentButton examination = examinations.First(b => b.IsTreatmentPossible);
            examination.GetComponent<Button>().onClick.Invoke();
            Assert.True(patient.CurrentTreatment == examination.TreatmentType || patient.TreatmentsReceived.Contains(examination.TreatmentType));
            manualCure.ToggleVisibility(false); // closed by its close button
            // once examined, the window opened again shows the examination's results, a card for the real illness among them
            Assert.True(Play.Until(() => patient.TreatmentsReceived.Contains(examination.TreatmentType) && patient.CurrentTargetRoom == null, 600), "the examination did not end");
            GameController.Instance.DetailsTapped(patient);
            UIController.Instance.UpdateUIState();
            UIController.Instance.PatientInfoController.SpecialPatientPanel.OnDiagnoseButtonClick();
            Play.Seconds(0.1f);
            Assert.True(manualCure.DiagnosisResultsPanel.transform.Find("manual_cure_diag_results").gameObject.activeSelf);
            Assert.Contains(manualCure.DiagnosisResultsPanel.ResultCardsParent.GetComponentsInChildren<ManualCureDiagnosisResultCard>(), c => c.IllnessNameText.text == patient.Illness.Name);

            // Decide opens the decision cards. The card whose text is the real illness cures the
            // patient and leaves a dialog blocker on him.
            manualCure.BodyPanel.DecideButton.GetComponent<Button>().onClick.Invoke();

            Button right = manualCure.DecisionPanel.DecisionCardsParent.GetComponentsInChildren<Button>(true)
                .First(b => b.GetComponentInChildren<TMPro.TextMeshProUGUI>(true).text == patient.Illness.Name);
            right.onClick.Invoke();
            Assert.True(patient.IsCuredSuccessfully);
            Assert.IsAssignableFrom<PatientDialogBlocker>(patient.CurrentBlocker);
            // the result panel shows; its button closes it
            Transform finish = manualCure.DecisionPanel.FinishPanel.transform.Find("manual_cure_finish_panel");
            Assert.True(finish.gameObject.activeSelf);
            // The finish panel's button closes it.
            finish.GetComponentInChildren<Button>().Press();
            Assert.False(finish.gameObject.activeSelf);
        }

        [Fact]
        public void QueuedPatientsWithoutBenchesThinkSoAndSitOnABenchOncePlaced()
        {
            PlayerProfile player = StartWithPatients();
            // Up to 600 seconds for a NoBench thought. A patient with it must have his queue need
            // not sated.
            Assert.True(Play.Until(() => PatientThoughtManager.Instance.GetPatientThoughtsCount(ThoughtType.NoBench) > 0, 600), "no patient missed a bench");
            Assert.Contains(PersonManager.PatientsInHospital, p => p.PatientThoughts.Contains(ThoughtType.NoBench)
                && !p.IsNeedSatedSuccessfully(PatientNeedType.Queue));

            // Money for the bench. BuyNewProp starts placing it, CanPlaceCurrentItem checks the
            // spot, and ConfirmClicked places it there.
            player.ReceiveMoney(10000);
            Assert.True(GameController.Instance.BuyNewProp(PropType.WaitingBench, 0));
            Assert.True(GameController.Instance.CanPlaceCurrentItem());
            UIController.Instance.MovementBar.ConfirmClicked();
            // Up to 900 seconds for any patient to sit on it.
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
            // Each thought is mapped to the need that ends it, the level that unlocks its item,
            // and the call that buys that item.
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
            // Runs in 0.5 steps for up to 1200 seconds. Each pass places what the patients now
            // miss and then records the needs seen sated.
            Assert.True(Play.Until(() =>
            {
                // once patients think they miss a need, the player reaches its level and places what sates it
                foreach (ThoughtType thought in needs.Keys.Where(t => !placed.Contains(t) && PatientThoughtManager.Instance.GetPatientThoughtsCount(t) > 0).ToList())
                {
                    // Marked as placed before buying, so each item is bought once across passes.
                    placed.Add(thought);
                    LevelUpTo(player, needs[thought].level);
                    Assert.True(needs[thought].buy());
                    Room room = GameController.Instance.CurrentRoom;
                    UIController.Instance.MovementBar.ConfirmClicked();
                    // A prop leaves CurrentRoom null and only needs confirming. A room must also
                    // be built and opened.
                    if (room == null) continue;
                    Play.FinishAndOpen(room); // built at once for diamonds, then opened by a tap
                }
                // sated only grows, so a need seen sated once still counts on later passes.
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
            // The first patient's illness is new, so the unlock popup names it and its panel is
            // visible.
            Assert.Equal(patient.Illness.Name, UIController.Instance.PatientUnlockedPopup.IllnessNameText.text);
            Assert.True(UIController.Instance.PatientUnlockedPopup.GetComponentsInChildren<DoozyUI.UIElement>(true)
                .Single(e => e.elementName == "patient_popup_panel").isVisible);
            IllnessStats stats = PlayerStatsManager.GetIllnessStats(patient.Illness.IllnessType);
            Assert.True(Play.Until(() => stats.PatientsCured >= 1, 600), "no patient was cured");

            UIController.Instance.LibraryButtonClicked();
            PatientLibraryPanel library = UISingleton<PatientLibraryPanel>.Instance;
            // Only one active row, since only one illness has been counted so far.
            IllnessStatsListItem row = Assert.Single(library.IllnessStatsList.GetComponentsInChildren<IllnessStatsListItem>(true),
                r => r.gameObject.activeSelf);
            Assert.Equal(patient.Illness.Name, row.IllnessNameText.text);
            // The row's cured count is the stats value as text.
            Assert.Equal(stats.PatientsCured.ToString(), row.CuredText.text);
            // the library's window shows while open and hides when closed
            DoozyUI.UIElement window = library.GetComponentsInChildren<DoozyUI.UIElement>(true).Single(e => e.elementName == "patient_library");
            Assert.True(window.isVisible);
            library.ToggleVisibility(false); // closed by its close button
            Assert.False(window.isVisible);
        }

        [Fact]
        public void QueueButtonOpensTheRoomQueueWhosePatientsCanSwapPlaces()
        {
            StartWithPatients();
            Room room = null;
            // A GP room whose queue holds at least two patients not yet in a slot, within 600
            // seconds.
            Assert.True(Play.Until(() => (room = RoomManager.GetPlacedRoomsOfType(RoomType.GP).FirstOrDefault(
                r => r.PersonQueue.Count(p => p.CurrentRoomSlot == null) >= 2)) != null, 600), "no queue of two");
            Patient[] waiting = room.PersonQueue.Where(p => p.CurrentRoomSlot == null).Cast<Patient>().Take(2).ToArray();
            // Their places before the swap. After the drag the two places are exchanged.
            int firstPlace = room.PersonQueue.IndexOf(waiting[0]), secondPlace = room.PersonQueue.IndexOf(waiting[1]);

            GameController.Instance.DetailsTapped(waiting[1]);
            UIController.Instance.UpdateUIState();
            // The patient info panel's queue button opens the room whose queue he is in.
            UIController.Instance.PatientInfoController.QueueButtonGrayout.GetComponent<Button>().Press();
            Assert.Same(room, GameController.Instance.CurrentRoom);

            // the first waiting patient's row dragged onto the second's swaps their places
            RoomQueueController queue = UIController.Instance.RoomUIController.QueueController;
            Drag(queue.RoomQueueItems.Single(r => r.IsDisplayingPerson(waiting[0])), queue.RoomQueueItems.Single(r => r.IsDisplayingPerson(waiting[1])));
            Assert.Equal(secondPlace, room.PersonQueue.IndexOf(waiting[0]));
            Assert.Equal(firstPlace, room.PersonQueue.IndexOf(waiting[1]));
            // The row order follows the new queue order: the second patient's row now comes first.
            Assert.True(queue.RoomQueueItems.Single(r => r.IsDisplayingPerson(waiting[1])).transform.GetSiblingIndex()
                < queue.RoomQueueItems.Single(r => r.IsDisplayingPerson(waiting[0])).transform.GetSiblingIndex());
            Play.Seconds(0.5f);
            // After half a second the counter shows the whole queue's count, slotted patients
            // included.
            Assert.Equal(room.PersonQueue.Count.ToString(), queue.RoomQueueCounter.text);
        }

        /// <summary>A finger on the row drags it onto the other row and lifts, as the event system reports it.</summary>
        static void Drag(PersonQueueItem row, PersonQueueItem onto)
        {
            Camera uiCamera = CameraManager.Instance.UICamera;
            var drag = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            // The finger is set down at the row's screen point, moved to the other row's point and
            // lifted. Begin, drag and end events go to the row with one PointerEventData, in the
            // same order as the finger steps.
            Lean.LeanTouch.SimulateFingerDown(0, uiCamera.WorldToScreenPoint(row.transform.position), true);
            UnityEngine.EventSystems.ExecuteEvents.Execute(row.gameObject, drag, UnityEngine.EventSystems.ExecuteEvents.beginDragHandler);
            Lean.LeanTouch.SimulateFingerMove(0, uiCamera.WorldToScreenPoint(onto.transform.position));
            UnityEngine.EventSystems.ExecuteEvents.Execute(row.gameObject, drag, UnityEngine.EventSystems.ExecuteEvents.dragHandler);
            UnityEngine.EventSystems.ExecuteEvents.Execute(row.gameObject, drag, UnityEngine.EventSystems.ExecuteEvents.endDragHandler);
            Lean.LeanTouch.SimulateFingerUp(0);
        }

        [Fact]
        public void QueuedPatientWhoseHealthRunsOutDies()
        {
            StartWithPatients();
            Patient patient = FirstPatient(p => p.CurrentPatientState == Patient.PatientState.Queued, 120);
            Assert.NotNull(patient);
            IllnessStats stats = PlayerStatsManager.GetIllnessStats(patient.Illness.IllnessType);
            int died = stats.PatientsDied;

            // Health 0 while queued: within one second the died count rises by one and he is
            // removed from the hospital.
            patient.Health = 0;
            Play.Seconds(1);
            Assert.Equal(died + 1, stats.PatientsDied);
            Assert.DoesNotContain(patient, PersonManager.PatientsInHospital);
        }
    }
}
