/*
 * Runs the staff roster dialog. A tab button sets which person type is listed, reloads the
 * StaffListController from StaffManager's list for that type and selects the first row. Selecting
 * a row, whether from a tab, a list click or after firing, closes the equippable-items panel,
 * clears then resets the video-action target, stores the index and refreshes the detail panel.
 * Equip and slot-click callbacks from the detail panel refresh that panel, redraw the list or fill
 * the items panel, and showing the dialog always opens on the doctors tab.
 */
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

public class StaffPanelController : UISingleton<StaffPanelController>
{
  public StaffListSelectionPanel        SelectedStaffInfoPanel;
  public StaffListController            StaffListController;
  public EquippableItemsListPanel       EquippableItemsPanel;
  /// <summary>
  /// Holds the PersonType default until a tab is chosen; OnShow sets it to Doctor.
  /// </summary>
  private PersonType                    currentListMode;
  public EquipmentSlotUIItem            BoosterSlotUIItem;
  private StaffBoosterSlot              boosterSlot;

  // Doozy UI elements
  private static string[] DoozyUIElements =
  {
    "staff_overview_list_dialog", 
    "staff_list_mask",
    "room_info_equipment_card", 
  };

  /// <summary>
  /// Always read through the list controller, so it follows the selected index and is null when the
  /// list is empty.
  /// </summary>
  private Staff selectedStaff
  {
    get { return StaffListController.GetSelectedStaff(); }
  }

  protected override void Init()
  {
    base.Init();
    SelectedStaffInfoPanel.AddEquipAction(EquipAction);
    SelectedStaffInfoPanel.AddEquipmentSlotClickAction(EquipmentSlotClicked);
  }

  void Start()
  {
    boosterSlot = new StaffBoosterSlot();
  }
  public void RefreshStaffList()
  {
    var currentStaffList = GetDisplayedStaffList();
    // Null only when the type has no list in StaffManager, which also logs a message; the
    // displayed list is then left as it was.
    if (currentStaffList == null) return;

    StaffListController.ReloadData(currentStaffList);
  }

  // For lazy lookups and optimization, should store the current list rather than query many times
  private List<Staff> GetDisplayedStaffList()
  {
    StaffManager staffManager = StaffManager.Instance;
    return staffManager.GetStaffMembersOfType(currentListMode);
  }

  private void SelectFirstAndRefresh()
  {
    RefreshStaffList();
    StaffListItemClicked(0);
  }

  public void StaffListItemClicked(int listIndex)
  {
    DeselectCurrentItem();
    StaffListController.SetSelectedIndex(listIndex);
    SelectedStaffInfoPanel.Refresh(selectedStaff);
    StaffStatsVideoActionButton.SetTargetedStaff(selectedStaff);
  }

  private void EquipmentSlotClicked(EquipmentSlotUIItem slotItem)
  {
    EquippableItemsPanel.Refresh(slotItem);
  }

  private void EquipAction(EquipmentSlotUIItem slotItem)
  {
    SelectedStaffInfoPanel.Refresh(selectedStaff);
    // ReloadView keeps the scroll position while redrawing rows, so the list card reflects the new
    // equipment too.
    StaffListController.ReloadView();

    AchievementsManager.Instance.AddProgress(AchievementType.EquipStaff, 0);
  }

  public void BoosterSlotClicked()
  {
    if (BoosterSlotUIItem == null) return;

    // The single booster slot made in Start is rebound to the selected staff each time, then
    // handed to the UI slot and the items panel.
    boosterSlot.Init(selectedStaff);
    BoosterSlotUIItem.Init(boosterSlot);
    EquippableItemsPanel.Refresh(BoosterSlotUIItem);
  }

  public void ShowDoctorsButtonClicked()
  {
    currentListMode = PersonType.Doctor;
    SelectFirstAndRefresh();
  }

  public void ShowHandymenButtonClicked()
  {
    currentListMode = PersonType.Handyman;
    SelectFirstAndRefresh();
  }

  public void ShowNursesButtonClicked()
  {
    currentListMode = PersonType.Nurse;
    SelectFirstAndRefresh();
  }

  public void FireButtonClicked()
  {
    System.Action updateUIFunction = () =>
    {
      RefreshStaffList(); // Update the list that we were looking at

      // After firing the row at index 3, the reloaded list selects index 2; firing the first row
      // gives -1, which SetSelectedIndex turns into 0.
      StaffListItemClicked(StaffListController.GetSelectedIndex() - 1); // Select the element above the current index
    };

    StaffUIHelpers.FireButtonClicked(selectedStaff, updateUIFunction);
  }

  public void RestButtonClicked()
  {
    StaffUIHelpers.RestButtonClicked(selectedStaff);
    SelectedStaffInfoPanel.Refresh(selectedStaff);  
  }

  public void GoToCurrentStaffButtonClicked()
  {
    if (selectedStaff != null)
    {
      GeneralUIHelpers.SelectPerson(selectedStaff);
      ToggleVisibility(false);
    }
  }

  public void ToggleVisibility(bool flag)
  {
    for (int i = 0; i < DoozyUIElements.Length; ++i)
    {
      UIUtil.ShowHideUiElement(DoozyUIElements[i], flag, false);
    }

    if (flag)
    {
      OnShow();
    }
  }

  public void OnShow()
  {
    ShowDoctorsButtonClicked();
  }

  private void DeselectCurrentItem()
  {
    if (EquippableItemsPanel != null)
    {
      EquippableItemsPanel.ToggleVisibility(false);
    }

    // Clearing the target first means an empty list leaves no stale staff on the video button,
    // since StaffListItemClicked then sets it to null again.
    StaffStatsVideoActionButton.SetTargetedStaff(null);
  }
}
