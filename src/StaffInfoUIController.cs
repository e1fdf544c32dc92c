/*
 * Drives the info view for the person currently selected in the game, and shows it only when that
 * person is a Staff. Init wires the selection panel's equip and slot-click callbacks to this
 * controller. Showing the view runs OnShow, which closes the equippable-items list and refreshes
 * the panel and the video-action target. FixedUpdate hides the view once the current person is no
 * longer a Staff, and slot and booster clicks hand the clicked slot to the items list.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StaffInfoUIController : UISingleton<StaffInfoUIController>
{
  public StaffListSelectionPanel StaffSelectionPanel;
  public EquipmentSlotUIItem BoosterSlotUIItem;
  /// <summary>
  /// Created once in Start and rebound to the current staff on each booster click, so
  /// BoosterSlotClicked relies on Start having run.
  /// </summary>
  private StaffBoosterSlot boosterSlot;
  public EquippableItemsListPanel EquippableItemsList;
  private static readonly string[] DoozyUIElements = new string[]
  {
    "staff_info_ui", "staff_equipment_panel"
  };

  private Staff CurrentStaff
  {
    // The as-cast yields null for any selected person that is not Staff, and every caller treats
    // that as nothing to show.
    get { return GameController.Instance.CurrentPerson != null ? GameController.Instance.CurrentPerson as Staff : null; }
  }

  protected override void Init()
  {
    base.Init();
    StaffSelectionPanel.AddEquipAction(EquipedAction);
    StaffSelectionPanel.AddEquipmentSlotClickAction(EquipmentSlotClicked);
  }

  private void Start()
  {
    boosterSlot = new StaffBoosterSlot();
  }

  private void OnShow()
  {
    if (CurrentStaff == null) return;

    // Make sure the equippable items panel is off
    if (EquippableItemsList != null)
    {
      EquippableItemsList.ToggleVisibility(false);
    }

    Refresh();
  }

  void FixedUpdate()
  {
    if (GameLoopController.ShouldRunUpdate() == false) return;

    if (CurrentStaff == null)
    { 
      // Turn off view
      ToggleVisibility(false);
    }
  }

  private void Refresh()
  {
    if (CurrentStaff == null) return;
    
    StaffSelectionPanel.Refresh(CurrentStaff);
    StaffStatsVideoActionButton.SetTargetedStaff(CurrentStaff);
  }

  private void EquipmentSlotClicked(EquipmentSlotUIItem uiSlot)
  {
    if (uiSlot == null) return;

    EquippableItemsList.Refresh(uiSlot);
  }

  private void EquipedAction(EquipmentSlotUIItem uiSlot)
  {
    StaffSelectionPanel.Refresh(CurrentStaff);
    AchievementsManager.Instance.AddProgress(AchievementType.EquipStaff, 0);
  }

  public void BoosterSlotClicked()
  {
    if (BoosterSlotUIItem == null) return;

    boosterSlot.Init(CurrentStaff);
    BoosterSlotUIItem.Init(boosterSlot);
    EquippableItemsList.Refresh(BoosterSlotUIItem);
  }

  public void RestButtonClicked()
  {
    StaffUIHelpers.RestButtonClicked(CurrentStaff);
  }

  public void FireButtonClicked()
  {
    StaffUIHelpers.FireButtonClicked(CurrentStaff, null);
  }

  public void ToggleVisibility(bool flag)
  {
    for (int i = 0; i < DoozyUIElements.Length; ++i)
    {
      UIUtil.ShowHideUiElement(DoozyUIElements[i], flag, false);
    }

    // The main left and right buttons are hidden while this view is visible and restored when it
    // is hidden.
    UIController.Instance.ToggleMainLeftRightButtons(!flag);

    if (flag)
    {
      OnShow();
    }
  }

  public void OnHide()
  {
    GameController.Instance.RevertToIdle();

    if (EquippableItemsList != null)
    {
      EquippableItemsList.ToggleVisibility(false);
    }
  }
}
