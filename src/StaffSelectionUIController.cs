/*
 * Drives the room staff selection screen for one staff slot of the current room. Refresh stores
 * the slot index, sets the headline, current staff panel, candidate list, empty-slot message and
 * assign button, then shows the screen. The candidate list comes from StaffManager in one of two
 * modes switched by tabs. The assign, unassign, rest, equip and booster handlers change staff
 * through StaffUIHelpers or panel callbacks and then refresh again. Init must run before the panel
 * callbacks and booster slot are used; Refresh calls it if Start has not. The room is read from
 * GameController on each call, so every handler acts on whatever room is current at that moment.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StaffSelectionUIController : MonoBehaviour
{

    #region Private Static Fields
    /// <summary>
    /// UI element names shown or hidden together by ToggleVisibility.
    /// </summary>
    private static readonly string[] DoozyUIElements = {
                                                           "staff_selection",
                                                           "staff_selection_mask"
                                                       };
    #endregion

    #region Inspector Fields
    public StaffListSelectionPanel StaffSelectionPanel;
    public EquippableItemsListPanel EquippableItemsList;
    public RoomAssignmentStaffListController StaffListController;
    public TabButtonGroupController TabButtonGroupController;

    public TextMeshProUGUI HeadlineRoomText;

    public GameObject NoStaffDetailsPanel;
    public TextMeshProUGUI NoStaffDetailsText;

    public Button AssignStaffButton;
    public EquipmentSlotUIItem BoosterSlotUIItem;

    #endregion

    #region Private Fields

    /// <summary>
    /// One slot object reused for every booster click and re-initialized with the current slot's
    /// staff each time.
    /// </summary>
    private StaffBoosterSlot boosterSlot;
    /// <summary>
    /// Set by the tab handlers; decides which StaffManager list RefreshStaffSelectionList loads.
    /// </summary>
    private AssignmentListMode assignmentListMode;

    /// <summary>
    /// Slot within the current room; kept between calls so OnShow and the action handlers refresh
    /// the same slot.
    /// </summary>
    private int CurrentStaffSlotIndex;

    private bool initialized;
    #endregion

    #region Public Properties
    public Staff SelectedStaff
    {
        get { return this.StaffListController.GetSelectedStaff();  }
    }

    /// <summary>
    /// Null when no room is current; otherwise whatever the current room returns for the stored
    /// slot index.
    /// </summary>
    public Staff CurrentRoomStaff
    {
        get {
            if(GameController.Instance.CurrentRoom != null){
                return GameController.Instance.CurrentRoom.GetStaffAt(this.CurrentStaffSlotIndex);
            }
            return null;
        }
    }
    #endregion

    #region Private Properties
    #endregion

    #region Methods

    #region MonoBehaviour

    public void Start()
    {
        this.Init();
    }
    #endregion

    private void Init()
    {
        // Guard so the panel callbacks and button listener are registered once, whether Start or
        // Refresh calls first.
        if(this.initialized)
            return;

        this.StaffSelectionPanel.AddEquipAction(this.EquipAction);
        this.StaffSelectionPanel.AddEquipmentSlotClickAction(this.EquipmentSlotClicked);

        this.boosterSlot = new StaffBoosterSlot();

        if(this.AssignStaffButton != null){
            this.AssignStaffButton.onClick.AddListener(this.AssignStaffButtonClicked);
        }

        this.CurrentStaffSlotIndex = 0;

        this.initialized = true;
    }

    public void Refresh(int index)
    {
        if(!this.initialized)
            this.Init();

        var room = GameController.Instance.CurrentRoom;
        if(room == null)
            return;

        // The headline and slot index are set even for rooms that need no staff, but the screen is
        // then not shown.
        this.HeadlineRoomText.text = String.Format(LocalizationManager.GetText("ROOM_STAFF_SELECTION_HEADLINE"), room.GetName());

        this.CurrentStaffSlotIndex = index;

        if(!room.RequiresStaff)
            return;

        this.RefreshCurrentDoctorPanel();
        this.RefreshStaffSelectionList();
        this.RefreshNoActiveStaffPanel();
        this.RefreshAssignButton();
        // Points the reward-video stats boost at this slot's occupant, which may be null.
        StaffStatsVideoActionButton.SetTargetedStaff(this.CurrentRoomStaff);
        
        this.ToggleVisibility(true);
    }

    public void SelectStaffListItem(int index)
    {
        this.StaffListController.SetSelectedIndex(index);
        this.RefreshAssignButton();
    }

    public void StaffSelectionButtonClicked(Staff newStaff)
    {
        this.StaffListController.SelectStaff(newStaff);
        this.RefreshAssignButton();
    }

    public void RefreshCurrentDoctorPanel()
    {
        var staff = this.CurrentRoomStaff;
        if(this.StaffSelectionPanel == null)
            return;

        // Hidden when the slot is empty; the no-staff panel takes its place.
        this.StaffSelectionPanel.gameObject.SetActive(staff != null);

        if(staff != null)
        {
            this.StaffSelectionPanel.Refresh(staff);
        }
    }

    /// <summary>
    /// Message cases: no room gives the generic no-staff text; a slot found gives the text
    /// formatted with its localized staff type; a missing slot leaves it empty.
    /// </summary>
    public void RefreshNoActiveStaffPanel()
    {
        var staff = this.CurrentRoomStaff;
        bool showPanel = (staff == null);

        string message = String.Empty;
        if(showPanel)
        {
            var room = GameController.Instance.CurrentRoom;
            if(room == null){
                message = LocalizationManager.GetText("ROOM_STAFF_NOSTAFFASSIGNED_TEXT");
            }
            else {
                var staffSlot = room.GetStaffSlotAt(this.CurrentStaffSlotIndex);
                if(staffSlot != null){
                    message = String.Format(LocalizationManager.GetText("ROOM_STAFF_NO_X_ASSIGNED_TEXT"), PersonManager.GetPersonTypeLocalizedString(staffSlot.GetStaffMemberType(), false, false));
                }
            }
        }

        this.NoStaffDetailsPanel.gameObject.SetActive(showPanel);
        this.NoStaffDetailsText.text = message;
    }

    private void RefreshAssignButton()
    {
        this.AssignStaffButton.gameObject.SetActive(this.StaffListController.IsAnySelected());
    }


    public void RefreshStaffSelectionList()
    {
        if(GameController.Instance.CurrentRoom == null || !GameController.Instance.CurrentRoom.RequiresStaff)
            return;

        List<Staff> staffList = null;

        if(this.assignmentListMode == AssignmentListMode.Unassigned)
        {
            staffList = StaffManager.Instance.GetStaffSelectionListForRoom(GameController.Instance.CurrentRoom.RoomType);
        }
        else if(this.assignmentListMode == AssignmentListMode.Assigned)
        {
            staffList = StaffManager.Instance.GetActiveStaffSelectionListForRoom(GameController.Instance.CurrentRoom.RoomType);
            // The occupant is dropped from the assigned list so it cannot be picked to swap with
            // itself.
            staffList.Remove(this.CurrentRoomStaff);
        }

        // Unchanged list when neither mode applies or the manager returns null.
        if(staffList == null)
            return;

        this.StaffListController.ReloadData(staffList);
    }

    public void ToggleVisibility(bool visible)
    {
        for(int i = 0; i < DoozyUIElements.Length; i++)
        {
            UIUtil.ShowHideUiElement(DoozyUIElements[i], visible, false);
        }
    }

    public void OnShow()
    {
        UIController.Instance.ToggleMainLeftRightButtons(false);

        this.Refresh(this.CurrentStaffSlotIndex);

        // Each time the screen shows, it resets to the unassigned tab.
        this.ChangeTabUnassignedStaffList();
    }

    public void OnHide()
    {
        // On closing, a room that can be opened drops back to idle with the room UI hidden;
        // otherwise the room UI is shown again.
        if(GameController.Instance.CurrentRoom != null)
        {
            if(GameController.Instance.CurrentRoom.CanBeOpened())
            {
                GameController.Instance.RevertToIdle();
                UIController.Instance.RoomUIController.ToggleVisibility(false);
                UIController.Instance.UpdateUIState();
            }
            else
            {
                UIController.Instance.RoomUIController.ToggleVisibility(true);
            }
        }

        this.StaffListController.DeselectStaff(false);
        this.EquippableItemsList.ToggleVisibility(false);
    }

    public void AssignStaffButtonClicked()
    {
        if(this.SelectedStaff == null)
            return;

        var room = GameController.Instance.CurrentRoom;
        var roomCurrentStaff = this.CurrentRoomStaff;

        bool succeeded = false;

        // If the doctor is being swapped, use the override function, otherwise use the base function
        if(roomCurrentStaff == null)
        {
            // Only reached with an empty slot, so this unassigns just the selected staff from its
            // previous room before assigning it here.
            succeeded = StaffUIHelpers.AssignDoctorToRoom(room, roomCurrentStaff, this.SelectedStaff);
        }
        else
        {
            // Swap keeps both staff's equipment and gives the selected staff this slot's room.
            succeeded = StaffUIHelpers.SwapDoctorRooms(roomCurrentStaff, this.SelectedStaff);
        }

        if(succeeded)
        {
            // A full refresh updates the panel, list and buttons to the new occupant before the
            // tutorial is told.
            this.Refresh(this.CurrentStaffSlotIndex);
            TutorialActionManager.StaffAssigned();
        }
    }

    public void UnassignStaffButtonClicked()
    {
        if(GameController.Instance.CurrentRoom != null
           && GameController.Instance.CurrentRoom.RequiresStaff)
        {
            Room room = GameController.Instance.CurrentRoom;
            // Unassigning a doctor already cancels the room interaction; the explicit call also
            // covers other staff types.
            StaffUIHelpers.UnassignStaff(this.CurrentRoomStaff);
            room.CancelPeopleRoomInteraction();
            this.Refresh(this.CurrentStaffSlotIndex);

        }
    }

    public void GoToCurrentStaffButtonClicked()
    {
        if(this.CurrentRoomStaff != null)
        {
            GeneralUIHelpers.SelectPerson(this.CurrentRoomStaff);
            this.ToggleVisibility(false);
            // Both this screen and the room UI are hidden so the selected person is in view.
            UIController.Instance.RoomUIController.ToggleVisibility(false);
        }
    }

    public void GoToHiringListButtonClicked()
    {
        if(GameController.Instance.CurrentRoom == null)
            return;

        var room = GameController.Instance.CurrentRoom;
        UIController.Instance.StaffHiringUIController.ToggleVisibility(true);
        // The hiring list opens for this slot's type before this screen closes.
        UIController.Instance.StaffHiringUIController.ShowHiringListForSlot(room.GetStaffSlotAt(this.CurrentStaffSlotIndex));

        GameController.Instance.RevertToIdle();
        UIController.Instance.ToggleMainLeftRightButtons(false);
        this.ToggleVisibility(false);
    }

    public void ShowAssignedStaffList()
    {
        this.assignmentListMode = AssignmentListMode.Assigned;
        this.RefreshStaffSelectionList();
    }

    public void ShowUnassignedStaffList()
    {
        this.assignmentListMode = AssignmentListMode.Unassigned;
        this.RefreshStaffSelectionList();
    }

    public void ChangeTabUnassignedStaffList()
    {
        this.ShowUnassignedStaffList();
        // The enum value is used as the tab index, so its order must match the tab order.
        this.TabButtonGroupController.TabButtonClicked((int)this.assignmentListMode);
    }

    public void RestButtonClicked()
    {
        StaffUIHelpers.RestButtonClicked(this.CurrentRoomStaff);
        // Redraws the panel with the same occupant so its rest state shows the change.
        this.StaffSelectionPanel.Refresh(this.CurrentRoomStaff);
    }

    private void EquipmentSlotClicked(EquipmentSlotUIItem slotItem)
    {
        this.EquippableItemsList.Refresh(slotItem);
    }

    private void EquipAction(EquipmentSlotUIItem slotItem)
    {
        // After equipping, the panel is drawn for the list's selected staff, then the full refresh
        // draws the slot's occupant.
        this.StaffSelectionPanel.Refresh(this.SelectedStaff);
        this.Refresh(this.CurrentStaffSlotIndex);
        AchievementsManager.Instance.AddProgress(AchievementType.EquipStaff, 0);
    }

    public void BoosterSlotClicked()
    {
        if(this.BoosterSlotUIItem == null)
            return;

        // The booster slot is bound to the current occupant before the item list opens for it.
        this.boosterSlot.Init(this.CurrentRoomStaff);
        this.BoosterSlotUIItem.Init(this.boosterSlot);
        this.EquippableItemsList.Refresh(this.BoosterSlotUIItem);
    }

    /// <summary>
    /// Zero gives yellow, positive green, negative red; for example, -3 gives red.
    /// </summary>
    private static string GetComparisonColor(int comparisonValue)
    {
        if(comparisonValue == 0)
        {
            return Constants.HexColorYellow;
        }
        else if(comparisonValue > 0)
        {
            return Constants.HexColorGreen;
        }

        return Constants.HexColorRed;
    }

    #endregion
}
