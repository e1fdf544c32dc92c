/*
 * Exercises hiring, room assignment, resting, boosters, equipment and firing of staff through the
 * hiring panel, the room staff panel and the staff list panel. HireFirstOfList opens the hiring
 * panel on a person type's tab, taps the first card and the hire button, and returns the first
 * offered entry. Callers compare that entry with what was actually hired, or check that nothing
 * changed. OpenRoomStaff makes a room current, refreshes the UI, presses the staff button and
 * switches to the unassigned tab. AssignFromList depends on that order, because it reads
 * GameController.Instance.CurrentRoom. Coins are topped up or drained before an action so each
 * assert isolates one UI call.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Hossim.Tests
{
    public class StaffTests
    {
        /// <summary>
        /// Both panels are read from UIController.Instance on every access rather than kept.
        /// </summary>
        private static StaffHiringUIController HiringPanel => UIController.Instance.StaffHiringUIController;
        private static StaffSelectionUIController RoomStaffPanel => UIController.Instance.RoomStaffUIController;

        /// <summary>
        /// Maps a person type to its offered list. Any type other than Doctor or Nurse falls
        /// through to the handyman list.
        /// </summary>
        private static System.Collections.Generic.List<StaffContainer> Offered(PersonType type) =>
            type == PersonType.Doctor ? StaffHiringManager.DoctorSelection
            : type == PersonType.Nurse ? StaffHiringManager.NurseSelection : StaffHiringManager.HandymanSelection;

        private static System.Collections.Generic.List<Staff> Hired(PersonType type) => StaffManager.Instance.GetStaffMembersOfType(type);

        /// <summary>Opens the hiring list on a tab, taps its first card and the hire button.</summary>
        private static StaffContainer HireFirstOfList(PersonType type)
        {
            HiringPanel.ToggleVisibility(true);
            HiringPanel.ChangeHiringListButtonClicked((int)type);
            Play.Seconds(0.2f);
            // The first offered entry is what the first card should show. FirstOrDefault gives
            // null on an empty list, so callers need a list with at least one entry.
            var container = Offered(type).FirstOrDefault();
            var card = HiringPanel.HiringListParentPanel.GetComponentsInChildren<StaffHiringListItem>().First();
            card.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            // Checks that the tapped card and the selection list agree before the hire button is
            // pressed.
            Assert.Equal(container.Name, HiringPanel.StaffSelectedPanel.Name.text);
            // The hire is tried whether or not it can succeed. The returned entry shows what was
            // attempted, not that it was hired.
            HiringPanel.StaffSelectedPanel.HireButton.onClick.Invoke();
            Play.Seconds(0.5f);
            return container;
        }

        /// <summary>The doctor's office of the new hospital, with its doctor.</summary>
        private static Room Office() => RoomManager.GetPlacedRoomsOfType(RoomType.GP).First();

        /// <summary>The room panel's staff button: the staff selection of the selected room.</summary>
        private static void OpenRoomStaff(Room room)
        {
            // UpdateUIState runs after DetailsTapped so the room panel shows this room before its
            // staff button is pressed.
            GameController.Instance.DetailsTapped(room);
            UIController.Instance.UpdateUIState();
            UIController.Instance.RoomUIController.StaffButtonPanel.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            // The headline is the localized template with the room's name filled in, so opening
            // the wrong room fails here.
            Assert.Equal(string.Format(LocalizationManager.GetText("ROOM_STAFF_SELECTION_HEADLINE"), room.GetName()), RoomStaffPanel.HeadlineRoomText.text);
            // Later selections index into the unassigned list, so that tab is opened and given
            // time to fill.
            RoomStaffPanel.ChangeTabUnassignedStaffList();
            Play.Seconds(0.2f);
        }

        private static void AssignFromList(Staff staff)
        {
            // The list is taken for the current room's type, and the staff member's index in it is
            // passed to SelectStaffListItem. Someone not in the list gives -1.
            var list = StaffManager.Instance.GetStaffSelectionListForRoom(GameController.Instance.CurrentRoom.RoomType);
            RoomStaffPanel.SelectStaffListItem(list.IndexOf(staff));
            // An entry is now selected, so the assign button must be showing.
            Assert.True(RoomStaffPanel.AssignStaffButton.gameObject.activeSelf);
            RoomStaffPanel.AssignStaffButton.onClick.Invoke();
            Play.Seconds(0.5f);
        }

        [Fact]
        public void HiringADoctorFromTheListPaysForHimAndBringsHimIn()
        {
            Play.Start();
            TutorialManager.Instance.SkipFirstTutorial();
            // Waits until at least three patients are in the hospital, and fails with the message
            // otherwise.
            Assert.True(Play.Until(() => PersonManager.PatientsInHospital.Count >= 3, 120), "no patients came");
            var player = PlayerProfile.CurrentPlayer;
            long money = player.Money;
            int doctors = Hired(PersonType.Doctor).Count;
            var offered = StaffHiringManager.DoctorSelection[0];
            // Worked numbers: coins must fall by exactly this cost, and the doctor list must
            // shrink by one from HiringListDoctors.
            int cost = offered.GetStaffCost();

            var hired = HireFirstOfList(PersonType.Doctor);

            Assert.Same(offered, hired);
            Assert.Equal(money - cost, player.Money);
            Assert.Equal(doctors + 1, Hired(PersonType.Doctor).Count);
            Staff doctor = Hired(PersonType.Doctor).Last();
            Assert.Equal(offered.Name, doctor.Name);
            // A new hire arrives with no room and leaves the offered list.
            Assert.Null(doctor.AssignedRoom);
            Assert.DoesNotContain(offered, StaffHiringManager.DoctorSelection);
            Assert.Equal(HossimSettings.HiringListDoctors - 1, StaffHiringManager.DoctorSelection.Count);
        }

        [Fact]
        public void HiringNeedsMoneyAndRoomForMoreIdleStaffAndTheListRefreshesForDiamonds()
        {
            Play.Start();
            var player = PlayerProfile.CurrentPlayer;

            // too poor: nobody is hired, nothing is paid
            int doctors = Hired(PersonType.Doctor).Count;
            // Pays away every coin, so the hire below fails. The doctor count and the full list
            // size both stay the same.
            player.Pay(player.Money, Currency.Regular);
            HireFirstOfList(PersonType.Doctor);
            Assert.Equal(doctors, Hired(PersonType.Doctor).Count);
            Assert.Equal(HossimSettings.HiringListDoctors, StaffHiringManager.DoctorSelection.Count);

            // at most MaxNumberOfInactiveStaff idle staff of a kind
            player.ReceiveMoney(1000000);
            // Hiring MaxNumberOfInactiveStaff handymen reaches the idle cap and leaves the
            // handyman list empty.
            for (int i = 0; i < HossimSettings.MaxNumberOfInactiveStaff; i++)
            {
                HireFirstOfList(PersonType.Handyman);
            }
            Assert.Equal(HossimSettings.MaxNumberOfInactiveStaff, StaffManager.Instance.GetInactiveStaffMembersOfType(PersonType.Handyman).Count);
            Assert.Empty(StaffHiringManager.HandymanSelection);

            // new lists cost diamonds
            long diamonds = player.PremiumMoney;
            var oldList = StaffHiringManager.DoctorSelection.ToList();
            // Worked numbers: diamonds fall by InstantStaffListRefreshCost. The doctor list
            // refills to HiringListDoctors with none of the old entries, and the empty handyman
            // list is restocked.
            HiringPanel.InstantRefreshListButtonClicked();
            Assert.Equal(diamonds - HossimSettings.InstantStaffListRefreshCost, player.PremiumMoney);
            Assert.Equal(HossimSettings.HiringListDoctors, StaffHiringManager.DoctorSelection.Count);
            Assert.Empty(StaffHiringManager.DoctorSelection.Intersect(oldList));
            Assert.NotEmpty(StaffHiringManager.HandymanSelection);

            long money = player.Money;
            // With the idle cap reached, hiring from the new list changes neither the idle count
            // nor the coins.
            HireFirstOfList(PersonType.Handyman);
            Assert.Equal(HossimSettings.MaxNumberOfInactiveStaff, StaffManager.Instance.GetInactiveStaffMembersOfType(PersonType.Handyman).Count);
            Assert.Equal(money, player.Money);

            // without diamonds the lists stay
            player.Pay(player.PremiumMoney, Currency.Premium);
            oldList = StaffHiringManager.DoctorSelection.ToList();
            // With zero diamonds the refresh click leaves the doctor list equal to the copy taken
            // just before it.
            HiringPanel.InstantRefreshListButtonClicked();
            Assert.Equal(oldList, StaffHiringManager.DoctorSelection);

            // ... and renew by themselves every two hours
            Play.Hours(HossimSettings.StaffListRefreshTime - 120);
            Assert.Equal(oldList, StaffHiringManager.DoctorSelection);
            Play.Hours(180);
            Assert.Empty(StaffHiringManager.DoctorSelection.Intersect(oldList));
        }

        [Fact]
        public void SwappingUnassigningAndAssigningTheDoctorOfARoom()
        {
            Play.Start();
            Room room = Office();
            // The office starts with a doctor in slot 0.
            Staff first = room.GetStaffAt(0);
            Assert.NotNull(first);
            PlayerProfile.CurrentPlayer.ReceiveMoney(100000);
            HireFirstOfList(PersonType.Doctor);
            // The new hire is the only idle doctor because the office's doctor is assigned.
            Staff second = StaffManager.Instance.GetInactiveStaffMembersOfType(PersonType.Doctor).Single();

            // a pick left in a closed panel is gone when the next room's panel opens
            OpenRoomStaff(room);
            // Selects the first entry, closes the panel and opens the pharmacy's panel. The
            // selection must not carry over.
            RoomStaffPanel.SelectStaffListItem(0);
            RoomStaffPanel.ToggleVisibility(false);
            OpenRoomStaff(RoomManager.GetPlacedRoomsOfType(RoomType.Pharmacy).First());
            Assert.False(RoomStaffPanel.StaffListController.IsAnySelected());

            // the swap button puts the selected idle doctor in and sends the old one out
            OpenRoomStaff(room);
            // Assigning to the occupied office swaps the doctors: second takes slot 0 and first
            // loses his room.
            AssignFromList(second);
            Assert.Same(second, room.GetStaffAt(0));
            Assert.Same(room, second.AssignedRoom);
            Assert.Null(first.AssignedRoom);

            OpenRoomStaff(room);
            // Unassigning empties slot 0 and leaves both doctors idle.
            RoomStaffPanel.UnassignStaffButtonClicked();
            Assert.Null(room.GetStaffAt(0));
            Assert.Null(second.AssignedRoom);
            Assert.Equal(2, StaffManager.Instance.GetInactiveStaffMembersOfType(PersonType.Doctor).Count);

            OpenRoomStaff(room);
            // Putting first back leaves exactly one idle doctor.
            AssignFromList(first);
            Assert.Same(first, room.GetStaffAt(0));
            Assert.Same(room, first.AssignedRoom);
            Assert.Single(StaffManager.Instance.GetInactiveStaffMembersOfType(PersonType.Doctor));

            // the list's last card, hire more, opens the hiring list of the room's staff
            OpenRoomStaff(RoomManager.GetPlacedRoomsOfType(RoomType.Pharmacy).First());
            // The pharmacy list's last cell is the hire-more card. The hiring title must end with
            // the localized nurse plural, which ties the pharmacy to nurses.
            RoomStaffPanel.StaffListController.GetComponentsInChildren<EnhancedUI.EnhancedScroller.EnhancedScrollerCellView>().Last().GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.EndsWith(LocalizationManager.GetText("PERSON_TYPE_NURSE_PLURAL"), HiringPanel.HiringTitleLabel.text);
        }

        [Fact]
        public void ATiredDoctorRestsAndComesBackToWorkLessHappy()
        {
            Play.Start();
            Room room = Office();
            Staff doctor = room.GetStaffAt(0);
            OpenRoomStaff(room);

            // fully rested: the rest button does nothing
            doctor.EnergyGained(doctor.GetTotalStamina());
            // Energy is full, so the rest button has no effect.
            RoomStaffPanel.RestButtonClicked();
            Assert.False(doctor.IsResting);

            // The int cast truncates, so a stamina of 101 takes away 50.
            doctor.EnergyGained(-(int)(doctor.GetTotalStamina() / 2));
            RoomStaffPanel.RestButtonClicked();
            // A resting doctor keeps his room assignment.
            Assert.True(doctor.IsResting);
            Assert.Same(room, doctor.AssignedRoom);

            float happiness = doctor.Happiness;
            // The loss is read before forcing the doctor back. Happiness must drop by exactly
            // that, compared to 3 decimal places, and must be positive.
            int loss = doctor.GetHappinessLossFromForceBackToWork();
            Assert.True(loss > 0);
            RoomStaffPanel.RestButtonClicked();
            Assert.False(doctor.IsResting);
            Assert.Equal(happiness - loss, doctor.Happiness, 3);
        }

        [Fact]
        public void GoingToADoctorFromTheStaffListShowsHisInfoWithTheCameraOverHim()
        {
            Play.Start();
            Staff doctor = Office().GetStaffAt(0);
            var staffPanel = StaffPanelController.Instance;
            staffPanel.ToggleVisibility(true);
            // The window is searched including inactive children, so it is found whether or not it
            // is showing.
            staffPanel.ShowDoctorsButtonClicked();
            // the staff list's window shows, and hides on going to the doctor
            DoozyUI.UIElement window = staffPanel.GetComponentsInChildren<DoozyUI.UIElement>(true).Single(e => e.elementName == "staff_overview_list_dialog");
            Assert.True(window.isVisible);

            // The position is saved before going to the doctor. A second later that point must sit
            // at the screen centre to 0 decimal places.
            Vector3 position = doctor.Position;
            staffPanel.GoToCurrentStaffButtonClicked();
            Assert.False(window.isVisible);
            Play.Seconds(1);
            Assert.Same(doctor, GameController.Instance.CurrentPerson);
            Assert.True(StaffInfoUIController.Instance.GetComponent<DoozyUI.UIElement>().isVisible);
            Assert.Equal(doctor.GetName(), StaffInfoUIController.Instance.StaffSelectionPanel.SelectedStaffName.text);
            Vector3 onScreen = Camera.main.WorldToScreenPoint(position);
            Assert.Equal(Screen.width / 2f, onScreen.x, 0);
            Assert.Equal(Screen.height / 2f, onScreen.y, 0);

            // the main screen's buttons are hidden under the panel, and back once a tap beside the hospital closes it
            DoozyUI.UIElement mainButtons = UIController.Instance.MainUIController.transform.Find("main_left_buttons").GetComponent<DoozyUI.UIElement>();
            // The main buttons are hidden while the staff info panel shows.
            Assert.False(mainButtons.isVisible);
            // A tap at screen point (1,1) lands beside the hospital and closes the panel, and 0.1
            // seconds later the main buttons are back.
            Lean.LeanTouch.SimulateTap(Vector2.one);
            Play.Seconds(0.1f);
            Assert.False(StaffInfoUIController.Instance.GetComponent<DoozyUI.UIElement>().isVisible);
            Assert.True(mainButtons.isVisible);
        }

        [Fact]
        public void FiringAStaffMemberFromTheStaffListAfterConfirming()
        {
            Play.Start();
            PlayerProfile.CurrentPlayer.ReceiveMoney(100000);
            // Only one handyman is hired, so index 0 is him.
            HireFirstOfList(PersonType.Handyman);
            Staff handyman = Hired(PersonType.Handyman)[0];

            var staffPanel = StaffPanelController.Instance;
            staffPanel.ToggleVisibility(true);
            staffPanel.ShowHandymenButtonClicked();
            staffPanel.FireButtonClicked();
            // Clicking fire only asks for confirmation; the handyman stays hired until the dialog
            // is confirmed.
            Assert.Single(Hired(PersonType.Handyman));
            GenericOptionDialog.Instance.ConfirmButtonClicked();
            // Two seconds after confirming, no handyman remains and the object reports itself
            // fired.
            Play.Seconds(2);

            Assert.Empty(Hired(PersonType.Handyman));
            Assert.True(handyman.IsFired());
        }

        [Fact]
        public void GivingABoosterAndEquippingGear()
        {
            Play.Start();
            Room room = Office();
            Staff doctor = room.GetStaffAt(0);
            OpenRoomStaff(room);
            var warehouse = Warehouse.PlayerWarehouse;
            // One of each item is added, so a used item shows as a stock of 0.
            warehouse.AddItem(WarehouseItemType.Booster_Vitamins, 1);
            warehouse.AddItem(WarehouseItemType.Doctor_Thermometer, 1);

            // booster: half the energy back
            doctor.EnergyGained(-doctor.GetTotalStamina());
            // Energy is drained to zero first, so the booster's effect can be read directly from
            // CurrentEnergy.
            RoomStaffPanel.BoosterSlotClicked();
            var items = RoomStaffPanel.EquippableItemsList;
            items.ListItemClicked(WarehouseItemType.Booster_Vitamins);
            // Worked numbers: a stamina of 101 gives Mathf.CeilToInt(50.5), which is 51 energy.
            Assert.Equal(Mathf.CeilToInt(0.5f * doctor.GetTotalStamina()), doctor.CurrentEnergy, 3);
            Assert.Equal(0, warehouse.GetItemStocks(WarehouseItemType.Booster_Vitamins));

            // gear: the slot takes it from the warehouse and adds its skill
            int skill = doctor.GetTotalSkill();
            // The panel's first equipment slot matches doctor.EquipmentSlots[0]. The thermometer
            // is taken from the warehouse and adds 3 to the total skill.
            var slotUi = RoomStaffPanel.StaffSelectionPanel.EquipmentSlots[0];
            slotUi.OnButtonClick();
            items.ListItemClicked(WarehouseItemType.Doctor_Thermometer);
            Assert.Equal(WarehouseItemType.Doctor_Thermometer, doctor.EquipmentSlots[0].GetCurrentEquipment());
            Assert.Equal(0, warehouse.GetItemStocks(WarehouseItemType.Doctor_Thermometer));
            Assert.Equal(skill + 3, doctor.GetTotalSkill());

            // unassigning takes the gear off, back to the warehouse
            OpenRoomStaff(room);
            // Unassigning takes the thermometer off slot 0 and puts it back in the warehouse,
            // where the stock returns to 1.
            RoomStaffPanel.UnassignStaffButtonClicked();
            Assert.False(doctor.EquipmentSlots[0].HasEquipment());
            Assert.Equal(1, warehouse.GetItemStocks(WarehouseItemType.Doctor_Thermometer));
        }
    }
}
