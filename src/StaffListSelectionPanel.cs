/*
 * Detail panel for one staff member. Refresh stores the staff, activates the panel and fills the
 * name, short description, portrait, attributes, status and equipment slots, or deactivates the
 * panel when given null. FixedUpdate then re-evaluates the rest, back-to-work and fire buttons and
 * the status panel every physics step, so they follow changes without another Refresh. Controllers
 * register their equip and slot-click callbacks on every slot through the two Add methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class StaffListSelectionPanel : MonoBehaviour
{
  public TextMeshProUGUI            SelectedStaffName;
  public TextMeshProUGUI            SelectedStaffStatus;
  public Image                      SelectedStaffPortrait;
  public StaffAttributesPanel       StaffAttributesPanel;
  public StaffStatusPanel           StaffStatusPanel;
  public GameObject                 BackToWorkButton;
  public GameObject                 RestButton;
  public GameObject                 FireButton;
  public TextMeshProUGUI            BackToWorkText;
  public List<EquipmentSlotUIItem>  EquipmentSlots;
  private Staff                     selectedStaff;

  private void FixedUpdate()
  {
    RefreshRestAndBackToWorkButtons();
    StaffStatusPanel.Refresh(selectedStaff);
  }

  public void Refresh(Staff selectedStaff)
  {
    if (selectedStaff == null)
    {
      // The stored staff is left as it was here; the inactive object simply stops receiving
      // FixedUpdate.
      gameObject.SetActive(false);
      return;
    }

    this.selectedStaff = selectedStaff;
    gameObject.SetActive(true);

    if (SelectedStaffName != null)
    {
      string  name = selectedStaff.GetName();
      this.SelectedStaffName.text = name;
    }

    if (SelectedStaffStatus != null)
    {
      string status = selectedStaff.GetShortDescription();
      this.SelectedStaffStatus.text = status;
    }

    if (SelectedStaffPortrait != null)
    {
      int portraitIndex = selectedStaff.GetPortraitIndex();
      // The sprite is resolved from person type, gender and the staff's portrait index rather than
      // read from the staff directly.
      SelectedStaffPortrait.sprite = PersonManager.GetStaffPortrait(selectedStaff.PersonType, selectedStaff.Gender, portraitIndex);
    }

    RefreshRestAndBackToWorkButtons();
    StaffAttributesPanel.Refresh(selectedStaff, true);
    StaffStatusPanel.Refresh(this.selectedStaff);
    RefreshEquipmentSlots();
  }

  private void RefreshRestAndBackToWorkButtons()
  {
    if (selectedStaff == null) return;

    // The back-to-work text is rebuilt only while resting; it shows the happiness the staff would
    // lose plus a sad-face icon.
    if (BackToWorkText != null && selectedStaff.IsResting == true)
    {
      int happinessLoss = selectedStaff.GetHappinessLossFromForceBackToWork();
      string backToWorkPopupText = string.Format(LocalizationManager.GetText("STAFF_DIALOG_BACKTOWORK_TEXT"), happinessLoss, UIUtil.GetInlineIcon(UIUtil.IconType.SadFace));
      BackToWorkText.text = backToWorkPopupText;
    }

    bool showRestButtonRoomAccessible = StaffUIHelpers.CanDisplayRestButton(selectedStaff);

    // Resting and allowed to rest shows only back-to-work; not resting and allowed shows rest;
    // when rest is not allowed neither shows. Fire shows whenever the staff is not resting.
    if (BackToWorkButton != null)
    {
      BackToWorkButton.SetActive(selectedStaff.IsResting && showRestButtonRoomAccessible);
    }
    if (RestButton != null)
    {
      RestButton.SetActive(!selectedStaff.IsResting && showRestButtonRoomAccessible);
    }
    if (FireButton != null)
    {
      FireButton.SetActive(!selectedStaff.IsResting);
    }
  }

  private void RefreshEquipmentSlots()
  {
    if (EquipmentSlots == null || selectedStaff == null || selectedStaff.EquipmentSlots == null) return;

    for (int i = 0; i < EquipmentSlots.Count && i < selectedStaff.EquipmentSlots.Count; ++i)
    {
      EquipmentSlotUIItem uiItem = EquipmentSlots[i];
      if (uiItem != null)
      {
        IEquipmentSlot slot = selectedStaff.EquipmentSlots[i];
        uiItem.Init(slot);
        uiItem.Refresh();
      }
    }
  }
  public void AddEquipAction(Action<EquipmentSlotUIItem> equipAction)
  {
    // EquipmentSlots must be assigned by the time this runs, and each non-null slot receives the
    // same callback.
    for (int i = 0; i < EquipmentSlots.Count; ++i)
    {
      if (EquipmentSlots[i] != null)
      {
        EquipmentSlots[i].AddOnEquipItemAction(equipAction);
      }
    }
  }

  public void AddEquipmentSlotClickAction(Action<EquipmentSlotUIItem> clickAction)
  {
    for (int i = 0; i < EquipmentSlots.Count; ++i)
    {
      if (EquipmentSlots[i] != null)
      {
        EquipmentSlots[i].AddOnClickAction(clickAction);
      }
    }
  }
}
