using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Hossim.Tests
{
    /// <summary>Start and session: the new hospital, the live hospital, autosave and the next start,
    /// offline catch-up, focus loss and return.</summary>
    public class SessionTests
    {
        /// <summary>What the skip-tutorial dialog's "yes" does.</summary>
        static void SkipTutorial()
        {
            TutorialManager.Instance.SkipFirstTutorial();
        }

        /// <summary>Plays on while the hospital scene closes, the login runs again and the hospital loads anew.</summary>
        static void ReloadsTheHospital()
        {
            Assert.True(Play.Until(() => !SceneController.IsCurrentSceneGame(), 5), "the hospital scene did not close");
            Assert.True(Play.Until(() => SceneController.IsCurrentSceneGame() && GameStateManager.HospitalLoadedSuccessfully
                && !GameStateManager.IsLoadingSavingHospital, 120), "the hospital did not load again");
        }

        [Fact]
        public void NewHospitalStartsFromItsLayoutAndTakesPatientsOnceTheTutorialIsSkipped()
        {
            Play.Start();

            Assert.Equal(1, RoomManager.GetPlacedRoomsCount(RoomType.Reception, true));
            Assert.Equal(1, RoomManager.GetPlacedRoomsCount(RoomType.GP, true));
            Assert.Equal(1, RoomManager.GetPlacedRoomsCount(RoomType.Pharmacy, true));
            Assert.Single(StaffManager.Instance.GetStaffMembersOfType(PersonType.Doctor));
            Assert.Equal(2, StaffManager.Instance.GetStaffMembersOfType(PersonType.Nurse).Count);

            // the first tutorial plays and holds the patients back
            Assert.True(TutorialManager.Instance.IsGuidedTutorialActive);
            Play.Seconds(60, 0.5f);
            Assert.Equal(0, PersonManager.PatientCount);

            SkipTutorial();
            Play.Seconds(180, 0.5f);
            Assert.True(PersonManager.PatientCount > 0);
        }

        [Fact]
        public void AutosaveAndFocusLossSaveLocallyAndTheNextStartLoadsTheSave()
        {
            string folder = Play.Start();
            SkipTutorial();
            Play.Seconds(1);
            // the day's blueprint offer keeps the level it was made at, though the player levels up after it
            int offerLevel = BlueprintStore.Instance.PlayerLevelOnInit;
            var offer = BlueprintStore.Instance.ItemPrice.ToList();
            PlayerProfile.CurrentPlayer.ReceiveExp(PlayerProfile.GetExpRequiredForNextLevel(PlayerProfile.CurrentPlayer.Level) - PlayerProfile.CurrentPlayer.Experience);
            Assert.True(PlayerProfile.CurrentPlayer.Level > offerLevel);
            Assert.True(PlayerProfile.CurrentPlayer.Pay(500, Currency.Regular));
            long money = PlayerProfile.CurrentPlayer.Money;

            // the local autosave runs every 30 seconds
            Play.Seconds(31, 0.5f);
            Assert.Equal(money, LoginController.GetLocalSavedPlayer().Money);

            // leaving the game saves at once; coming back carries on
            EngineHost.SendApplicationFocus(false);
            Assert.True(GameStateManager.ApplicationSentToBackground);
            money = PlayerProfile.CurrentPlayer.Money;
            Assert.Equal(money, LoginController.GetLocalSavedPlayer().Money);
            int patients = LoginController.GetLocalSavedHospital().People.Patients.Count;
            Assert.True(patients > 0);
            int satedNeeds = SatedNeeds();
            Assert.True(satedNeeds > 0);
            EngineHost.SendApplicationFocus(true);
            Assert.False(GameStateManager.ApplicationSentToBackground);
            string name = PlayerProfile.CurrentPlayer.Name;

            Play.Start(folder);

            Assert.True(GameStateManager.LocalPlay);
            Assert.Equal(name, PlayerProfile.CurrentPlayer.Name);
            Assert.Equal(money, PlayerProfile.CurrentPlayer.Money);
            Assert.Equal(3, RoomManager.PlacedRooms.Count);
            Assert.Equal(patients, PersonManager.PatientCount);
            Assert.Equal(satedNeeds, SatedNeeds());
            Assert.False(TutorialManager.Instance.IsGuidedTutorialActive);
            Assert.Equal(offerLevel, BlueprintStore.Instance.PlayerLevelOnInit);
            Assert.Equal(offer, BlueprintStore.Instance.ItemPrice.ToList());
        }

        [Fact]
        public void FocusLossSchedulesTheTimersNotificationsAndTheReturnCancelsThem()
        {
            Play.Start();
            SkipTutorial();
            PlayerProfile.CurrentPlayer.ReceiveMoney(10000);
            HospitalTests.PlaceNewRoom(RoomType.HandymanCloset);
            WarehouseShopUIController shop = UIController.Instance.WarehouseShopController;
            UIController.Instance.MainUIController.MedicalStoreButtonClicked();
            Play.Seconds(0.2f);
            WarehouseTests.Order(WarehouseItemType.Booster_HerbalTea);
            shop.ToggleVisibility(false);
            Play.Seconds(10);

            EngineHost.SendApplicationFocus(false);
            var pending = Assets.SimpleAndroidNotifications.NotificationManager.Pending;
            Func<string, double> delay = key => pending.Single(n => n.Message == LocalizationManager.GetText(key)).Delay.TotalSeconds;
            Assert.All(pending, n => Assert.Equal(LocalizationManager.GetText(LocalizationKeys.NotificationsDreamhospitalHeadline), n.Title));
            float building = RoomManager.GetRoomConstructionTime(RoomType.HandymanCloset) - 10;
            Assert.InRange(delay(LocalizationKeys.NotificationsBuildingfinishedText), building - 1, building + 1);
            float supplies = WarehouseItemDefinition.GetItemProductionTime(WarehouseItemType.Booster_HerbalTea) - 10;
            Assert.InRange(delay(LocalizationKeys.NotificationsSuppliesarrivedText), supplies - 1, supplies + 1);
            Assert.Equal(6 * 3600, delay(LocalizationKeys.NotificationsPatientsneedyouText));

            EngineHost.SendApplicationFocus(true);
            Assert.Empty(pending);

            // no research notice for the empty research slot once the clock is put back (to the server's)
            TimeManager.ServerUTC = TimeManager.ServerUTC.AddSeconds(-60);
            EngineHost.SendApplicationFocus(false);
            Assert.DoesNotContain(pending, n => n.Message == LocalizationManager.GetText(LocalizationKeys.NotificationsResearchfinishedText));
        }

        /// <summary>The patients' needs met well, but for the need numbered 0: the save keeps a need's
        /// success as the sign of its number, which 0 cannot carry.</summary>
        static int SatedNeeds()
        {
            return PersonManager.PatientsInHospital.Sum(p => Enum.GetValues(typeof(PatientNeedType)).Cast<PatientNeedType>()
                .Count(n => n > 0 && p.IsNeedSatedSuccessfully(n)));
        }

        [Fact]
        public void AutosaveDoesNotOverwriteALocalSaveWithMoreExperience()
        {
            Play.Start();
            SkipTutorial();

            // another session of this hospital got further and saved
            PlayerContainer further = LoginController.GetLocalSavedPlayer();
            further.Exp = PlayerProfile.CurrentPlayer.Experience + 1000;
            further.Money = 99999;
            PlayerPrefsManager.SetSavedPlayer(Newtonsoft.Json.JsonConvert.SerializeObject(further));
            PlayerPrefsManager.Commit();

            Play.Seconds(31, 0.5f);
            Assert.Equal(99999, LoginController.GetLocalSavedPlayer().Money);
            Assert.NotEqual(99999, PlayerProfile.CurrentPlayer.Money);
        }

        [Fact]
        public void AStartAfterAnHourAwayCatchesUpAndShowsTheWelcomeBackSummary()
        {
            // the time away is measured against the server's clock
            var server = new HossimGameServer.GameServer();
            server.Sale = Newtonsoft.Json.Linq.JObject.Parse("{\"end_time\":" + DateTimeOffset.UtcNow.AddHours(5).ToUnixTimeSeconds() + ",\"target_packages\":[\"" + DiamondPackageType.DiamondSmall + "\"],\"diamonds_bonus\":0.5,\"title\":\"Spring sale\"}");
            server.Start(0);
            try
            {
                string folder = Play.Start(null, server.Url);
                SkipTutorial();
                Play.Seconds(40, 0.5f);
                EngineHost.SendApplicationFocus(false);
                // the game was closed an hour ago, by the game's clock
                DateTime hourLater = TimeManager.Now.AddHours(1);
                Play.Seconds(1);

                server.UtcNow = () => hourLater;
                Play.Start(folder, server.Url);

                Assert.False(GameStateManager.LocalPlay);
                Assert.InRange(HospitalTimeSimulator.GetSecondsToSimulate(), 3600f, 3700f);
                WelcomeUIController welcome = UIController.Instance.WelcomeUIController;
                Assert.True(welcome.WelcomePanelElement.isVisible);
                Assert.Equal(string.Format(LocalizationManager.GetText("UI_WELCOMEBACK_YOUHAVEBEENAWAY_TEXT"),
                    StringUtil.GetTimeString(HospitalTimeSimulator.GetSecondsToSimulate(), true)), welcome.AwayText.text);
                Assert.True(int.Parse(welcome.PatientStatVisitsNumber.text) > 0);
                // closed, it leads on to the running sale's popup (past midnight, to the day's streak reward instead)
                Assert.True(Play.Until(() => PremiumSaleManager.Instance.IsCurrentSaleActive(), 10));
                bool streakDue = DailyLoginManager.Instance.IsRewardAvailableForClaiming;
                welcome.ToggleVisibility(false);
                Play.Seconds(0.1f);
                Assert.Equal(!streakDue, UISingleton<PremiumSaleUIDialog>.Instance.GetComponentsInChildren<TMPro.TextMeshProUGUI>(true).Any(t => t.text == "Spring sale"));
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void ChangingTheLanguageReloadsTheHospitalInTheChosenLanguage()
        {
            Play.Start();
            SkipTutorial();
            long money = PlayerProfile.CurrentPlayer.Money;

            // the settings screen's language buttons, one a language
            UIController.Instance.MainUIController.SettingsButtonClicked();
            Play.Seconds(0.1f);
            LanguageSelectButton[] languages = SettingsUIController.Instance.GetComponentsInChildren<LanguageSelectButton>();
            Assert.Equal(Enum.GetValues(typeof(LanguageType)).Length, languages.Length);
            LanguageSelectButton german = languages.Single(b => b.ButtonLanguage == LanguageType.German);
            Assert.Equal("Deutsch", german.GetComponentInChildren<TMPro.TextMeshProUGUI>().text);
            german.GetComponent<Button>().onClick.Invoke();

            ReloadsTheHospital();
            Assert.Equal(LanguageType.German, LocalizationManager.CurrentLanguage);
            Assert.Equal("de", LocalizationManager.GetCurrentLanguageCode());
            Assert.Equal(money, PlayerProfile.CurrentPlayer.Money);
        }

        [Fact]
        public void SettingsToggleSoundMusicAndTipsLogOutAndResetTheHospital()
        {
            Play.Start();
            SkipTutorial();
            SettingsUIController settings = SettingsUIController.Instance;
            string off = LocalizationManager.GetText("SYSTEM_OPTION_TURNED_OFF");
            string on = LocalizationManager.GetText("SYSTEM_OPTION_TURNED_ON");
            Assert.False(GeneralTipManager.TipsEnabled); // tips stay off until the player turns them on
            AudioManager audio = AudioManager.Instance;
            Play.Seconds(3); // the music starts two seconds after the hospital loaded
            Assert.True(audio.MusicSource.isPlaying);
            Assert.False(audio.FxSource.isPlaying);
            GiftManager.Instance.AddGiftBox(GiftBoxType.Basic);
            GiftBoxUIController.Instance.GiftBoxClicked(GiftBoxType.Basic);
            Assert.True(audio.FxSource.isPlaying); // the box opens with a sound
            GiftBoxUIController.Instance.ConfirmRewardsButtonClicked();
            Play.Seconds(3);

            settings.ToggleSoundButtonClicked();
            settings.ToggleMusicButtonClicked();
            settings.ToggleTipsButtonClicked();
            Assert.True(AudioManager.SoundFxMuted);
            Assert.True(AudioManager.MusicMuted);
            Assert.True(GeneralTipManager.TipsEnabled);
            Assert.Equal(LocalizationManager.GetText("SETTINGS_UI_SOUND_TEXT") + ": " + off, settings.SoundFxInfoLabel.text);
            Assert.Equal(LocalizationManager.GetText("SETTINGS_UI_MUSIC_TEXT") + ": " + off, settings.MusicInfoLabel.text);
            Assert.Equal(LocalizationManager.GetText("SETTINGS_UI_TIPS_TEXT") + ": " + on, settings.TipsEnabledLabel.text);
            Assert.Equal(0, audio.MusicSource.volume);
            GiftManager.Instance.AddGiftBox(GiftBoxType.Basic);
            GiftBoxUIController.Instance.GiftBoxClicked(GiftBoxType.Basic);
            Assert.False(audio.FxSource.isPlaying);
            GiftBoxUIController.Instance.ConfirmRewardsButtonClicked();

            // log out: back through the login into the same hospital, the settings kept
            Assert.True(PlayerProfile.CurrentPlayer.Pay(500, Currency.Regular));
            long money = PlayerProfile.CurrentPlayer.Money;
            settings.LogoutButtonClicked();
            ReloadsTheHospital();
            Assert.Equal(money, PlayerProfile.CurrentPlayer.Money);
            Assert.True(AudioManager.SoundFxMuted);
            Assert.True(AudioManager.MusicMuted);
            Assert.True(GeneralTipManager.TipsEnabled);

            // reset the hospital, confirmed in the dialog: a new hospital with its first tutorial,
            // every sound on again
            SettingsUIController.Instance.ResetHospitalButtonClicked();
            UnityEngine.Object.FindObjectOfType<GenericOptionDialog>().ConfirmButtonClicked();
            ReloadsTheHospital();
            Assert.Equal(HossimSettings.StartingMoney, PlayerProfile.CurrentPlayer.Money);
            Assert.Equal(3, RoomManager.PlacedRooms.Count);
            Assert.True(TutorialManager.Instance.IsGuidedTutorialActive);
            Assert.Equal(0, AchievementsManager.Instance.GetProgress(AchievementType.OpenBox)); // the opened boxes were the old hospital's
            Assert.False(AudioManager.SoundFxMuted);
            Assert.False(AudioManager.MusicMuted);
        }
    }
}
