/*
 * One recyclable row in the staff list. Init binds a Staff and redraws the card, its equipment
 * slots, and its status and attribute panels, and FixedUpdate keeps the status panel current. A
 * click reports the row's data index to the StaffPanelController singleton, then calls an optional
 * callback with the bound staff.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class StaffListItem : StaffCardInfoItem
{

  public StaffStatusPanel StaffStatusPanel;

  public List<EquipmentSlotUIItem> EquipmentSlots;

  public Staff Staff;

  /// <summary>
  /// Holds a single callback; AddOnClickAction replaces it rather than adding another.
  /// </summary>
  private Action<Staff> onClickAction;

  private void Awake()
  {
    var button = GetComponentInChildren<Button>();
    if (button != null)
    {
      button.onClick.AddListener(OnClick);
    }
  }

  private void OnClick()
  {
    // Inform the list controller that we were clicked
    UISingleton<StaffPanelController>.Instance.StaffListItemClicked(dataIndex);

    // Also inform external game objects if needed
    if (onClickAction != null)
    {
      onClickAction(Staff);
    }
  } 

  public void FixedUpdate()
  {
    StaffStatusPanel.Refresh(Staff);
  }

  public void Init(Staff staff)
  {
    // A null staff leaves the previously bound staff and display in place.
    if (staff == null) return;

    Staff = staff;

    Refresh();
  }

  protected override void Refresh()
  {
    base.Refresh();

    RefreshEquipmentSlots();

    StaffStatusPanel.Refresh(Staff);
    StaffAttributesPanel.Refresh(Staff, isSelected);
  }

  public void AddOnClickAction(Action<Staff> onClickAction)
  {
    this.onClickAction = onClickAction;
  }

  private void RefreshEquipmentSlots()
  {
    if (EquipmentSlots == null || Staff == null) return;

    // Pairs UI slots with the staff's slots by position up to the shorter list; any extra UI slots
    // keep whatever they showed before.
    for (int i = 0; i < EquipmentSlots.Count && i < Staff.EquipmentSlots.Count; ++i)
    {
      EquipmentSlotUIItem uiItem = EquipmentSlots[i];
      IEquipmentSlot slot = Staff.EquipmentSlots[i];
      uiItem.Init(slot);
      uiItem.Refresh();
    }
  }

  protected override string GetName()
  {
    return Staff.Name;
  }

  protected override UnityEngine.Sprite GetPortrait()
  {
    return Staff.GetPortrait();
  }

  protected override string GetRoomShortName()
  {
    if (Staff.AssignedRoom != null)
    {
      return RoomDefinition.GetRoomShortName(Staff.AssignedRoom.RoomType);
    }

    return string.Empty;
  }

  protected override bool ShouldShowUnassignedImage()
  {
    return Staff.AssignedRoom == null;
  }
}
