/*
 * Drives the shop and ad flows through their UI controllers, then checks diamonds, coins, gift
 * boxes, warehouse stock and the game log. Most tests begin with StartPlaying, which starts a
 * game, skips the first tutorial and returns the current profile. Card only searches the premium
 * list, so each test opens the shop and runs half a second before looking a card up. Store
 * purchases come back unpaid, so diamond and subscription grants are exercised by calling
 * PremiumShopManager.PlayerPurchasedPremiumPackage directly.
 * RewardVideoDefinition.ClaimAllRVEnabled is static and is turned off again in a finally block.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Hossim.Tests
{
    /// <summary>Purchases and ads: the shop, the store (answering unpaid), rewarded videos and interstitials.</summary>
    public class ShopTests
    {
        /// <summary>
        /// Starts a session, skips the first tutorial and runs one more second before returning the
        /// profile the test then acts on. Tests that need the tutorial still running cannot use it.
        /// </summary>
        static PlayerProfile StartPlaying()
        {
            Play.Start();
            TutorialManager.Instance.SkipFirstTutorial();
            Play.Seconds(1);
            return PlayerProfile.CurrentPlayer;
        }

        /// <summary>
        /// Searches only under the premium list controller, so the shop must already show cards of
        /// type T. First throws InvalidOperationException when no card matches, and that fails the
        /// test.
        /// </summary>
        static T Card<T>(Func<T, bool> which) where T : ShopCard
        {
            return UIController.Instance.ShopUIController.premiumListController.GetComponentsInChildren<T>().First(which);
        }

        /// <summary>
        /// Presses the first Button on or under the component. A component with no Button yields
        /// null, and the call then throws a NullReferenceException.
        /// </summary>
        static void Click(Component ui)
        {
            ui.GetComponentInChildren<Button>().onClick.Invoke();
        }

        /// <summary>Taps the open inbox's offer tab of the video type.</summary>
        static void TapOfferTab(RewardVideoType type)
        {
            // Tabs are matched by GameObject name, the enum value followed by "OfferTab". Single
            // fails unless the open inbox has exactly one such tab.
            UIController.Instance.InboxUIController.GetComponentsInChildren<VideoOfferListButton>().Single(t => t.name == type + "OfferTab").GetComponent<Button>().Press();
        }

        [Fact]
        public void BuysCoinsAndGiftBoxesWithDiamondsFromTheShop()
        {
            PlayerProfile player = StartPlaying();
            // Tops the diamonds up to exactly 100, whatever the profile started with, so the
            // prices below read as fixed numbers.
            player.ReceivePremiumMoney(100 - player.PremiumMoney);
            UIController.Instance.ShopUIController.BuyCoinsButtonClicked();
            Play.Seconds(0.5f);
            long money = player.Money;
            // the shop's window shows, on the premium tab's card list
            DoozyUI.UIElement[] window = { UIController.Instance.ShopUIController.GetComponentsInChildren<DoozyUI.UIElement>(true).Single(e => e.elementName == "shop_bg"),
                UIController.Instance.ShopUIController.premiumListController.GetComponentsInChildren<DoozyUI.UIElement>(true).Single(e => e.elementName == "shop_cards_premium") };
            // Both the background and the premium card list must be visible. The same array is
            // checked again at the end, after the shop is hidden.
            Assert.All(window, e => Assert.True(e.isVisible));

            // Clicking a card only opens a confirmation; nothing is paid until
            // ConfirmButtonClicked runs.
            Click(Card<ShopCardMoneyPackage>(c => c.PackageType == CoinPackageType.CoinSmall));
            GenericOptionDialog.Instance.ConfirmButtonClicked();
            // Worked numbers: the small coin package takes 100 down to 90 diamonds and adds
            // exactly 2000 coins.
            Assert.Equal(90, player.PremiumMoney);
            Assert.Equal(money + 2000, player.Money);

            int boxes = GiftManager.Instance.GetGiftBoxCount(GiftBoxType.Epic);
            Click(Card<ShopCardGiftBox>(c => c.GiftBoxType == GiftBoxType.Epic));
            GenericOptionDialog.Instance.ConfirmButtonClicked();
            // The Epic box then costs 50 more, taking 90 to 40 diamonds, and adds one box of that
            // type.
            Assert.Equal(40, player.PremiumMoney);
            Assert.Equal(boxes + 1, GiftManager.Instance.GetGiftBoxCount(GiftBoxType.Epic));
            UIController.Instance.ShopUIController.ToggleVisibility(false); // closed by its close button
            Assert.All(window, e => Assert.False(e.isVisible));
        }

        [Fact]
        public void WithTooFewDiamondsTheShopSaysSoAndSellsNothing()
        {
            PlayerProfile player = StartPlaying();
            // Pays away all but 15 diamonds, a balance the asserts below show buys neither the
            // Super box nor the medium coin package.
            player.Pay(player.PremiumMoney - 15, Currency.Premium);
            UIController.Instance.ShopUIController.BuyCoinsButtonClicked();
            Play.Seconds(0.5f);
            long money = player.Money;
            int boxes = GiftManager.Instance.GetGiftBoxCount(GiftBoxType.Super);

            Click(Card<ShopCardGiftBox>(c => c.GiftBoxType == GiftBoxType.Super));
            // The localized NO_MONEY_INFO_TEXT appears in the general info message straight after
            // the click, with no confirmation dialog in between.
            Assert.Equal(LocalizationManager.GetText("NO_MONEY_INFO_TEXT"), UIController.Instance.GeneralInfoMessage.GetComponentInChildren<TMPro.TextMeshProUGUI>().text);
            // No dialog is confirmed here; the three asserts check that neither click spent
            // diamonds or coins or added boxes.
            Click(Card<ShopCardMoneyPackage>(c => c.PackageType == CoinPackageType.CoinMedium));

            Assert.Equal(15, player.PremiumMoney);
            Assert.Equal(money, player.Money);
            Assert.Equal(boxes, GiftManager.Instance.GetGiftBoxCount(GiftBoxType.Super));
        }

        [Fact]
        public void BuyingDiamondsIsAnsweredUnpaidAndGrantsNone()
        {
            PlayerProfile player = StartPlaying();
            long diamonds = player.PremiumMoney;
            UIController.Instance.ShopUIController.BuyDiamondsButtonClicked();
            Play.Seconds(0.5f);
            // the premium list offers every diamond package, the diamond video and the subscription
            PremiumShopListController list = UIController.Instance.ShopUIController.premiumListController;
            // Assert.Equal compares the two sequences in order, so there must be one diamond card
            // per DiamondPackageType, listed in enum order.
            Assert.Equal(EnumUtil.GetValues<DiamondPackageType>(), list.GetComponentsInChildren<ShopCardDiamondPackage>().Select(c => c.PackageType));
            Assert.Single(list.GetComponentsInChildren<ShopCardDiamondRewardVideo>());
            Assert.Single(list.GetComponentsInChildren<ShopCardPremiumSub>());
            Assert.Equal(list.GetDataCount(), list.GetComponentsInChildren<EnhancedUI.EnhancedScroller.EnhancedScrollerCellView>().Length); // no blank cell
            ShopCardDiamondPackage card = Card<ShopCardDiamondPackage>(c => c.PackageType == DiamondPackageType.DiamondSmall);

            // Play.Log returns the log text written while the action runs. The two-second run
            // gives the store's answer time to arrive inside the capture.
            string log = Play.Log(() => { Click(card); Play.Seconds(2); });

            // An unpaid answer leaves diamonds unchanged and does not mark the player as sent
            // outside for a dialog.
            Assert.Contains("answered unpaid", log);
            Assert.Equal(diamonds, player.PremiumMoney);
            Assert.False(GameStateManager.PlayerSentOutsideForDialog);

            // a paid and validated purchase, handed on as the validator does (test code only)
            PremiumShopManager.PlayerPurchasedPremiumPackage(new IapProduct { id = PremiumPackageDefinitions.GetDiamondPackage(DiamondPackageType.DiamondSmall).IapID });
            // Worked numbers: the small package's IAP id grants 100 diamonds. An id that no
            // package has grants nothing, so the balance stays at +100.
            Assert.Equal(diamonds + 100, player.PremiumMoney);
            PremiumShopManager.PlayerPurchasedPremiumPackage(new IapProduct { id = "no.such.product" });
            Assert.Equal(diamonds + 100, player.PremiumMoney);
        }

        [Fact]
        public void PremiumSubscriptionUnpaidStaysOffAndAPaidOneGivesDailyDiamonds()
        {
            PlayerProfile player = StartPlaying();
            long diamonds = player.PremiumMoney;
            // The dialog is fetched before the shop opens, and its UIElement is checked for
            // visibility once the subscription card is clicked.
            PremiumSubPurchaseDialog dialog = UIController.Instance.ShopUIController.SubscriptionPurchaseDialog;
            UIController.Instance.ShopUIController.BuyDiamondsButtonClicked();
            Play.Seconds(0.5f);

            Click(Card<ShopCardPremiumSub>(c => true));
            Assert.True(dialog.GetComponent<DoozyUI.UIElement>().isVisible);
            // Confirming leads to the unpaid answer. After a second the subscription is still
            // inactive and no diamonds have been granted.
            dialog.OnConfirmPurchaseButtonClicked();
            Play.Seconds(1);
            Assert.False(PremiumSubManager.IsPremiumSubActive());
            Assert.Equal(diamonds, player.PremiumMoney);

            // a paid and validated subscription, handed on as the validator does (test code only)
            PremiumShopManager.PlayerPurchasedPremiumPackage(new IapProduct { id = PremiumPackageDefinitions.GetPremiumSubPackage(SubscriptionPackageType.WeeklyDiamonds).IapID });
            // The weekly diamonds subscription turns active on this call and credits 80 diamonds
            // at once.
            Assert.True(PremiumSubManager.IsPremiumSubActive());
            Assert.Equal(diamonds + 80, player.PremiumMoney);
        }

        [Fact]
        public void RewardedVideosGiveDiamondsUpToTheirCap()
        {
            PlayerProfile player = StartPlaying();
            long diamonds = player.PremiumMoney;
            UIController.Instance.MainUIController.InboxButtonClicked();
            Play.Seconds(0.5f);
            // The button is looked up once, after the first tap, and the same object is clicked
            // for every later video.
            TapOfferTab(RewardVideoType.DiamondReward);
            DiamondRewardVideoActionButton button = UIController.Instance.InboxUIController.GetComponentInChildren<DiamondRewardVideoActionButton>();

            // This is the first of four videos. Its claim must have started RewardClaimParticle
            // effects by the time the click returns.
            Click(button);
            Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<RewardClaimParticle>()); // the claim's diamonds fly
            // i runs from 1 to 3, so with the click before the loop four videos are watched in
            // all.
            for (int i = 1; i < 4; i++)
            {
                Play.Seconds(0.1f);
                TapOfferTab(RewardVideoType.DiamondReward); // a watched video brings the inbox back to its first offer
                Click(button);
            }
            Play.Seconds(0.1f);

            // Worked numbers: four videos pay four times RVDiamondRewardVideo. Afterwards the tab
            // no longer opens, so the button has no Button child.
            Assert.Equal(diamonds + 4 * RewardVideoDefinition.RVDiamondRewardVideo, player.PremiumMoney);
            TapOfferTab(RewardVideoType.DiamondReward);
            Assert.Null(button.GetComponentInChildren<Button>()); // none left: the tab does not open

            // one comes back every five hours
            Play.Hours(RewardVideoDefinition.RVIncrementInterval + 60);
            // Passing RVIncrementInterval plus 60 brings a video back, and watching it makes the
            // total five rewards.
            TapOfferTab(RewardVideoType.DiamondReward);
            Click(button);
            Play.Seconds(0.1f);
            Assert.Equal(diamonds + 5 * RewardVideoDefinition.RVDiamondRewardVideo, player.PremiumMoney);
        }

        [Fact]
        public void RewardedVideosGiveBlueprintsAndTheMedicineOffer()
        {
            StartPlaying();
            Warehouse warehouse = Warehouse.PlayerWarehouse;
            // Blueprint stock is read before any video so the daily store's video item can be
            // shown to add exactly one.
            int blueprints = warehouse.GetItemStocks(WarehouseItemType.Misc_Blueprint);

            UIController.Instance.MainUIController.InboxButtonClicked();
            Play.Seconds(0.5f);
            TapOfferTab(RewardVideoType.MedicineOffer);
            MedicineOfferVideoPanel panel = UIController.Instance.InboxUIController.GetComponentInChildren<MedicineOfferVideoPanel>();
            // The panel is expected to show GetOffer(0) on its first opening. That item's stock
            // must rise by one after the video, and the watch button then hides.
            WarehouseItemType medicine = RewardVideoMedicineOffer.GetOffer(0).ItemType; // offered on the first open
            int stock = warehouse.GetItemStocks(medicine);
            panel.WatchVideoButton.GetComponent<Button>().Press();
            Assert.Equal(stock + 1, warehouse.GetItemStocks(medicine));
            Assert.False(panel.WatchVideoButton.activeSelf);

            // The daily store's blueprint video item is clicked without the medical store being
            // opened in this test.
            Click(UIController.Instance.WarehouseShopController.DailyStorePanel.BlueprintRVStoreItem);
            Assert.Equal(blueprints + 1, warehouse.GetItemStocks(WarehouseItemType.Misc_Blueprint));
        }

        [Fact]
        public void ARewardedVideoSpeedsUpARoomUnderConstruction()
        {
            PlayerProfile player = StartPlaying();
            player.ReceiveMoney(10000);
            // Picks the first RoomType other than None that RoomManager allows the player to buy.
            // First fails the test if there is none.
            RoomType roomType = EnumUtil.GetValues<RoomType>().First(r => r != RoomType.None && RoomManager.CanPurchaseRoom(r));
            Assert.True(GameController.Instance.BuyNewRoom(roomType));
            // Confirming the movement bar places the room as a construction site. Last() then
            // picks it from ConstructionSites.
            UIController.Instance.MovementBar.ConfirmClicked();
            Room site = RoomManager.ConstructionSites.Last();
            GameController.Instance.DetailsTapped(site);
            // UpdateUIState follows DetailsTapped so the room panel shows the site before its
            // video button is fetched.
            UIController.Instance.UpdateUIState();
            Play.Seconds(0.5f);
            Assert.Same(site, GameController.Instance.CurrentRoom);
            float remaining = site.ConstructionTimer.TimeRemaining;
            RoomConstructionVideoActionButton button = UIController.Instance.RoomUIController.GetComponentInChildren<RoomConstructionVideoActionButton>();

            Click(button);

            // Worked numbers: with 100 remaining and a 30 speed-up, the time must end between 0
            // and 71. The +1 is a tolerance, and 0 allows the video to finish the build.
            Assert.InRange(site.ConstructionTimer.TimeRemaining, 0, remaining - button.GetSpeedUpSeconds() + 1);
        }

        [Fact]
        public void ARewardedVideoClaimsTheMoneyOfAllRooms()
        {
            PlayerProfile player = StartPlaying();
            // Keeps playing until some placed room holds money, and fails with the message if that
            // never happens.
            Assert.True(Play.Until(() => RoomManager.PlacedRooms.Any(r => r.StoredMoney > 0), 900, 0.5f), "no room earned money");
            RewardVideoDefinition.ClaimAllRVEnabled = true; // as the server's video settings turn the offer on
            // The flag is static, so finally turns it off even when an assert fails, and later
            // tests start with the offer off.
            try
            {
                UIController.Instance.MainUIController.InboxButtonClicked();
                Play.Seconds(0.5f);
                TapOfferTab(RewardVideoType.ClaimAll);
                ClaimAllVideoPanel panel = UIController.Instance.InboxUIController.GetComponentInChildren<ClaimAllVideoPanel>();
                // Refresh lets the panel reflect the flag set above before the video is watched.
                panel.Refresh();
                long money = player.Money;
                // The stored total is read just before the video. Coins must rise by exactly that
                // amount, and every room must end at zero.
                int stored = RoomManager.PlacedRooms.Sum(r => r.StoredMoney);

                panel.WatchVideoButtonClicked();

                Assert.Equal(money + stored, player.Money);
                Assert.All(RoomManager.PlacedRooms, r => Assert.Equal(0, r.StoredMoney));
                Assert.False(panel.WatchVideoButton.activeSelf);
            }
            finally { RewardVideoDefinition.ClaimAllRVEnabled = false; }
        }

        [Fact]
        public void ACheaterSeesAnInterstitialEveryTwoMinutes()
        {
            PlayerProfile player = StartPlaying();
            // The same Play.Seconds(130) run is logged before and after IsCheater is set, so only
            // the flag differs between the two checks.
            Assert.DoesNotContain("Interstitial requested", Play.Log(() => Play.Seconds(130)));
            player.IsCheater = true;
            Assert.Contains("Interstitial requested", Play.Log(() => Play.Seconds(130)));
        }

        [Fact]
        public void ThePrivacyDialogRecordsConsentAndARefusalQuitsTheGame()
        {
            // a first start asks; once accepted, the next start does not
            string folder = Play.Start();
            ProtocolController dialog = ProtocolController.Instance;
            Assert.True(dialog.Dialog.activeSelf);
            // Accepting hides the dialog and stores 1 under the "YinSi" PlayerPrefs key, and no
            // quit is requested afterwards.
            dialog.AcceptButton.onClick.Invoke();
            Assert.False(dialog.Dialog.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("YinSi"));
            Play.Seconds(1.5f);
            Assert.False(EngineHost.QuitRequested);
            EngineHost.Quit(); // the player closes the game
            // Restarting on the folder the first start returned keeps the stored consent, so the
            // dialog stays hidden.
            Play.Start(folder);
            Assert.False(ProtocolController.Instance.Dialog.activeSelf);

            // A bare Play.Start begins without that consent, so the dialog shows again.
            Play.Start();
            dialog = ProtocolController.Instance;
            Assert.True(dialog.Dialog.activeSelf);
            dialog.RefuseButton.onClick.Invoke();
            Assert.False(dialog.Dialog.activeSelf);
            Play.Seconds(1.5f);
            // Refusing hides the dialog, and 1.5 seconds later the host has been asked to quit.
            Assert.True(EngineHost.QuitRequested);
        }

        [Fact]
        public void OpeningTheWarehouseShowsAnInterstitial()
        {
            StartPlaying();
            // The log captured while the warehouse button's handler runs must contain the
            // interstitial request.
            Assert.Contains("Interstitial requested", Play.Log(() => UIController.Instance.WarehouseButtonClicked()));
        }
    }
}
