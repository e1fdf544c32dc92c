/*
 * Covers the warehouse screen, the medical store's production slots, the daily store, research,
 * crafting and the blueprint trade. Each test works through its UI controller and checks stock,
 * coins and diamonds after every step. Tests start with a bare Play.Start, so the first guided
 * tutorial is still running. SpeedUpByAVideo depends on that: it asserts the video button is
 * hidden, then skips the tutorial. ReachLevel grants exactly the experience needed for a level,
 * and Order taps the single production-list entry of an item type. Currency is topped up or
 * drained just before an action so each assert isolates one purchase or refusal.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Hossim.Tests
{
    public class WarehouseTests
    {
        private static Warehouse Storage => Warehouse.PlayerWarehouse;
        private static WarehouseShopUIController Shop => UIController.Instance.WarehouseShopController;

        private static void ReachLevel(int level)
        {
            // PlayerLevels[level - 1] is used as the experience total for the level. For level 12
            // it reads index 11 and grants the difference from the current experience.
            PlayerProfile.CurrentPlayer.ReceiveExp(HossimSettings.PlayerLevels[level - 1] - PlayerProfile.CurrentPlayer.Experience);
            Assert.Equal(level, PlayerProfile.CurrentPlayer.Level);
        }

        /// <summary>The warehouse screen's cards of the filled storage slots, in the order shown.</summary>
        private static WarehouseUIItemStoredItem[] StorageCards() =>
            WarehouseUIController.Instance.ItemsListParent.GetComponentsInChildren<WarehouseUIItemStoredItem>()
                .Where(c => c.StorageSlot != null && !c.StorageSlot.IsEmpty).ToArray();

        /// <summary>
        /// Returns the medical store's production slot items in their list order.
        /// </summary>
        private static WarehouseProductionSlotUIItem[] ProductionSlotItems() =>
            Shop.ProductionSlotsList.GetComponentsInChildren<WarehouseProductionSlotUIItem>();

        /// <summary>Taps the video button of a producing slot: the slot's item is ready that much sooner.
        /// The first guided tutorial hides the button while it plays, so it is skipped first.</summary>
        private static void SpeedUpByAVideo<T>(T button, WarehouseProductionSlot slot, System.Func<T, int> speedUp) where T : RewardVideoActionButton
        {
            // Precondition: the first tutorial must still be active, and while it runs the button
            // has no Button child.
            Play.Seconds(0.1f);
            Assert.True(TutorialManager.Instance.IsGuidedTutorialActive);
            Assert.Empty(button.GetComponentsInChildren<UnityEngine.UI.Button>());
            TutorialManager.Instance.SkipFirstTutorial();
            Play.Seconds(0.1f);
            // The remaining time is read after the skip. The speed-up must be positive, and the
            // time must end between 0 and remaining minus the speed-up plus 1.
            float remaining = slot.GetRemainingTime();
            Assert.True(speedUp(button) > 0);
            button.GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.InRange(slot.GetRemainingTime(), 0, remaining - speedUp(button) + 1);
        }

        /// <summary>Taps an item in the medical store's production list.</summary>
        internal static void Order(WarehouseItemType item)
        {
            // Single fails unless exactly one producible entry of that item type is listed.
            Shop.ProducableItemsParent.GetComponentsInChildren<WarehouseUIItemProducableItem>().Single(i => i.ItemType == item).OnClick();
        }

        [Fact]
        public void TheWarehouseScreenSortsItsItemsAndThrowsOneAway()
        {
            Play.Start();
            // Vitamins arrive in two lots, 2 then 1. The screen shows one slot of 3, sorted after
            // antibiotics.
            Storage.AddItem(WarehouseItemType.Booster_Vitamins, 2);
            Storage.AddItem(WarehouseItemType.Booster_Antibiotics, 3);
            Storage.AddItem(WarehouseItemType.Booster_Vitamins, 1);

            WarehouseUIController.Instance.ToggleVisibility(true);
            Play.Seconds(0.2f);
            var cards = StorageCards();
            Assert.Equal(new[] { WarehouseItemType.Booster_Antibiotics, WarehouseItemType.Booster_Vitamins }, cards.Select(c => c.ItemType));
            Assert.Equal(new[] { 3, 3 }, cards.Select(c => c.StorageSlot.Count));

            // cards[1] is the vitamins. Deleting removes one, leaving 2 and the antibiotics
            // untouched.
            cards[1].OnClick();
            WarehouseUIController.Instance.DeleteItemButtonClicked();
            Assert.Equal(2, Storage.GetItemStocks(WarehouseItemType.Booster_Vitamins));
            Assert.Equal(3, Storage.GetItemStocks(WarehouseItemType.Booster_Antibiotics));
        }

        [Fact]
        public void AFullWarehouseOverflowsUntilASlotIsBoughtWithDiamonds()
        {
            Play.Start();
            // Takes as many distinct defined item types as there are initial slots, leaving out
            // shoes, so one of each fills every slot.
            var items = System.Enum.GetValues(typeof(WarehouseItemType)).Cast<WarehouseItemType>()
                .Where(t => t != WarehouseItemType.Staff_Shoes && WarehouseItemDefinition.GetItemDefinition(t) != null)
                .Take(HossimSettings.InitialWarehouseStorageSlots);
            foreach (var item in items)
            {
                Storage.AddItem(item, 1);
            }
            Assert.False(Storage.CanAddItem(WarehouseItemType.Staff_Shoes));
            // The two shoes are not stored; they are held as overflow, which flags the overflow
            // dialog.
            Storage.AddItem(WarehouseItemType.Staff_Shoes, 2);
            Assert.Equal(0, Storage.GetItemStocks(WarehouseItemType.Staff_Shoes));
            Assert.True(Storage.ShouldShowOverflowDialog());

            var screen = WarehouseUIController.Instance;
            var player = PlayerProfile.CurrentPlayer;
            screen.ToggleVisibility(true);
            int price = Storage.GetStorageSlotUnlockPrice();
            // The first unlock costs BaseStorageSlotPrice.
            Assert.Equal(HossimSettings.BaseStorageSlotPrice, price);

            // no diamonds: no new slot
            long diamonds = player.PremiumMoney;
            // With no diamonds the unlock click adds no slot.
            player.Pay(diamonds, Currency.Premium);
            screen.UnlockStorageSlotButtonClicked();
            Assert.Equal(HossimSettings.InitialWarehouseStorageSlots, Storage.StorageSlots.Count);

            player.ReceivePremiumMoney(diamonds);
            // With the diamonds restored, the new slot costs exactly the price. The overflowing
            // shoes move in, the dialog is no longer needed and the next slot costs more.
            screen.UnlockStorageSlotButtonClicked();
            Assert.Equal(HossimSettings.InitialWarehouseStorageSlots + 1, Storage.StorageSlots.Count);
            Assert.Equal(diamonds - price, player.PremiumMoney);
            Assert.Equal(2, Storage.GetItemStocks(WarehouseItemType.Staff_Shoes));
            Assert.False(Storage.ShouldShowOverflowDialog());
            Assert.True(Storage.GetStorageSlotUnlockPrice() > price);
        }

        [Fact]
        public void OrderingAMedicineAndClaimingItWhenReadyOrAtOnceForDiamonds()
        {
            Play.Start();
            var player = PlayerProfile.CurrentPlayer;
            long money = player.Money;
            UIController.Instance.MainUIController.MedicalStoreButtonClicked();
            Play.Seconds(0.2f);
            Assert.True(Shop.GetComponentsInChildren<DoozyUI.UIElement>().Single(e => e.elementName == "medical_store_contents").isVisible);

            Order(WarehouseItemType.Booster_HerbalTea);
            // Herbal tea costs 20 coins here and goes into slot 0.
            Assert.Equal(money - 20, player.Money);
            var slot = ProductionSlotItems()[0];
            Assert.Equal(WarehouseItemType.Booster_HerbalTea, slot.ItemInProduction);
            // Claiming before production ends stores nothing.
            slot.OnClaimButtonClick();
            Assert.Equal(0, Storage.GetItemStocks(WarehouseItemType.Booster_HerbalTea));

            // After 61 more seconds the claim stores one tea and frees the slot, which shows NONE.
            Play.Seconds(61, 0.5f);
            slot.OnClaimButtonClick();
            Assert.Equal(1, Storage.GetItemStocks(WarehouseItemType.Booster_HerbalTea));
            Assert.Equal(WarehouseItemType.NONE, slot.ItemInProduction);

            // instant: the remaining time is paid in diamonds and the item is stored at once
            Order(WarehouseItemType.Booster_HerbalTea);
            // The instant price is read from the same slot and must be positive. Paying it stores
            // the item at once, bringing the stock to 2.
            long diamonds = player.PremiumMoney;
            int price = Storage.Production.ProductionSlots[0].GetInstantPrice();
            Assert.True(price > 0);
            ProductionSlotItems()[0].OnInstantButtonClick();
            Assert.Equal(diamonds - price, player.PremiumMoney);
            Assert.Equal(2, Storage.GetItemStocks(WarehouseItemType.Booster_HerbalTea));

            // a rewarded video shortens the next one and uses up one of the day's videos; an idle slot shows no video button
            Order(WarehouseItemType.Booster_HerbalTea);
            // The day's MedicalProductionTime video count is read before the speed-up and must
            // fall by one.
            int videos = MobusiImplementation.Instance.GetAvailableRv(RewardVideoType.MedicalProductionTime);
            SpeedUpByAVideo(slot.GetComponentInChildren<ProductionSlotVideoActionButton>(), Storage.Production.ProductionSlots[0], b => b.GetSpeedUpSeconds());
            Assert.Equal(videos - 1, MobusiImplementation.Instance.GetAvailableRv(RewardVideoType.MedicalProductionTime));
            // Slot 1 is idle, so its video button, searched including inactive objects, is not
            // active in the hierarchy.
            Assert.False(ProductionSlotItems()[1].GetComponentInChildren<ProductionSlotVideoActionButton>(true).gameObject.activeInHierarchy);
            Play.Seconds(0.1f);
            // The speed-up covered the rest of production, so the claim after 0.1 seconds brings
            // the stock to 3.
            slot.OnClaimButtonClick();
            Assert.Equal(3, Storage.GetItemStocks(WarehouseItemType.Booster_HerbalTea));
        }

        [Fact]
        public void OrdersNeedTheLevelMoneyAndAFreeSlotAndMoreSlotsCostDiamonds()
        {
            Play.Start();
            var player = PlayerProfile.CurrentPlayer;
            UIController.Instance.MainUIController.MedicalStoreButtonClicked();
            var production = Storage.Production;
            Assert.Equal(HossimSettings.InitialWarehouseProductionSlots, production.ProductionSlots.Count);

            // Bandages come at a higher level
            long money = player.Money;
            // Bandages need a higher level, so the order is refused, every slot stays free and no
            // coins are spent.
            Order(WarehouseItemType.Booster_Bandages);
            Assert.True(production.ProductionSlots.All(s => s.IsAvailable));
            Assert.Equal(money, player.Money);

            // every slot busy: no more orders
            for (int i = 0; i <= HossimSettings.InitialWarehouseProductionSlots; i++)
            {
                // The loop runs InitialWarehouseProductionSlots + 1 times, so the last order finds
                // no free slot.
                Order(WarehouseItemType.Booster_HerbalTea);
            }
            // Worked numbers: with 3 slots, four orders are tried, three are made and 60 coins are
            // spent.
            Assert.Equal(money - 20 * HossimSettings.InitialWarehouseProductionSlots, player.Money);

            // another slot for diamonds
            player.ReceivePremiumMoney(1000);
            long diamonds = player.PremiumMoney;
            // The first extra slot costs WarehouseProductionSlotUnlockCosts[0], and one more order
            // then fills it.
            Shop.OnUnlockSlotButtonClick();
            Assert.Equal(HossimSettings.InitialWarehouseProductionSlots + 1, production.ProductionSlots.Count);
            Assert.Equal(diamonds - HossimSettings.WarehouseProductionSlotUnlockCosts[0], player.PremiumMoney);
            Order(WarehouseItemType.Booster_HerbalTea);
            Assert.Equal(money - 20 * (HossimSettings.InitialWarehouseProductionSlots + 1), player.Money);

            // no money: no order
            Shop.OnUnlockSlotButtonClick();
            // A second slot was unlocked before the coins are drained, so the refused order leaves
            // exactly one slot free.
            player.Pay(player.Money, Currency.Regular);
            Order(WarehouseItemType.Booster_HerbalTea);
            Assert.Single(production.ProductionSlots, s => s.IsAvailable);
        }

        [Fact]
        public void BuyingFromTheDailyStore()
        {
            Play.Start();
            var player = PlayerProfile.CurrentPlayer;
            UIController.Instance.MainUIController.MedicalStoreButtonClicked();
            Shop.ShowDaily();
            var store = WarehouseDailyStore.Instance;
            var cards = Shop.DailyStorePanel.ItemCards;
            // The daily store shows six cards, and the first item for sale is a blueprint.
            Assert.Equal(6, cards.Count);
            Assert.Equal(WarehouseItemType.Misc_Blueprint, store.ItemsForSale[0]);

            // four blueprints for diamonds
            int price = store.GetItemPrice(0);
            // The player gets exactly the first card's price, so this purchase spends every
            // diamond the test added.
            player.ReceivePremiumMoney(price);
            long diamonds = player.PremiumMoney;
            // The blueprint card adds four blueprints and then shows as sold out.
            cards[0].PurchaseButtonClicked();
            Assert.Equal(4, Storage.GetItemStocks(WarehouseItemType.Misc_Blueprint));
            Assert.Equal(diamonds - price, player.PremiumMoney);
            Assert.True(cards[0].SoldOutPanel.activeSelf);

            // sold out, and a card the player can't afford stays unsold
            cards[0].PurchaseButtonClicked();
            // Clicking the sold-out card again adds nothing.
            Assert.Equal(4, Storage.GetItemStocks(WarehouseItemType.Misc_Blueprint));
            player.Pay(player.PremiumMoney, Currency.Premium);
            // With no diamonds the last card is not bought, and index 5 is not recorded as
            // purchased.
            cards[5].PurchaseButtonClicked();
            Assert.Equal(0, Storage.GetItemStocks(store.ItemsForSale[5]));
            Assert.DoesNotContain(5, store.PurchasedItems);
        }

        [Fact]
        public void ResearchingRushingAndUpgradingAMedicine()
        {
            Play.Start();
            var player = PlayerProfile.CurrentPlayer;
            var research = ResearchCraftManager.Instance;
            var tree = UIController.Instance.ResearchUIController.ResearchTreePanel;
            var info = tree.GetComponentInChildren<ResearchItemInfoPanel>(true);
            const ResearchCraftType tea = ResearchCraftType.Research_BoosterTea;

            // too low a level: the research building shows the locked notice with its mask, not the tree, and nothing starts
            ResearchUIController screen = UIController.Instance.ResearchUIController;
            // At too low a level, pressing the world research button shows the locked notice and
            // its mask instead of the tree.
            screen.WorldResearchButton.GetComponent<UnityEngine.UI.Button>().Press();
            Assert.True(screen.LockedPanel.CraftingLockedPanel.gameObject.activeInHierarchy && screen.LockedPanel.BlackMask.gameObject.activeInHierarchy);
            Assert.False(tree.gameObject.activeInHierarchy);
            // Choosing tea and beginning research anyway starts nothing.
            tree.ResearchTreeItemClicked(tea);
            info.BeginResearchClicked();
            Assert.False(research.IsResearchUnderway());

            // Level 12 unlocks research.
            ReachLevel(12);
            long money = player.Money;
            UIController.Instance.ResearchUIController.ToggleVisibility(true); // unlocked: the research screen opens
            ResearchTreeListItem[] rows = tree.GetComponentsInChildren<ResearchTreeListItem>();
            Assert.Equal(CraftingDefinition.ResearchCraftDefinitions.Count, rows.Length); // a row per research type
            // Row names are parsed as ResearchCraftType. A row's ResultImage has no material
            // exactly when its recipe is researchable.
            Assert.All(rows, r => Assert.Equal(research.IsRecipeResearchable(System.Enum.Parse<ResearchCraftType>(r.name)), r.transform.Find("ResultImage").GetComponent<UnityEngine.UI.Image>().material == null)); // a locked row is grey
            rows.Single(r => r.name == tea.ToString()).GetComponent<UnityEngine.UI.Button>().Press();
            info.transform.Find("ResearchButton").GetComponent<UnityEngine.UI.Button>().Press();
            Assert.True(research.IsResearchUnderway());
            // The level-0 price is charged. Waiting the level-0 upgrade time plus 1 ends the
            // research, discovers the recipe and stores one Craft_BoosterTea.
            Assert.Equal(money - CraftingDefinition.GetResearchUnlockPrice(tea, 0), player.Money);
            Play.Seconds(CraftingDefinition.GetRecipeUpgradeTime(tea, 0) + 1, 0.5f);
            Assert.False(research.IsResearchUnderway());
            Assert.True(research.IsRecipeDiscovered(tea));
            Assert.Equal(1, Storage.GetItemStocks(WarehouseItemType.Craft_BoosterTea));

            // the upgrade takes herbal tea and coins; rushing it costs diamonds
            Assert.Equal(CraftingDefinition.GetResearchUnlockIngredients(tea, 1).Keys, info.GetComponentsInChildren<WarehouseUIItemWithCount>().Select(c => c.ItemType)); // the ingredient cards
            // Four herbal teas and 100 diamonds are provided. The upgrade consumes all four teas
            // plus the level-1 price in coins.
            Storage.AddItem(WarehouseItemType.Booster_HerbalTea, 4);
            player.ReceivePremiumMoney(100);
            money = player.Money;
            info.BeginUpgradeClicked();
            Assert.True(research.IsResearchUnderway());
            Assert.Equal(money - CraftingDefinition.GetResearchUnlockPrice(tea, 1), player.Money);
            Assert.Equal(0, Storage.GetItemStocks(WarehouseItemType.Booster_HerbalTea));
            long diamonds = player.PremiumMoney;
            // Rushing costs the research slot's instant price, ends the upgrade and sets the
            // booster to level 1.
            int rush = research.ResearchSlot.GetInstantPrice();
            Assert.True(rush > 0);
            info.InstantButtonClicked();
            Assert.False(research.IsResearchUnderway());
            Assert.Equal(diamonds - rush, player.PremiumMoney);
            Assert.Equal(1, research.GetBoosterLevel(tea));
        }

        [Fact]
        public void CraftingADiscoveredRecipeInThePharmaFactory()
        {
            Play.Start();
            ReachLevel(12);
            // Research is completed at once, which leaves one Craft_BoosterTea in storage.
            Play.ResearchAtOnce(ResearchCraftType.Research_BoosterTea);
            Assert.Equal(1, Storage.GetItemStocks(WarehouseItemType.Craft_BoosterTea));

            UIController.Instance.MainUIController.MedicalStoreButtonClicked();
            Shop.ShowPharmaFactory();
            var crafting = Shop.CraftingUIController;
            // The pharma factory works on the manager's InstantProduction.
            Assert.Same(ResearchCraftManager.Instance.InstantProduction, crafting.ActiveProduction);
            var recipe = crafting.RecipesListParent.GetComponentsInChildren<CraftingRecipeSmallUIItem>()
                .Single(r => r.CraftingRecipe.Result == WarehouseItemType.Craft_BoosterTea);
            recipe.GetComponent<UnityEngine.UI.Button>().Press();
            Assert.Same(recipe.CraftingRecipe, crafting.RecipeUI.CurrentRecipe);
            // The ingredient cards must match the recipe's ingredients in order.
            Assert.Equal(recipe.CraftingRecipe.Ingredients, crafting.RecipeUI.IngredientsListParent.GetComponentsInChildren<WarehouseUIItemRecipeIngredient>().Select(c => c.ItemType));

            // no ingredients: nothing is made
            crafting.CraftButtonClicked();
            // With no ingredients stored, crafting starts nothing and every slot stays free.
            Assert.True(crafting.ActiveProduction.ProductionSlots.All(s => s.IsAvailable));

            // Two each of herbal tea and vitamins are added, and the craft uses them all.
            Storage.AddItem(WarehouseItemType.Booster_HerbalTea, 2);
            Storage.AddItem(WarehouseItemType.Booster_Vitamins, 2);
            crafting.CraftButtonClicked();
            Assert.Equal(WarehouseItemType.Craft_BoosterTea, crafting.ActiveProduction.ProductionSlots[0].ItemType);
            Assert.Equal(0, Storage.GetItemStocks(WarehouseItemType.Booster_HerbalTea) + Storage.GetItemStocks(WarehouseItemType.Booster_Vitamins));
            var slot = crafting.GetComponentsInChildren<CraftingProductionSlotUIItem>(true)[0];
            // The first tutorial is still running at this point, as SpeedUpByAVideo requires.
            SpeedUpByAVideo(slot.GetComponentInChildren<CraftingSlotVideoActionButton>(), crafting.ActiveProduction.ProductionSlots[0], b => b.GetSpeedUpSeconds());
            // The instant claim adds a second Craft_BoosterTea next to the researched one.
            slot.OnInstantButtonClick();
            Assert.Equal(2, Storage.GetItemStocks(WarehouseItemType.Craft_BoosterTea));
        }

        [Fact]
        public void TradingMedicinesForABlueprintOnceADay()
        {
            Play.Start();
            Play.Seconds(0.5f);
            var store = BlueprintStore.Instance;
            // The store must ask for at least one medicine.
            Assert.NotEmpty(store.ItemPrice);
            var inbox = UIController.Instance.InboxUIController;
            UIController.Instance.MainUIController.InboxButtonClicked(); // the inbox opens on its offers
            // The panel is searched including inactive children. Only its active required-item
            // entries are compared with ItemPrice's keys, in order.
            var offer = inbox.GetComponentInChildren<BlueprintStoreUIPanel>(true);
            // the offer lists the medicines it asks for
            Assert.Equal(store.ItemPrice.Keys, offer.RequiredItems.Where(i => i.gameObject.activeSelf).Select(i => i.ItemType));

            // without the medicines: no blueprint
            offer.OnPurchaseButtonClick();
            Assert.Equal(0, Storage.GetItemStocks(WarehouseItemType.Misc_Blueprint));

            // Two full sets are added. The trade takes one set and leaves exactly one behind.
            Storage.AddItems(store.ItemPrice);
            Storage.AddItems(store.ItemPrice);
            offer.OnPurchaseButtonClick();
            Assert.Equal(1, Storage.GetItemStocks(WarehouseItemType.Misc_Blueprint));
            Assert.All(store.ItemPrice, p => Assert.Equal(p.Value, Storage.GetItemStocks(p.Key)));

            // A second trade the same day is refused even though a full set remains.
            offer.OnPurchaseButtonClick();
            Assert.Equal(1, Storage.GetItemStocks(WarehouseItemType.Misc_Blueprint));
        }
    }
}
