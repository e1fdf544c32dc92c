/*
 * Drives the hospital game through its own controllers, shop cards, movement bar and simulated
 * touches, then checks money, experience, game state and placement after each step. Each test
 * starts with Play.Start and then works on shared singletons: the current player profile, the game
 * controller, the UI controller and the room, prop and warehouse managers. The static helpers
 * build on each other. PlaceNewRoom raises the level through AllowAnother and ReachLevel before
 * buying, and BuildOpenRoom funds and finishes what PlaceNewRoom places. DragToAnotherPlace
 * repeats Drag until the moved item lands on an accepted cell. Amounts are recorded before an
 * action and compared with exact differences afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Hossim.Tests
{
    /// <summary>
    /// The class holds no instance state, and every helper is static and reads the game through
    /// singletons. A test therefore sees only what Play.Start and its own earlier steps have left.
    /// </summary>
    public class HospitalTests
    {
        /// <summary>
        /// The current profile is read again on every access, so after Play.Start(folder) reloads a
        /// save, the property follows whatever profile is current then.
        /// </summary>
        static PlayerProfile Player { get { return PlayerProfile.CurrentPlayer; } }

        /// <summary>
        /// Tops experience up to the amount GetExpRequiredForNextLevel returns for the level below
        /// the target, and grants nothing when the player already has that much. For example, to
        /// reach level 5 with 120 experience against a requirement of 500 for level 4, it grants
        /// 380. The check uses &gt;= so a player already above the target also passes.
        /// </summary>
        static void ReachLevel(int level)
        {
            long exp = PlayerProfile.GetExpRequiredForNextLevel(level - 1) - Player.Experience;
            if (exp > 0) Player.ReceiveExp(exp);
            Assert.True(Player.Level >= level);
        }

        /// <summary>Raises the player's level until one more room of the type is allowed.</summary>
        static void AllowAnother(RoomType type)
        {
            // Both placed rooms and construction sites of the type are counted against the
            // allowance.
            int level = Player.Level;
            int rooms = RoomManager.GetPlacedRoomsCount(type) + RoomManager.GetConstructionSitesCount(type);
            while (RoomDefinition.GetAllowedRoomsForType(type, level) <= rooms) level++;
            // The loop stops at the first level whose allowance exceeds the count. With 2 rooms,
            // and allowances of 2 at level 3 and 3 at level 4, a player at level 3 is raised to 4.
            // If the current level already allows more, ReachLevel grants nothing.
            ReachLevel(level);
        }

        /// <summary>Taps the room's card in the shop, as the player buys a room.</summary>
        static void TapRoomCard(RoomType type)
        {
            ShopUIController shop = UIController.Instance.ShopUIController;
            // The shop is opened through the main store button, the way a player opens it.
            UIController.Instance.MainUIController.MainStoreButton.GetComponent<Button>().Press();
            ShopCardRoom card = null;
            // The room's card may be in any of three room store modes, so the modes are tried in
            // turn until a card of the type turns up. The short wait after each change comes
            // before the search.
            for (int mode = 0; card == null && mode < 3; mode++)
            {
                shop.ChangeRoomStoreMode(mode);
                Play.Seconds(0.1f);
                card = Object.FindObjectsOfType<ShopCardRoom>().FirstOrDefault(c => c.RoomType == type);
            }
            // Invoking the card's click listeners starts room placement, which callers then
            // confirm; the shop is hidden after the tap.
            card.GetComponent<Button>().onClick.Invoke();
            shop.ToggleVisibility(false);
        }

        /// <summary>Taps the prop's card in the shop's list of the mode.</summary>
        static void TapPropCard(ShopModeProps mode, PropType type, int variation)
        {
            ShopUIController shop = UIController.Instance.ShopUIController;
            shop.OpenShopButtonClicked();
            // The store mode and then the prop list mode are set before any cards are searched.
            shop.ChangeStoreMode(1);
            shop.ChangePropStoreMode((int)mode);
            Play.Seconds(0.1f);
            string name = PropDefinition.GetPropName(type, variation);
            // Cards are matched by their shown name, which must equal PropDefinition.GetPropName
            // for the type and variation; First fails the test when no card matches.
            Object.FindObjectsOfType<ShopCardProp>().First(c => CardName(c) == name).GetComponent<Button>().onClick.Invoke();
            shop.ToggleVisibility(false);
        }

        /// <summary>The name shown on a card of a list.</summary>
        static string CardName(Component card)
        {
            // The true argument searches inactive children too; the text object must be named
            // cardNameText, otherwise First throws.
            return card.GetComponentsInChildren<TMPro.TextMeshProUGUI>(true).First(t => t.name == "cardNameText").text;
        }

        /// <summary>Buys a room of the type where the game puts it and confirms the placement, as
        /// the shop card and the movement bar do; returns the new construction site.</summary>
        internal static Room PlaceNewRoom(RoomType type)
        {
            // AllowAnother runs first so the level allowance cannot refuse the purchase; money is
            // the caller's job, and a false result from BuyNewRoom fails the test at once.
            AllowAnother(type);
            Assert.True(GameController.Instance.BuyNewRoom(type));
            Room room = GameController.Instance.CurrentRoom;
            // Confirming from the movement bar must return the game to Idle before the new site is
            // handed back.
            UIController.Instance.MovementBar.ConfirmClicked();
            Assert.Equal(GameState.Idle, GameStateManager.Instance.CurrentGameState);
            return room;
        }

        /// <summary>Drags the item being moved with the finger, from where it stands to the cell.</summary>
        static void Drag(GridItem item, GridCell cell)
        {
            // The waits separate the press, the move and the release. The screen points come from
            // projecting the item's and the cell's world positions through the main camera.
            Play.Seconds(0.1f);
            Lean.LeanTouch.SimulateFingerDown(0, Camera.main.WorldToScreenPoint(item.Position));
            Lean.LeanTouch.SimulateFingerMove(0, Camera.main.WorldToScreenPoint(cell.Position));
            Play.Seconds(0.1f);
            Lean.LeanTouch.SimulateFingerUp(0);
        }

        /// <summary>Drags the item being moved with the finger to the nearest other cell where it may be
        /// placed.</summary>
        static void DragToAnotherPlace(GridItem item)
        {
            // Cells within range 12 of the item's centre are tried nearest first, skipping the one
            // it stands on. A try counts only when the item really reached that cell and the game
            // would accept it there. A failed try leaves the item wherever that drag put it, and
            // the next drag starts from there because Drag reads item.Position afresh.
            GridCell from = item.CenterCell;
            foreach (GridCell cell in GridManager.Instance.GetCellsInRange(from, 12).OrderBy(c => c.GridDistance(from)))
            {
                if (cell == from) continue;
                Drag(item, cell);
                if (item.CenterCell == cell && GameController.Instance.CanPlaceCurrentItem()) return;
            }
            // Reached only when no cell in range passed; the failure names the item through its
            // debug description.
            Assert.Fail("no other place for " + item.GetDebugDesc());
        }

        /// <summary>A room built, finished with diamonds and opened by tapping it.</summary>
        static Room BuildOpenRoom(RoomType type)
        {
            // Money for the room's price is granted here because PlaceNewRoom raises only the
            // level.
            Player.ReceiveMoney(RoomDefinition.GetRoomPrice(type));
            Player.ReceivePremiumMoney(1000);
            Room room = PlaceNewRoom(type);
            Play.FinishAndOpen(room);
            return room;
        }

        [Fact]
        public void BuildsARoomThatOpensAfterItsTimer()
        {
            Play.Start();
            // The level and the coins are settled before money and experience are recorded, so the
            // later comparisons measure only the purchase and the opening.
            AllowAnother(RoomType.HandymanCloset);
            Player.ReceiveMoney(10000);
            long money = Player.Money;
            long exp = Player.Experience;

            TapRoomCard(RoomType.HandymanCloset);
            Assert.Equal(GameState.RoomPlacement, GameStateManager.Instance.CurrentGameState);
            Room room = GameController.Instance.CurrentRoom;
            UIController.Instance.MovementBar.ConfirmClicked();

            // After the confirmation, the money has dropped by exactly the room price.
            Assert.Equal(money - RoomDefinition.GetRoomPrice(RoomType.HandymanCloset), Player.Money);
            Assert.Contains(room, RoomManager.ConstructionSites);
            Assert.True(room.IsUnderConstruction);
            Assert.False(room.CanBeOpened());
            // the timer over the site counts down its minutes
            Play.Seconds(0.5f);
            // One second is added before taking the minutes part. For example, 59.5 s remaining
            // becomes 60.5 s, which gives 1, so the bar text must start with "1m".
            System.TimeSpan left = System.TimeSpan.FromSeconds(room.ConstructionTimer.TimeRemaining + 1);
            Assert.StartsWith(left.Minutes + "m", ((WorldUI.RoomUIController)room.RoomUIController).roomLoaderBar.BarText.text);

            // The wait runs ten seconds past the construction time. Once finished, the room is no
            // longer under construction but stays closed until it is tapped.
            Play.Seconds(RoomManager.GetRoomConstructionTime(RoomType.HandymanCloset) + 10, 5f);
            Assert.False(room.IsUnderConstruction);
            Assert.False(room.IsRoomOpen);

            // Tapping the finished room opens it, moves it from the construction sites to the
            // placed rooms and grants experience.
            GameController.Instance.DetailsTapped(room);
            Assert.True(room.IsRoomOpen);
            Assert.Contains(room, RoomManager.PlacedRooms);
            Assert.DoesNotContain(room, RoomManager.ConstructionSites);
            Assert.True(Player.Experience > exp);
        }

        [Fact]
        public void FinishesConstructionWithDiamondsOnlyWhenThePlayerHasThem()
        {
            Play.Start();
            Player.ReceiveMoney(10000);
            Room room = PlaceNewRoom(RoomType.GP);
            // Tapping the site enters room details. UpdateUIState is called so the room panel
            // reflects that state before its instant button is used.
            GameController.Instance.DetailsTapped(room);
            Assert.Equal(GameState.RoomDetails, GameStateManager.Instance.CurrentGameState);
            UIController.Instance.UpdateUIState();

            // With no diamonds, the instant button leaves construction running.
            Player.PremiumMoney = 0;
            UIController.Instance.RoomUIController.InstantButtonClicked();
            Assert.True(room.IsUnderConstruction);

            int cost = room.InstantConstructionCost;
            Assert.True(cost > 0);
            // Granting three more than the cost shows that exactly the cost is taken: with a cost
            // of 20, 23 diamonds leave 3.
            Player.ReceivePremiumMoney(cost + 3);
            UIController.Instance.RoomUIController.InstantButtonClicked();
            Assert.False(room.IsUnderConstruction);
            Assert.Equal(3, Player.PremiumMoney);
        }

        [Fact]
        public void RefusesARoomBeyondTheLevelOrTheMoney()
        {
            Play.Start();
            AllowAnother(RoomType.GP);
            // AllowAnother has cleared the level limit, so zero money is the only cause of the
            // refusal, and the game must stay Idle rather than enter placement.
            Player.Money = 0;
            Assert.False(GameController.Instance.BuyNewRoom(RoomType.GP));
            Assert.Equal(GameState.Idle, GameStateManager.Instance.CurrentGameState);

            // Ample money leaves the unlock level as the cause of the Laser refusal; the assertion
            // first proves the player is still below that level.
            Player.ReceiveMoney(1000000);
            Assert.True(RoomDefinition.GetRoomUnlockLevel(RoomType.Laser) > Player.Level);
            Assert.False(GameController.Instance.BuyNewRoom(RoomType.Laser));

            // one construction site at a time
            PlaceNewRoom(RoomType.GP);
            // With the GP site placed, the pharmacy is allowed by level and paid for, so the
            // refusal comes from the construction site still in progress.
            AllowAnother(RoomType.Pharmacy);
            Assert.False(GameController.Instance.BuyNewRoom(RoomType.Pharmacy));
        }

        [Fact]
        public void PlacesDecorationsAndPaysForEach()
        {
            Play.Start();
            // ReachLevel raises the player to the level at which the first plant variation
            // unlocks.
            ReachLevel(PropDefinition.GetPropUnlockLevel(PropType.Plant, 0));
            Player.ReceiveMoney(1000);
            long money = Player.Money;
            int plants = PropManager.GetPlacedPropsCount(PropType.Plant);
            int price = PropDefinition.GetPropPrice(PropType.Plant, 0);

            // The plant is bought through the shop's plant list, which must leave the game in prop
            // placement with the new plant as the current prop.
            TapPropCard(ShopModeProps.Plants, PropType.Plant, 0);
            Assert.Equal(GameState.PropPlacement, GameStateManager.Instance.CurrentGameState);
            Prop plant = GameController.Instance.CurrentProp;
            UIController.Instance.MovementBar.ConfirmClicked();

            // Confirming places one plant and charges its price once.
            Assert.Equal(plants + 1, PropManager.GetPlacedPropsCount(PropType.Plant));
            Assert.Equal(money - price, Player.Money);
            // placing goes on with another plant, which costs nothing until placed and, dragged with
            // the finger onto the first one, cannot stand there
            Assert.Equal(GameState.PropPlacement, GameStateManager.Instance.CurrentGameState);
            Prop next = GameController.Instance.CurrentProp;
            // The next plant is checked to have reached the first plant's cell, so the refused
            // confirmation is due to the occupied cell and not to a missed drag.
            Drag(next, plant.CenterCell);
            Assert.Equal(plant.CenterCell, next.CenterCell);
            UIController.Instance.MovementBar.ConfirmClicked();
            Assert.Equal(GameState.PropPlacement, GameStateManager.Instance.CurrentGameState);
            Assert.Equal(plants + 1, PropManager.GetPlacedPropsCount(PropType.Plant));
            // Cancel ends placement and returns to Idle; neither the count nor the money changes.
            UIController.Instance.MovementBar.CancelClicked();
            Assert.Equal(GameState.Idle, GameStateManager.Instance.CurrentGameState);
            Assert.Equal(plants + 1, PropManager.GetPlacedPropsCount(PropType.Plant));
            Assert.Equal(money - price, Player.Money);
        }

        [Fact]
        public void MovesRotatesAndStoresARoomAndPlacesItAgainForFree()
        {
            Play.Start();
            // BuildOpenRoom gives an open GP office, so the moves below are made on a room that is
            // already open.
            Room room = BuildOpenRoom(RoomType.GP);
            GridCell cell = room.CenterCell;
            // The cell and rotation are recorded so the move can be shown to change both.
            ItemRotation rotation = room.CurrentItemRotation;

            GameController.Instance.BeginRelocatingItem(room);
            Assert.Equal(GameState.RoomMovement, GameStateManager.Instance.CurrentGameState);
            // Rotating before dragging means DragToAnotherPlace searches for a cell that suits the
            // turned shape.
            UIController.Instance.MovementBar.RotateClicked();
            DragToAnotherPlace(room);
            UIController.Instance.MovementBar.ConfirmClicked();
            Assert.Equal(GameState.Idle, GameStateManager.Instance.CurrentGameState);
            Assert.NotEqual(cell, room.CenterCell);
            Assert.NotEqual(rotation, room.CurrentItemRotation);
            Assert.True(room.IsRoomOpen);
            Assert.Contains(room, RoomManager.PlacedRooms);

            // a cancelled move puts the room back, with no error about its cells logged (the GP office and the reception)
            foreach (Room moved in new[] { room, RoomManager.PlacedRooms.First(r => r.RoomType == RoomType.Reception) })
            {
                cell = moved.CenterCell;
                // Play.Log returns the text logged while its action runs. A cancelled move must
                // not log the cell lookup message and must leave the item on its recorded cell.
                Assert.DoesNotContain("couldn't be found", Play.Log(() => { GameController.Instance.BeginRelocatingItem(moved); DragToAnotherPlace(moved); UIController.Instance.MovementBar.CancelClicked(); }));
                Assert.Equal(cell, moved.CenterCell);
            }

            GameController.Instance.BeginRelocatingItem(room);
            // Deleting a room from the movement bar takes it off the map into storage, where one
            // GP is then counted.
            UIController.Instance.MovementBar.DeleteClicked();
            Assert.DoesNotContain(room, RoomManager.PlacedRooms);
            Assert.Equal(1, RoomManager.GetStoredRoomsOfType(RoomType.GP));

            long money = Player.Money;
            // Buying the type while one is stored takes the stored room: money is unchanged, the
            // room comes back open, and the stored count returns to zero.
            Assert.True(GameController.Instance.BuyNewRoom(RoomType.GP));
            Room again = GameController.Instance.CurrentRoom;
            UIController.Instance.MovementBar.ConfirmClicked();
            Assert.Equal(money, Player.Money);
            Assert.True(again.IsRoomOpen);
            Assert.Equal(0, RoomManager.GetStoredRoomsOfType(RoomType.GP));
        }

        [Fact]
        public void MovesRotatesAndSellsAProp()
        {
            Play.Start();
            ReachLevel(PropDefinition.GetPropUnlockLevel(PropType.WaitingBench, 0));
            Player.ReceiveMoney(5000);
            // BuyNewProp enters placement without the shop. The confirm places the bench, and the
            // cancel ends the placement that follows, returning to Idle.
            Assert.True(GameController.Instance.BuyNewProp(PropType.WaitingBench, 0));
            Prop bench = GameController.Instance.CurrentProp;
            UIController.Instance.MovementBar.ConfirmClicked();
            UIController.Instance.MovementBar.CancelClicked();

            // holding a finger on the bench lifts it
            Play.Seconds(0.5f);
            // The finger is held for a second on the bench's screen position; on release the game
            // must be in prop movement with the bench as the current prop.
            Lean.LeanTouch.SimulateFingerDown(0, Camera.main.WorldToScreenPoint(bench.Position));
            Play.Seconds(1);
            Lean.LeanTouch.SimulateFingerUp(0);
            Assert.Equal(GameState.PropMovement, GameStateManager.Instance.CurrentGameState);
            Assert.Equal(bench, GameController.Instance.CurrentProp);
            GridCell cell = bench.CenterCell;
            DragToAnotherPlace(bench);
            UIController.Instance.MovementBar.RotateClicked();
            ItemRotation rotation = bench.CurrentItemRotation;
            // ToList copies the shape, so the later check compares against the values before the
            // turns and not against the live shape.
            List<Vector2> shape = bench.Shape.ToList();
            // four quarter turns bring the bench back to how it stood
            UIController.Instance.MovementBar.RotateClicked();
            Assert.NotEqual(rotation, bench.CurrentItemRotation);
            UIController.Instance.MovementBar.RotateClicked();
            UIController.Instance.MovementBar.RotateClicked();
            UIController.Instance.MovementBar.RotateClicked();
            Assert.Equal(rotation, bench.CurrentItemRotation);
            // Assert.Equal compares the two shapes element by element, so the offsets must match
            // in both value and order.
            Assert.Equal(shape, bench.Shape);
            UIController.Instance.MovementBar.ConfirmClicked();
            Assert.Contains(bench, PropManager.PlacedProps);
            Assert.NotEqual(cell, bench.CenterCell);

            // The money must rise by exactly the bench's refund amount, and that amount must be
            // more than zero.
            long money = Player.Money;
            GameController.Instance.BeginRelocatingItem(bench);
            UIController.Instance.MovementBar.DeleteClicked();
            Assert.DoesNotContain(bench, PropManager.PlacedProps);
            Assert.Equal(money + bench.GetRefundAmount(), Player.Money);
            Assert.True(bench.GetRefundAmount() > 0);
        }

        [Fact]
        public void ATurnedPropStandsAsBeforeAfterARestart()
        {
            // The save folder returned here is passed back later so the restarted game loads the
            // same save.
            string folder = Play.Start();
            TutorialManager.Instance.SkipAllTutorials();
            ReachLevel(PropDefinition.GetPropUnlockLevel(PropType.WaitingBench, 0));
            Player.ReceiveMoney(5000);
            Assert.True(GameController.Instance.BuyNewProp(PropType.WaitingBench, 0));
            Prop bench = GameController.Instance.CurrentProp;
            // Five quarter turns leave the bench one quarter from where it started, since four
            // turns bring it back.
            for (int i = 0; i < 5; i++) UIController.Instance.MovementBar.RotateClicked();
            DragToAnotherPlace(bench);
            UIController.Instance.MovementBar.ConfirmClicked();
            // Cancelling ends the placement that follows the confirm and returns to Idle before
            // the values are recorded.
            UIController.Instance.MovementBar.CancelClicked();
            ItemRotation rotation = bench.CurrentItemRotation;
            // Cells are recorded as grid coordinates rather than GridCell objects, so the check
            // after the reload compares positions only.
            Vector2 cell = new Vector2(bench.CenterCell.GridX, bench.CenterCell.GridY);
            // The interaction cell is recorded as well, to show it keeps its turned position after
            // loading.
            Vector2 seat = new Vector2(bench.CurrentInteractionCell.GridX, bench.CurrentInteractionCell.GridY);

            EngineHost.SendApplicationFocus(false); // leaving the game saves it
            Play.Start(folder);

            // The loaded bench is found by the id the bench had before the restart.
            Prop loaded = PropManager.GetPropById(bench.ItemId);
            Assert.NotNull(loaded);
            Assert.Equal(rotation, loaded.CurrentItemRotation);
            Assert.Equal(cell, new Vector2(loaded.CenterCell.GridX, loaded.CenterCell.GridY));
            // where a patient sits down turns with the bench
            Assert.Equal(seat, new Vector2(loaded.CurrentInteractionCell.GridX, loaded.CurrentInteractionCell.GridY));
        }

        [Fact]
        public void UpgradesARoomWithCoinsAndBlueprints()
        {
            Play.Start();
            Room room = BuildOpenRoom(RoomType.GP);
            GameController.Instance.DetailsTapped(room);
            Assert.Equal(room, GameController.Instance.CurrentRoom);
            UIController.Instance.UpdateUIState();
            RoomUpgradeUIController panel = UIController.Instance.RoomUpgradeUIController;
            // Pressing the room panel's upgrade button opens the upgrade panel, whose title must
            // be the localized upgrade text.
            UIController.Instance.RoomUIController.UpgradeButton.onClick.Invoke();
            Play.Seconds(0.1f);
            Assert.Equal(LocalizationManager.GetText("ROOM_UPGRADE_UPGRADETOLEVEL_TEXT"), panel.RoomNameText.text);

            // The player is raised to the level the next upgrade requires, so only money and
            // blueprints remain to be tested.
            ReachLevel(room.GetNextUpgradeLevel().GetRequiredLevel(room.RoomType));
            int cost = room.GetUpgradeCost();
            int blueprints = room.GetUpgradeBlueprintCost();
            // Money is set to exactly the cost with no blueprints added, so the first press must
            // not start the upgrade. After exactly the blueprint cost is added, the second press
            // starts it and both stocks end at zero, each charged once and in full.
            Player.Money = cost;
            panel.UpgradeButton.GetComponent<Button>().onClick.Invoke();
            Assert.False(room.IsBeingUpgraded);

            Warehouse.PlayerWarehouse.AddItem(WarehouseItemType.Misc_Blueprint, blueprints);
            panel.UpgradeButton.GetComponent<Button>().onClick.Invoke();
            Assert.True(room.IsBeingUpgraded);
            Assert.Equal(0, Player.Money);
            Assert.Equal(0, Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Misc_Blueprint));

            // a rewarded video shortens the upgrade
            Play.Seconds(0.1f);
            // The time left is read just before the video button is pressed. Afterwards it may be
            // at most the old time minus the speed-up, plus one second: 300 s with a 60 s speed-up
            // allows up to 241 s.
            float remaining = room.UpgradeTimer.TimeRemaining;
            RoomUpgradeVideoActionButton video = panel.GetComponentInChildren<RoomUpgradeVideoActionButton>();
            video.GetComponentInChildren<Button>().onClick.Invoke();
            Assert.True(video.GetSpeedUpSeconds() > 0);
            Assert.InRange(room.UpgradeTimer.TimeRemaining, 0, remaining - video.GetSpeedUpSeconds() + 1);

            // The wait covers the upgrade time passed index 0 plus ten seconds, after which the
            // room must be at level 1.
            Play.Seconds(RoomManager.GetRoomUpgradeTime(0) + 10, 5f);
            Assert.False(room.IsBeingUpgraded);
            Assert.Equal(1, room.Level);
        }

        [Fact]
        public void FitsAnItemToTheGPThroughItsSlotAndList()
        {
            Play.Start();
            // The test uses a GP office that is already placed when the game starts.
            Room room = RoomManager.GetPlacedRoomsOfType(RoomType.GP).First();
            Warehouse.PlayerWarehouse.AddItem(WarehouseItemType.Room_AirFreshener, 1);
            // Stock is read after one is added, so the check after fitting expects one fewer.
            int stock = Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Room_AirFreshener);

            // the room panel's first slot lists the room items; tapping the air freshener's card fits it
            GameController.Instance.DetailsTapped(room);
            UIController.Instance.UpdateUIState();
            Play.Seconds(0.1f);
            CanvasUI.RoomUIController panel = UIController.Instance.RoomUIController;
            // Tapping the first slot lists the items that fit, and Single requires exactly one air
            // freshener card in that list.
            EquipmentSlotUIItem slot = panel.RoomEquipmentSlotsPanel.GetComponentsInChildren<EquipmentSlotUIItem>()[0];
            slot.GetComponent<Button>().onClick.Invoke();
            panel.EquippableItemsList.GetComponentsInChildren<EquipmentUIItem>().Single(c => c.ItemType == WarehouseItemType.Room_AirFreshener)
                .GetComponent<Button>().onClick.Invoke();
            // Fitting takes one item from the warehouse, the slot shows the air freshener, and the
            // slot's data is the same object as the room's first permanent equipment entry.
            Assert.Equal(stock - 1, Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Room_AirFreshener));
            Assert.Equal(WarehouseItemType.Room_AirFreshener, slot.GetCurrentEquipment());
            Assert.Same(room.PermanentEquipment[0], slot.Slot);
        }

        [Fact]
        public void ExpandsTheHospitalByBuyingARegion()
        {
            Play.Start();
            const int region = 1;
            Assert.False(BlockManager.Instance.IsRegionPurchased(region));
            // The region's button is found among all block info buttons in the scene; First fails
            // if none carries the id.
            BlockInfoButton button = Object.FindObjectsOfType<BlockInfoButton>().First(b => b.RegionId == region);

            // Money and blueprints are granted before the first try, so the refusal can only come
            // from the level.
            Player.ReceiveMoney(BlockManager.Instance.GetBlockRegionPrice(region));
            Warehouse.PlayerWarehouse.AddItem(WarehouseItemType.Misc_Blueprint, BlockManager.Instance.GetBlockBlueprintsPrice(region));
            button.GetComponentInChildren<Button>().onClick.Invoke();
            PurchaseBlockPanel.Instance.PurchaseButtonClicked();
            Assert.False(BlockManager.Instance.IsRegionPurchased(region)); // below the region's level

            // Once the unlock level is reached, the same button and purchase must succeed; money
            // is recorded after levelling.
            ReachLevel(BlockManager.Instance.GetBlockRegionUnlockLevel(region));
            long money = Player.Money;
            button.GetComponentInChildren<Button>().onClick.Invoke();
            PurchaseBlockPanel.Instance.PurchaseButtonClicked();
            Assert.True(BlockManager.Instance.IsRegionPurchased(region));
            // After a second, the button's display object is hidden, the money has dropped by the
            // price, the blueprints are spent and every block of the region is open.
            Play.Seconds(1);
            Assert.False(button.DisplayObject.activeSelf);
            Assert.Equal(money - BlockManager.Instance.GetBlockRegionPrice(region), Player.Money);
            Assert.Equal(0, Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Misc_Blueprint));
            Assert.True(BlockManager.Instance.GetBlocksInRegion(region).All(b => b.IsOpen));
        }

        [Fact]
        public void CollectsAFullRoomsIncomeWhenTapped()
        {
            Play.Start();
            Room room = BuildOpenRoom(RoomType.GP);
            long money = Player.Money;
            // a little money waiting: the tap selects the room
            room.StoredMoney = 1;
            GameController.Instance.DetailsTapped(room);
            Assert.Equal(GameState.RoomDetails, GameStateManager.Instance.CurrentGameState);
            Assert.Equal(money, Player.Money);
            // RevertToIdle closes the details, so the next tap starts from Idle.
            GameController.Instance.RevertToIdle();

            // a full room: the tap collects
            room.StoredMoney = room.MaxStoredMoney;
            int full = room.StoredMoney;
            // The shown counter is read before the tap. The player's money must rise straight
            // away, while the shown counter must match only after the wait.
            long shown = UIController.Instance.MainUIController.CurrentShownMoney;
            GameController.Instance.DetailsTapped(room);
            Assert.Equal(money + full, Player.Money);
            Play.Seconds(3); // the coins fly to the counter
            Assert.Equal(shown + full, UIController.Instance.MainUIController.CurrentShownMoney);
            Assert.Equal(0, room.StoredMoney);
            Assert.Equal(GameState.Idle, GameStateManager.Instance.CurrentGameState);
        }

        [Fact]
        public void BuildsWallsAndADoorAroundAPlacedRoomAndTakesThemAwayWithIt()
        {
            Play.Start();
            Room room = BuildOpenRoom(RoomType.GP);
            // A room's walls are kept under its item id: at least one ordinary wall and exactly
            // one door are expected.
            List<WallCorner> walls = RoomWallManager.WallsPerRoom[room.ItemId];
            Assert.Contains(walls, w => w.WallType != WallType.Door);
            WallCorner door = Assert.Single(walls, w => w.WallType == WallType.Door);
            // The door must stand at the world midpoint between the entrance and exit cells.
            Assert.Equal(GridManager.Instance.MidpointBetweenCells(room.RoomEntrance, room.RoomExit), door.transform.position);

            GameController.Instance.BeginRelocatingItem(room);
            UIController.Instance.MovementBar.DeleteClicked();
            // After the room is stored, its id has either no entry or an empty list; both mean the
            // walls are gone.
            Assert.False(RoomWallManager.WallsPerRoom.TryGetValue(room.ItemId, out walls) && walls.Count > 0);
        }

        [Fact]
        public void PansZoomsAndTapsWithTheFingers()
        {
            Play.Start();
            TutorialManager.Instance.SkipAllTutorials(); // the guided tutorial holds the camera still
            Room room = BuildOpenRoom(RoomType.GP);
            ReachLevel(PropDefinition.GetPropUnlockLevel(PropType.VendingMachine, 0));
            Player.ReceiveMoney(PropDefinition.GetPropPrice(PropType.VendingMachine, 0));
            Assert.True(GameController.Instance.BuyNewProp(PropType.VendingMachine, 0));
            Prop machine = GameController.Instance.CurrentProp;
            UIController.Instance.MovementBar.ConfirmClicked();
            UIController.Instance.MovementBar.CancelClicked();
            Play.Seconds(1);
            Camera camera = Camera.main;

            // A one-finger drag 200 pixels to the right from the screen centre must move the
            // camera.
            Vector3 position = camera.transform.position;
            Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f);
            Lean.LeanTouch.SimulateFingerDown(0, start);
            Play.Seconds(0.1f);
            Lean.LeanTouch.SimulateFingerMove(0, start + new Vector2(200, 0));
            Play.Seconds(0.1f);
            Lean.LeanTouch.SimulateFingerUp(0);
            Play.Seconds(1);
            Assert.NotEqual(position, camera.transform.position);

            // Two fingers start 100 pixels apart and spread to 500 pixels apart; the orthographic
            // size must shrink, which brings the view closer.
            float size = camera.orthographicSize;
            Lean.LeanTouch.SimulateFingerDown(0, start - new Vector2(50, 0));
            Lean.LeanTouch.SimulateFingerDown(1, start + new Vector2(50, 0));
            Play.Seconds(0.1f);
            Lean.LeanTouch.SimulateFingerMove(0, start - new Vector2(250, 0));
            Lean.LeanTouch.SimulateFingerMove(1, start + new Vector2(250, 0));
            Play.Seconds(0.1f);
            Lean.LeanTouch.SimulateFingerUp(0);
            Lean.LeanTouch.SimulateFingerUp(1);
            Play.Seconds(1);
            Assert.True(camera.orthographicSize < size);

            // A tap on the room's screen position must open its details with the room as the
            // current room.
            Lean.LeanTouch.SimulateTap(camera.WorldToScreenPoint(room.Position));
            Assert.Equal(GameState.RoomDetails, GameStateManager.Instance.CurrentGameState);
            Assert.Equal(room, GameController.Instance.CurrentRoom);
            UIController.Instance.RoomUIController.RoomUIMask.GetComponent<Button>().Press(); // a tap outside the room panel closes it
            Assert.Equal(GameState.Idle, GameStateManager.Instance.CurrentGameState);
            Assert.False(UIController.Instance.RoomUIController.RoomUIPanel.isVisible);

            // a tap on a vending machine with coins in it collects them
            for (int i = 0; i < 10; i++) machine.PropUsed();
            // Ten uses leave coins in the machine, so the tap must pay ten times the use cost and
            // empty it.
            long money = Player.Money;
            Lean.LeanTouch.SimulateTap(camera.WorldToScreenPoint(machine.Position));
            Assert.Equal(money + 10 * machine.UseCost, Player.Money);
            Assert.Equal(0, machine.StoredMoney);
        }


        [Fact]
        public void AHandymanEmptiesAFullBin()
        {
            Play.Start();
            Room closet = BuildOpenRoom(RoomType.HandymanCloset);
            // The handyman list is generated only when it is empty; the first candidate is hired
            // and assigned to the closet.
            if (StaffHiringManager.HandymanSelection.Count == 0) StaffHiringManager.GenerateNewHiringLists();
            Staff handyman = StaffHiringManager.HireStaff(StaffHiringManager.HandymanSelection[0]);
            handyman.AssignToRoom(closet);

            ReachLevel(PropDefinition.GetPropUnlockLevel(PropType.Bin, 0));
            Player.ReceiveMoney(PropDefinition.GetPropPrice(PropType.Bin, 0));
            Assert.True(GameController.Instance.BuyNewProp(PropType.Bin, 0));
            Prop bin = GameController.Instance.CurrentProp;
            UIController.Instance.MovementBar.ConfirmClicked();
            UIController.Instance.MovementBar.CancelClicked();
            Assert.Contains(bin, PropManager.PlacedProps);

            // Filling the bin to capacity must make ShouldBeEmptied true. The test then waits for
            // the handyman to target the bin and for its filth to reach zero, failing with the
            // given message otherwise.
            bin.StoredFilth = bin.FilthCapacity;
            Assert.True(bin.ShouldBeEmptied());
            Assert.True(Play.Until(() => handyman.CurrentTargetProp == bin, 300, 0.5f), "no handyman went to the bin");
            Assert.True(Play.Until(() => bin.StoredFilth == 0, 300, 0.5f), "the bin was not emptied");
        }

        [Fact]
        public void PaintsTheFloorAndTheWallsFromThePaintShop()
        {
            Play.Start();
            ReachLevel(4);
            const FloorPaintType paint = FloorPaintType.Light_Blue;
            FloorPaintDefinition definition = PaintDefinition.GetFloorDefinition(paint);
            // Money equals exactly the floor price, so a successful buy must leave zero.
            Player.Money = definition.GetPrice();
            UIController.Instance.PaintShopUIPanel.OpenPaintShop();
            Play.Seconds(0.1f);
            // the paint shop's window shows, with its card list
            PaintShopUIPanel paintShop = UIController.Instance.PaintShopUIPanel;
            // The window is checked through two named elements, the background and the card list,
            // searched among inactive children too.
            DoozyUI.UIElement[] window = { paintShop.GetComponentsInChildren<DoozyUI.UIElement>(true).Single(e => e.elementName == "paint_shop_bg"),
                paintShop.GetComponentInChildren<PaintShopListController>(true).GetComponentsInChildren<DoozyUI.UIElement>(true).Single(e => e.elementName == "paint_shop_cards") };
            Assert.All(window, e => Assert.True(e.isVisible));
            // The card is matched by its shown name against the definition's name.
            PaintShopCard card = Object.FindObjectsOfType<PaintShopCard>()
                .First(c => CardName(c) == definition.GetName());
            Button buy = card.GetComponentsInChildren<Button>(true).First(b => b.name == "buyButton");

            // the blueprints are missing
            buy.onClick.Invoke();
            // Without blueprints, the buy leaves the paint unowned and the money untouched.
            Assert.False(PaintShop.Instance.IsFloorPaintOwned(paint));
            Assert.Equal(definition.GetPrice(), Player.Money);

            // With the blueprint price added, the buy owns the paint, makes it the current floor
            // paint and spends both money and blueprints down to zero.
            Warehouse.PlayerWarehouse.AddItem(WarehouseItemType.Misc_Blueprint, definition.GetBlueprintsPrice());
            buy.onClick.Invoke();
            Assert.True(PaintShop.Instance.IsFloorPaintOwned(paint));
            Assert.Equal(paint, PaintShop.Instance.CurrentFloorPaint);
            Assert.Equal(0, Player.Money);
            Assert.Equal(0, Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Misc_Blueprint));

            // the inner walls, for diamonds
            WallPaintDefinition wall = PaintDefinition.GetInnerWallDefinition(InnerWallPaintType.Yellow);
            // Diamonds are set to exactly the wall price. The inner wall mode lists its own cards,
            // and the buy must apply yellow and spend all the diamonds.
            Player.PremiumMoney = wall.GetPrice();
            UIController.Instance.PaintShopUIPanel.ChangePaintShopMode((int)PaintShopMode.InnerWalls);
            Play.Seconds(0.1f);
            card = Object.FindObjectsOfType<PaintShopCard>().First(c => CardName(c) == wall.GetName());
            card.GetComponentsInChildren<Button>(true).First(b => b.name == "buyButton").onClick.Invoke();
            Assert.Equal(InnerWallPaintType.Yellow, PaintShop.Instance.CurrentInnerWallPaint);
            Assert.Equal(0, Player.PremiumMoney);
            // Hiding the panel must also hide both elements recorded earlier.
            paintShop.ToggleVisibility(false); // closed by its close button
            Assert.All(window, e => Assert.False(e.isVisible));
        }
    }
}
