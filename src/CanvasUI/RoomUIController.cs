/*
 * Drives the room details panel for the room that GameController reports as current.
 * ToggleVisibility(true) shows the panels and calls ShowUI, which stores the room, picks the
 * construction view or the open-room view, and initializes the queue controller. FixedUpdate then
 * redraws the stored room on every physics step, except while a hospital is loading or saving, so
 * that labels, stats and the construction bar follow live values. currentRoom is the shared state:
 * every refresh returns early while it is null, and both hiding the panel and OnHide clear it.
 * Equipment slot items get their click and equip callbacks once, in Start.
 */
using System;
using DoozyUI;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CanvasUI {
    public class RoomUIController : MonoBehaviour
    {
        public TextMeshProUGUI RoomName;
        public TextMeshProUGUI RoomLevel;
        public TextMeshProUGUI LongRoomLevel;
        public Image RoomIcon;
        public Button UpgradeButton;
        public Button QueueButton;
        public UIElement RoomButtonsGroup;

        public GameObject StaffButtonPanel;
        public Image StaffButtonPortrait;
        public Image MissingStaffIcon;

        public UIElement RoomUIPanel;
        public UIElement RoomUIMask;

        public RoomQueueController QueueController;

        public UIElement ConstructionButtonsPanel;
        public Button InstantConstructionButton;
        public TextMeshProUGUI InstantConstructionCostText;

        public UIElement RoomStatsPanel;
        public TextMeshProUGUI RoomHealthText;
        public TextMeshProUGUI RoomHappinessText;
        public TextMeshProUGUI StatsTimeText;
        public TextMeshProUGUI StatsIncomeText;
        public TextMeshProUGUI StatsCapacityText;
        public TextMeshProUGUI StatsGearBonusText;

        public UIElement RoomEquipmentSlotsPanel;
        public EquipmentSlotUIItem[] EquipmentSlots;
        public EquippableItemsListPanel EquippableItemsList;

        public LoaderBar ConstructionLoaderBar;
        public GameObject RoomSelectionContent;
        public GameObject RoomConstructionContent;

        /// <summary>
        /// The room on display. Null means nothing is shown, and because every refresh checks it
        /// first, FixedUpdate does no work while the panel is hidden.
        /// </summary>
        private Room currentRoom;

        /// <summary>
        /// Listeners are added only here, once. The EquipmentSlots null check comes after the
        /// instant button is wired, so that button still works when there are no slots.
        /// </summary>
        public void Start() {
            if (InstantConstructionButton != null) {
                InstantConstructionButton.onClick.AddListener(InstantButtonClicked);
            }

            if (EquipmentSlots == null) {
                return;
            }

            Action<EquipmentSlotUIItem> onSlotClickAction = EquipmentSlotClicked;
            // After an item is equipped, the stats are redrawn to include its bonus, and progress
            // on the EquipRooms achievement is reported, passing 0.
            Action<EquipmentSlotUIItem> onSlotEquipAction = delegate (EquipmentSlotUIItem uiSlot)
            {
                RefreshRoomStats();
                AchievementsManager.Instance.AddProgress(AchievementType.EquipRooms,0);
            };
            for (int i = 0; i < EquipmentSlots.Length; i++) {
                EquipmentSlots[i].AddOnClickAction(onSlotClickAction);
                EquipmentSlots[i].AddOnEquipItemAction(onSlotEquipAction);
            }
        }

        /// <summary>
        /// A room is shown only when one is given and the game is in the RoomDetails state.
        /// </summary>
        private bool ShouldDisplayUI(Room newRoom) {
            return newRoom != null && GameStateManager.Instance.CurrentGameState ==  GameState.RoomDetails;
        }

        private void ShowUI(Room room) {
            if (!ShouldDisplayUI(room)) {
                return;
            }

            // currentRoom is replaced only after the check passes, so a rejected call leaves the
            // previous room in place.
            currentRoom = room;

            if (currentRoom == null) {
                return;
            }

            // A room under construction gets the construction content and buttons with the stats
            // hidden; any other room gets the open view with the stats shown.
            if (currentRoom.IsUnderConstruction) {
                RefreshConstructionUI();
                ToggleCenterPanelElements(true);
                UIUtil.ShowHideUiElement(RoomStatsPanel, false);
            }
            else {
                RefreshOpenRoomUI();
                ToggleCenterPanelElements(false);
                UIUtil.ShowHideUiElement(RoomStatsPanel, true);
            }

            // The queue controller is initialized in both branches, even for a room that is still
            // under construction.
            QueueController.Init(currentRoom);
        }

        #region UI refresh

        public void FixedUpdate() {
            if (GameStateManager.IsLoadingSavingHospital) {
                return;
            }

            // Runs every physics step, so any text set here is rewritten continuously from the
            // room's current values.
            RefreshUI();
        }

        public void RefreshUI() {
            if (currentRoom == null) {
                return;
            }

            RefreshBasicDetails();
            if (currentRoom.IsUnderConstruction) {
                RefreshConstructionUI();
            }
            else {
                // The room is neither under construction nor open, so the panel closes itself.
                // During the guided tutorial, control goes to GameController.DetailsTapped for
                // this room; otherwise it goes back to idle. ToggleVisibility(false) then clears
                // currentRoom, so later steps stop here.
                if (!currentRoom.IsRoomOpen) {
                    if (TutorialManager.Instance.IsGuidedTutorialActive)
                    {
                        GameController.Instance.DetailsTapped(currentRoom);
                    }
                    else
                    {
                        GameController.Instance.RevertToIdle();
                    }
                    ToggleVisibility(false);
                    UIController.Instance.UpdateUIState();
                }
                else  {
                    RefreshOpenRoomUI();
                }
            }
        }

        private void RefreshBasicDetails() {
            if (currentRoom == null) {
                return;
            }

            if (RoomName != null) {
                RoomName.text = currentRoom.GetName();
            }

            if (RoomLevel != null) {
                // Level is zero-based and is shown plus one, so Level 2 displays "3". The parent
                // object is hidden for utility rooms.
                RoomLevel.text = (currentRoom.Level + 1).ToString();
                RoomLevel.transform.parent.gameObject.SetActive(!RoomDefinition.IsRoomUtilityRoom(currentRoom.RoomType));
            }

            if (LongRoomLevel != null) {
                string levelTextTemplate = LocalizationManager.GetText("LEVEL_TEXT");
                // Example: Level 2 with a max level of 4 gives "3 / 5", which is then placed into
                // the localized LEVEL_TEXT template.
                string levelString = string.Format( "{0} / {1}", (currentRoom.Level + 1),RoomDefinition.GetRoomMaxLevel(currentRoom.RoomType)+1);
                string levelTextFinal = string.Format(levelTextTemplate, levelString);
                LongRoomLevel.text = levelTextFinal;
                LongRoomLevel.gameObject.SetActive(!RoomDefinition.IsRoomUtilityRoom(currentRoom.RoomType));
            }

            if (RoomIcon != null) {
                RoomIcon.sprite = RoomDefinition.GetRoomIcon(currentRoom.RoomType);
            }

            // Equipment slots are shown only for open rooms that are not utility rooms, but the
            // slots are rebound in every case.
            bool showEquipmentSlots = currentRoom.IsRoomOpen && !RoomDefinition.IsRoomUtilityRoom(currentRoom.RoomType);
            UIUtil.ShowHideUiElement(RoomEquipmentSlotsPanel, showEquipmentSlots);
            LinkEquipmentSlots();
        }

        private void RefreshOpenRoomUI() {
            if (currentRoom == null) {
                return;
            }

            LinkEquipmentSlots();
            RefreshRoomStats();

            ToggleShownStaffButtons();
            ToggleUpgradeButton();
            ToggleQueueButton();

            if (RoomSelectionContent != null) {
                RoomSelectionContent.SetActive(true);
            }

            if (RoomConstructionContent != null) {
                RoomConstructionContent.SetActive(false);
            }
        }

        #region Valid staff buttons
        private void ToggleShownStaffButtons() {
            if (currentRoom == null) {
                return;
            }

            // Only staff slot 0 drives the staff button. With no slot the panel is hidden;
            // otherwise it shows either the staff portrait or the missing-staff icon.
            RoomStaffSlot foundSlot = currentRoom.GetStaffSlotAt(0);
            if (foundSlot == null) {
                StaffButtonPanel.SetActive(false);
                return;
            }

            StaffButtonPanel.SetActive(true);
            if (foundSlot.Staff != null) {
                StaffButtonPortrait.sprite = foundSlot.Staff.GetPortrait();
            }

            StaffButtonPortrait.gameObject.SetActive(foundSlot.Staff != null);
            MissingStaffIcon.gameObject.SetActive(foundSlot.Staff == null);
        }
        #endregion

        #region Upgrade button
        private void ToggleUpgradeButton() {
            // Hidden for room types that cannot be upgraded, and shown again for all others,
            // because the same button is reused across rooms.
            if (RoomDefinition.IsRoomUnupgradeable(currentRoom.RoomType)) {
                UpgradeButton.gameObject.SetActive(false);
            } else {
                UpgradeButton.gameObject.SetActive(true);
            }
        }
        #endregion

        #region Stat display
        public void RefreshRoomStats() {
            if (currentRoom == null) {
                return;
            }

            // Set when any health, happiness, time or income equipment bonus is above zero, and
            // used at the end to show the gear-bonus label. Capacity never sets it.
            bool hasItemBonus = false;
            if (RoomHealthText != null) {
                string healthbase = currentRoom.GetBaseTreatmentHealthBonus().ToString();
                string healthBonus = string.Empty;
                if (currentRoom.GetEquipmentHealthBonus() > 0) {
                    // The bonus is added as green text after the base value. A base of 10 with a
                    // bonus of 3 displays "10" followed by a green " +3".
                    healthBonus = UIUtil.GetColoredText(Constants.HexColorLightGreen, new string[] {" +", currentRoom.GetEquipmentHealthBonus().ToString()});
                    hasItemBonus = true;
                }
                  RoomHealthText.text = healthbase + healthBonus;
            }

            if (RoomHappinessText != null) {
                string happinessBase = currentRoom.GetBaseTreatmentHappinessBonus().ToString();
                string happinessBonus = string.Empty;
                if (currentRoom.GetEquipmentHappinessBonus() > 0) {
                    happinessBonus = UIUtil.GetColoredText(Constants.HexColorLightGreen, new string[] { " +", currentRoom.GetEquipmentHappinessBonus().ToString() });
                    hasItemBonus = true;
                }
                RoomHappinessText.text = happinessBase + happinessBonus;
            }

            if (StatsTimeText != null) {
                string timebase = StringUtil.GetTimeString(currentRoom.BaseTreatmentTime, false);
                string timeBonus = string.Empty;
                if (currentRoom.GetTreatmentTimeBonus() > 0) {
                    // The time bonus is shown as a green reduction, " -" followed by the formatted
                    // time, because it shortens treatment.
                    timeBonus = UIUtil.GetColoredText(Constants.HexColorLightGreen, new string[] { " -",StringUtil.GetTimeString(currentRoom.GetTreatmentTimeBonus(),false)});
                    hasItemBonus = true;
                }

                string timeString = timebase + timeBonus;

                StatsTimeText.text = timeString;
            }

            if (StatsIncomeText != null) {
                int incomeBase = currentRoom.BaseTreatmentIncome;
                string incomeBonus = string.Empty;

                if (currentRoom.GetEquipmentIncomeBonus() > 0) {
                    incomeBonus = UIUtil.GetColoredText(Constants.HexColorLightGreen, new string[] { " +", currentRoom.GetEquipmentIncomeBonus().ToString() });
                    hasItemBonus = true;
                }

                // The int base is concatenated with the string bonus, which is empty when there is
                // no equipment income.
                string incomeText = incomeBase + incomeBonus;

                StatsIncomeText.text = incomeText;
            }

            if (StatsCapacityText != null) {
                string capacityString = currentRoom.GetMaxStoredMoney().ToString();

                StatsCapacityText.text = capacityString;
            }

            //display the from gear bonus icon if one of the values is from gear
            if (StatsGearBonusText != null)
            {
                StatsGearBonusText.gameObject.SetActive(hasItemBonus);
            }
        }
        #endregion

        private void ToggleQueueButton() {
            // The queue button is hidden only for the handyman closet and the staff room.
            bool queueButtonShouldBeActive = currentRoom.RoomType != RoomType.HandymanCloset &&
                                             currentRoom.RoomType !=RoomType.StaffRoom;
            if (QueueButton != null) {
                QueueButton.gameObject.SetActive(queueButtonShouldBeActive);
            }
        }

        /// <summary>
        /// The mask is always shown. The construction buttons and the normal room buttons are
        /// toggled so that only one group is visible.
        /// </summary>
        private void ToggleCenterPanelElements(bool underConstruction) {
            UIUtil.ShowHideUiElement(ConstructionButtonsPanel, underConstruction, false);
            UIUtil.ShowHideUiElement(RoomButtonsGroup, !underConstruction, false);
            UIUtil.ShowHideUiElement(RoomUIMask,true, false);
        }

        private void RefreshConstructionUI() {
            // Also returns if the room has finished construction or has no timer, because the cost
            // and the bar both read the timer.
            if (currentRoom == null || !currentRoom.IsUnderConstruction || currentRoom.ConstructionTimer == null) {
                return;
            }

            // The cost is based on the remaining seconds, cut down to an int.
            int instantCost = RoomManager.GetRoomInstantConstructionCost((int)currentRoom.ConstructionTimer.TimeRemaining);
            string costText = StringUtil.GetPremiumCostString(instantCost);
            if (InstantConstructionCostText != null) {
                InstantConstructionCostText.text = costText;
            }

            if (RoomSelectionContent != null) {
                RoomSelectionContent.SetActive(false);
            }

            if (RoomConstructionContent != null) {
                RoomConstructionContent.SetActive(true);
            }

            RefreshConstructionLoaderBar();
        }

        private void RefreshConstructionLoaderBar() {
            if (ConstructionLoaderBar != null) {
                // The fill is remaining time divided by total duration, so the bar empties as the
                // build proceeds. With 30 of 120 seconds left, the fill is 0.25.
                float barFill = currentRoom.ConstructionTimer.TimeRemaining/currentRoom.ConstructionTimer.Duration;
                string barText = StringUtil.GetTimeString(currentRoom.ConstructionTimer.TimeRemaining,true);

                ConstructionLoaderBar.ChangeBarFill(barFill);
                ConstructionLoaderBar.ChangeText(barText);
            }
        }

        public void InstantButtonClicked() {
            // Ignored while visiting another hospital, or when no room is shown.
            if (GameStateManager.IsVisitingHospital || currentRoom == null) {
                return;
            }

            if (currentRoom.IsUnderConstruction) {
                // Only when the instant finish succeeds does the panel switch its buttons and
                // rebuild itself from GameController's current room, which now takes the open-room
                // branch.
                if (currentRoom.FinishInstantConstruction()) {
                    ToggleCenterPanelElements(false);
                    ShowUI(GameController.Instance.CurrentRoom);
                }
            }
        }
        #endregion

        #region Equipment Slots
        private void LinkEquipmentSlots() {
            if (currentRoom == null || EquipmentSlots == null) {
                return;
            }

            // Binds as many slots as the smaller of the room's equipment count and the slot array
            // length allow. Any extra UI slots keep their earlier binding.
            for (int i = 0; i < currentRoom.PermanentEquipment.Count && i < EquipmentSlots.Length; i++) {
                EquipmentSlots[i].Init(currentRoom.PermanentEquipment[i]);
                EquipmentSlots[i].Refresh();
            }
        }

        private void EquipmentSlotClicked(EquipmentSlotUIItem slot) {
            if (slot == null) {
                return;
            }

            // Fills the equippable items list with options for the clicked slot.
            EquippableItemsList.Refresh(slot);
        }
        #endregion

        /// <summary>
        /// Showing the panel builds it from GameController's current room. Hiding it clears
        /// currentRoom so that FixedUpdate stops refreshing. The main left and right buttons are
        /// always set to the opposite of the panel's visibility.
        /// </summary>
        public void ToggleVisibility(bool flag) {
            UIUtil.ShowHideUiElement(RoomUIMask, flag, false);
            UIUtil.ShowHideUiElement(RoomUIPanel, flag);

            if (flag) {
                ShowUI(GameController.Instance.CurrentRoom);
            }

            //Toggle UI state controls
            UIController.Instance.ToggleMainLeftRightButtons(!flag);
            if (!flag) {
                currentRoom = null;
            }
        }
        /// <summary>
        /// Called before panel is hidden
        /// </summary>
        public void OnHide() {
            // Returns the game to idle and updates the UI state before the item list is hidden and
            // the room reference is dropped.
            GameController.Instance.RevertToIdle();
            UIController.Instance.UpdateUIState();

            if (EquippableItemsList != null) {
                EquippableItemsList.ToggleVisibility(false);
            }

            currentRoom = null;
        }
    }
}
