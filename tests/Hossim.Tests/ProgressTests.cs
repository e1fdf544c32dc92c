using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Hossim.Tests
{
    public class ProgressTests
    {
        /// <summary>Starts a new game and plays past the guided tutorials, as a returning player would be.</summary>
        static PlayerProfile StartPastTutorials()
        {
            Play.Start();
            TutorialManager.Instance.SkipAllTutorials();
            Play.Seconds(1);
            return PlayerProfile.CurrentPlayer;
        }

        static string Text(Component owner, string child)
        {
            return owner.transform.Find(child).GetComponent<TextMeshProUGUI>().text;
        }

        [Fact]
        public void NewPlayerPlaysTheFirstTutorialCardByCard()
        {
            Play.Start();
            TutorialUIController tutorial = UIController.Instance.TutorialUIController;

            Assert.True(TutorialManager.Instance.IsGuidedTutorialActive);
            Assert.Equal(TutorialManager.FirstTutorial, TutorialManager.Instance.CurrentTutorialIndex);
            Assert.Equal("@TUTORIAL_0_0@", tutorial.TutorialCardText.text);

            tutorial.NextFrameCardButton.GetComponent<Button>().onClick.Invoke();
            Play.Seconds(1);

            Assert.Equal(1, TutorialManager.Instance.CurrentTutorialFrame);
            Assert.Equal("@TUTORIAL_0_1@", tutorial.TutorialCardText.text);
        }

        [Fact]
        public void SkippingTheFirstTutorialsNeedsTheSkipSettingAndLevelsThePlayer()
        {
            Play.Start();
            TutorialUIController tutorial = UIController.Instance.TutorialUIController;

            tutorial.SkipFirstTutorialClicked();
            Assert.True(TutorialManager.Instance.IsGuidedTutorialActive);

            TutorialManager.Instance.IsTutorialSkipEnabled = true;
            try
            {
                tutorial.SkipFirstTutorialClicked();
                Assert.Equal("@SKIP_TUTORIAL_TITLE@", GenericOptionDialog.Instance.HeaderText.text);
                GenericOptionDialog.Instance.ConfirmButtonClicked();
                Play.Seconds(1);
            }
            finally
            {
                TutorialManager.Instance.IsTutorialSkipEnabled = false;
            }

            Assert.False(TutorialManager.Instance.IsGuidedTutorialActive);
            Assert.Equal(5, TutorialManager.Instance.CurrentTutorialIndex);
            Assert.Equal(1, PlayerProfile.CurrentPlayer.Level);
            Assert.Equal(4, PlayerProfile.CurrentPlayer.Reputation);
        }

        [Fact]
        public void EnoughExperienceLevelsThePlayerUpWithThePopup()
        {
            PlayerProfile player = StartPastTutorials();
            int level = player.Level;
            long exp = PlayerProfile.GetExpRequiredForNextLevel(level) - player.Experience;

            player.ReceiveExp(exp - 1);
            UIController.Instance.PlayerReceivedExp(exp - 1);
            Play.Seconds(1);
            Assert.Equal(level, player.Level);
            Assert.False(UIController.Instance.LevelUpUIController.IsShown);

            player.ReceiveExp(1);
            UIController.Instance.PlayerReceivedExp(1);
            Play.Seconds(1);
            Assert.Equal(level + 1, player.Level);
            Assert.True(UIController.Instance.LevelUpUIController.IsShown);

            UIController.Instance.MainUIController.PlayerLevelDialogClicked();
            Assert.Contains((level + 2).ToString(), PlayerLevelDialog.Instance.CurrentLevelText.text);
            Assert.Equal(RoomDefinition.GetRoomsWhichUnlockAtLevel(level + 2).Count + PropDefinition.GetPropsWhichUnlockAtLevel(level + 2).Count,
                PlayerLevelDialog.Instance.NextLevelUnlocksPanel.GetComponentsInChildren<SimpleItemDisplayCard>().Length);
        }

        [Fact]
        public void ReputationLevelUpEarnsAGiftBoxThatOpensIntoRewards()
        {
            PlayerProfile player = StartPastTutorials();
            int boxes = GiftManager.Instance.GetGiftBoxCount(GiftBoxType.Basic);

            player.ReceiveReputation(20 - player.Reputation);
            Play.Seconds(1);

            Assert.Equal(boxes + 1, GiftManager.Instance.GetGiftBoxCount(GiftBoxType.Basic));
            UIController.Instance.MainUIController.ReputationLevelDialogClicked();
            Assert.Equal("@REPUTATION_LEVEL_SLIGHTLYRECOGNIZABLE_NAME@", ReputationLevelDialog.Instance.CurrentLevelText.text);
            Assert.Equal("@UI_PLAYERREP_NEEDS_DRINKS_TEXT@", Assert.Single(ReputationLevelDialog.Instance.NextLevelExpectationsPanel.GetComponentsInChildren<PatientNeedCard>()).NeedName.text);

            GiftBoxUIController gifts = GiftBoxUIController.Instance;
            gifts.ToggleVisibility(true);
            gifts.GiftBoxClicked(GiftBoxType.Epic); // none owned: nothing opens
            Assert.All(gifts.RewardItems, r => Assert.Null(r.Package));

            gifts.GiftBoxClicked(GiftBoxType.Basic);
            Play.Seconds(1);
            var shown = gifts.RewardItems.Where(r => r.gameObject.activeSelf).ToList();
            Assert.Equal(GiftManager.GetGiftBoxItemsCount(GiftBoxType.Basic), shown.Count);
            Assert.All(shown, r => Assert.NotNull(r.Package));
            Assert.True(gifts.ConfirmRewardButton.gameObject.activeSelf);

            GiftManager.Instance.AddGiftBox(GiftBoxType.Epic);
            gifts.ConfirmRewardButton.Press();
            Assert.Equal(boxes, GiftManager.Instance.GetGiftBoxCount(GiftBoxType.Basic));
            Assert.Equal(1, AchievementsManager.Instance.GetProgress(AchievementType.OpenBox));
            Assert.False(gifts.ConfirmRewardButton.gameObject.activeInHierarchy); // gone with the rewards

            // the white ticket opens the Epic box
            gifts.WhiteTicketsItem.ButtonOpen.GetComponent<Button>().Press();
            Play.Seconds(1);
            gifts.ConfirmRewardButton.Press();
            Assert.Equal(0, GiftManager.Instance.GetGiftBoxCount(GiftBoxType.Epic));
        }

        [Fact]
        public void DailyReputationQuestIsClaimedFromTheDailyTab()
        {
            PlayerProfile player = StartPastTutorials();
            QuestUIController quests = UIController.Instance.QuestUIController;
            Func<string, QuestListItem[]> repRows = shown => quests.QuestList.GetComponentsInChildren<QuestListItem>()
                .Where(r => Text(r, "questGoalTitle") == "@QUEST_GOAL_REPUTATION_INCREASE_TEXT@" && r.transform.Find(shown).gameObject.activeSelf).ToArray();

            quests.ToggleVisibility(true);
            quests.CategoryButtonsParent.transform.Find(QuestChainCategoryType.Daily.ToString()).GetComponent<Button>().Press(); // the daily tab
            Assert.All(quests.QuestList.GetComponentsInChildren<EnhancedUI.EnhancedScroller.EnhancedScrollerCellView>(), c => Assert.IsType<QuestListItem>(c)); // no blank cell
            Assert.NotEmpty(repRows("questGoalProgress"));
            Assert.Empty(repRows("completeQuestButton"));

            player.ReceiveReputation(30);
            quests.OnCategoryButtonClick(QuestChainCategoryType.Daily);
            QuestListItem row = Assert.Single(repRows("completeQuestButton"));
            long before = player.Money + player.Experience + player.PremiumMoney;

            row.CompleteQuestButtonClicked();
            Play.Seconds(1);

            Assert.True(player.Money + player.Experience + player.PremiumMoney > before);
            Assert.Single(QuestManager.GetCompletedQuests(QuestChainType.DailyIncreaseRep));
            Assert.Single(repRows("questCompletedLabel"));
            Assert.Empty(repRows("completeQuestButton"));
        }

        [Fact]
        public void TheSeventhMainQuestStartsTheBoosterTutorialChainAndTheAmbulanceOneWaitsForItsLevel()
        {
            PlayerProfile player = StartPastTutorials();
            Quest quest;
            while ((quest = Assert.Single(QuestManager.GetActiveQuests(QuestChainType.GeneralMain))).ChainIndex <= 6)
            {
                QuestManager.QuestCompleted(quest);
            }

            Assert.Single(QuestManager.GetActiveQuests(QuestChainType.TutorialApplyBooster));
            Assert.True(player.Level < HossimSettings.AmbulanceUnlockLevel);
            Assert.Empty(QuestManager.GetActiveQuests(QuestChainType.TutorialAmbulance));
        }

        [Fact]
        public void ResearchTutorialWithNoTeaToGiveGoesOnToTheCraftingStep()
        {
            PlayerProfile player = StartPastTutorials();
            player.ReceiveExp(PlayerProfile.GetExpRequiredForNextLevel(11) - player.Experience);
            Assert.True(TutorialActionManager.CheckResearchTutorialStart());
            TutorialManager.Instance.GoToFrame(10);

            UIController.Instance.TutorialUIController.TutorialCard.GetComponent<Button>().Press();

            Assert.Equal(0, Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Craft_BoosterTea));
            Assert.Equal(13, TutorialManager.Instance.CurrentTutorialFrame);
        }

        [Fact]
        public void LoginOnTheNextDayContinuesTheStreakAndItsRewardIsClaimedOnce()
        {
            PlayerProfile player = StartPastTutorials();
            DailyLoginManager streak = DailyLoginManager.Instance;
            int today = TimeManager.Now.DayOfYear;
            streak.DailyStreakLength = 1;
            streak.LastStreakDayOfYear = today == 1 ? 365 : today - 1;
            streak.IsRewardAvailableForClaiming = false;

            streak.CheckDailyStreak();
            Assert.Equal(2, streak.DailyStreakLength);
            Assert.True(streak.IsRewardAvailableForClaiming);

            UIController.Instance.WelcomeDialogHidden();
            Play.Seconds(1);
            StreakRewardUIItem card = UIController.Instance.DailyStreakUIPanel.RewardCardsList
                .GetComponentsInChildren<StreakRewardUIItem>()[1];
            Assert.True(card.IsClaimableCard());
            Func<long> owned = () => player.Money + player.PremiumMoney + GiftManager.Instance.GetTotalStoredBoxes()
                + (card.DailyReward.ItemRewardType == WarehouseItemType.NONE ? 0 : Warehouse.PlayerWarehouse.GetItemStocks(card.DailyReward.ItemRewardType));
            long before = owned();

            card.OnClick();
            Assert.False(streak.IsRewardAvailableForClaiming);
            Assert.True(owned() > before);
            Assert.False(card.TryToClaim());

            streak.LastStreakDayOfYear = today > 10 ? today - 10 : today + 355;
            streak.CheckDailyStreak();
            Assert.Equal(1, streak.DailyStreakLength);
        }

        [Fact]
        public void AdvisorListsTheTimedAlertsAndRunsTheirAction()
        {
            PlayerProfile player = StartPastTutorials();
            long exp = HossimSettings.PlayerLevels[4] - player.Experience;
            player.ReceiveExp(exp);
            UIController.Instance.PlayerReceivedExp(exp);
            UIController.Instance.LevelUpUIController.ToggleVisibility(false);

            Play.Seconds(65, 0.5f);

            AdvisorUIController advisor = UIController.Instance.AdvisorUIController;
            Assert.Contains(HospitalAlertManager.Instance.Alerts, a => a.AlertType == HospitalAlertType.RenameHospital);
            Assert.Equal(HospitalAlertManager.Instance.Alerts.Count.ToString(), advisor.InfoAlertsCountText.text);
            advisor.MainAlertsButtonClicked();
            advisor.ShowInfoAlerts();
            HospitalAlertListItem row = advisor.GetComponentsInChildren<HospitalAlertListItem>()
                .Single(r => r.NameText.text == "@HOSPITAL_ALERTS_RENAMEHOSPITAL_NAME@");

            row.OnButtonClick();

            Assert.Equal("@HOSPITAL_ALERTS_RENAMEHOSPITAL_ADVISOR@", GenericAdvisorDialog.Instance.DialogText.text);

            // the general alerts: a row for each kind of thought the patients have; the patient alerts: a row for
            // each patient waiting on the player
            advisor.ToggleVisibility(false);
            GenericAdvisorDialog.Instance.CloseButtonClicked();
            Func<TextMeshProUGUI, int> count = text => int.TryParse(text.text, out int n) ? n : 0;
            Assert.True(Play.Until(() => count(advisor.GeneralAlertsCountText) > 0 && count(advisor.PatientAlertsCountText) > 0, 900, 0.5f),
                "no alerts: " + advisor.GeneralAlertsCountText.text + " / " + advisor.PatientAlertsCountText.text);
            advisor.MainAlertsButtonClicked();
            advisor.ShowGeneralAlerts();
            PatientThoughtListItem[] thoughts = advisor.GetComponentsInChildren<PatientThoughtListItem>();
            Assert.Equal(count(advisor.GeneralAlertsCountText), thoughts.Length);
            Assert.All(thoughts, t => Assert.NotEmpty(t.TitleText.text));
            advisor.ShowPatientAlerts();
            PatientListItem[] patients = advisor.GetComponentsInChildren<PatientListItem>();
            Assert.Equal(count(advisor.PatientAlertsCountText), patients.Length);
            Assert.All(patients, p => Assert.Contains(PersonManager.PatientsInHospital, h => h.GetName() == p.Name.text));
        }

        [Fact]
        public void PlacedDecorationRaisesTheBeautyShownInTheBeautyDialog()
        {
            PlayerProfile player = StartPastTutorials();
            long exp = PlayerProfile.GetExpRequiredForNextLevel(PropDefinition.GetPropUnlockLevel(PropType.Plant, 0) - 1) - player.Experience;
            if (exp > 0) player.ReceiveExp(exp);
            player.ReceiveMoney(1000);
            int beauty = AestheticsNeedManager.Instance.HospitalBeautyValue;

            Assert.True(GameController.Instance.BuyNewProp(PropType.Plant, 0));
            UIController.Instance.MovementBar.ConfirmClicked();
            UIController.Instance.MovementBar.CancelClicked();
            Assert.True(AestheticsNeedManager.Instance.HospitalBeautyValue > beauty);

            BeautyLevelDialog.Instance.ToggleVisibility(true);

            Assert.Equal(AestheticsNeedManager.Instance.HospitalBeautyValue.ToString(), BeautyLevelDialog.Instance.CurrentBeautyText.text);
            // the first look at the beauty rating starts its tutorial
            Assert.Equal(TutorialManager.BeautyTutorial, TutorialManager.Instance.CurrentTutorialIndex);
            Assert.Equal("@TUTORIAL_8_0@", UIController.Instance.TutorialUIController.TutorialCardText.text);
        }

        [Fact]
        public void OpeningBoxesReachesTheAchievementWhoseQuestIsClaimed()
        {
            StartPastTutorials();
            AchievementsManager achievements = AchievementsManager.Instance;
            int target = achievements.GetCurrentTarget(AchievementType.OpenBox);
            GiftBoxUIController gifts = GiftBoxUIController.Instance;
            for (int i = achievements.GetProgress(AchievementType.OpenBox); i < target; i++)
            {
                GiftManager.Instance.AddGiftBox(GiftBoxType.Basic);
                gifts.GiftBoxClicked(GiftBoxType.Basic);
                Play.Seconds(0.1f); // the confirm button shows once the cards are dealt
                gifts.ConfirmRewardButton.Press();
            }
            QuestUIController quests = UIController.Instance.QuestUIController;
            string title = string.Format(LocalizationManager.GetText(AchievementDefinition.GetDefinition(AchievementType.OpenBox).LocalizationName), target);

            quests.ToggleVisibility(true);
            quests.OnCategoryButtonClick(QuestChainCategoryType.Achievements);
            QuestListItem row = quests.QuestList.GetComponentsInChildren<QuestListItem>()
                .Single(r => Text(r, "questGoalTitle") == title);
            Assert.True(row.transform.Find("completeQuestButton").gameObject.activeSelf);

            row.CompleteQuestButtonClicked();

            // the chain goes on with the achievement's next level
            int next = achievements.GetCurrentTarget(AchievementType.OpenBox);
            Assert.True(next > target);
            quests.OnCategoryButtonClick(QuestChainCategoryType.Achievements);
            string nextTitle = string.Format(LocalizationManager.GetText(AchievementDefinition.GetDefinition(AchievementType.OpenBox).LocalizationName), next);
            QuestListItem nextRow = quests.QuestList.GetComponentsInChildren<QuestListItem>().Single(r => Text(r, "questGoalTitle") == nextTitle);
            Assert.False(nextRow.transform.Find("completeQuestButton").gameObject.activeSelf);
        }

        [Fact]
        public void InboxOpensOnItsOffersAndItsLibraryShowsTheChosenTutorial()
        {
            StartPastTutorials();
            InboxUIController inbox = UIController.Instance.InboxUIController;

            InboxTutorialPanel library = inbox.GetComponentsInChildren<InboxTutorialPanel>(true).Single();
            InboxOffersPanel offers = inbox.GetComponentsInChildren<InboxOffersPanel>(true).Single();

            UIController.Instance.MainUIController.InboxButtonClicked();
            Assert.True(inbox.GetComponent<DoozyUI.UIElement>().isVisible);
            Assert.True(offers.gameObject.activeSelf);
            Assert.Equal(3, offers.GetComponentsInChildren<VideoOfferListButton>().Length); // the claim-all offer is off unless the server turns it on
            Assert.False(library.gameObject.activeSelf);

            inbox.ShowTutorialPanel();
            InboxTutorialTabButton[] tabs = library.GetComponentsInChildren<InboxTutorialTabButton>();
            int unlocked = Enum.GetValues(typeof(DetailedTutorialType)).Cast<DetailedTutorialType>().Count(DetailedTutorial.IsTutorialUnlocked);
            Assert.Equal(unlocked, tabs.Length);
            Assert.True(unlocked > 1);
            Transform pages = library.transform.Find("TutorialPanelsParent");
            Assert.Equal(1, pages.childCount); // the first tutorial's page

            tabs[1].GetComponentInChildren<Button>().onClick.Invoke();
            Assert.Equal(2, pages.childCount);
            Assert.False(pages.GetChild(0).gameObject.activeSelf);
            Assert.True(pages.GetChild(1).gameObject.activeSelf);
        }
    }
}
