/*
 * Shows one staff member as a selectable card in the room staff list, bound to the Staff passed to
 * Init: name, portrait, room label, status bars, equipment slots and swap controls. A click
 * selects this item's dataIndex through the room staff controller and then runs an optional
 * per-item callback. The swap button and card appear only while this item is selected and the
 * room's current slot is filled.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StaffSelectionListItem : StaffCardInfoItem
{
    #region Inspector Fields

    public StaffStatusPanel StaffStatusPanel;
    public Button SwapButton;
    public GameObject SwapCard;
    public TextMeshProUGUI AssignedRoomName;
    #endregion

    #region Private Fields
    private Action<Staff> onClickAction;
    public List<EquipmentSlotUIItem> EquipmentSlots;
    private Staff assignedStaff;
    #endregion

    #region Public Properties
    #endregion

    #region Private Properties
    /// <summary>
    /// True when the controller's current room slot already holds someone, which is the case where
    /// assigning from this list becomes a swap rather than filling an empty slot.
    /// </summary>
    private bool ShowSwapButton
    {
        get
        {
            var controller = UIController.Instance.RoomStaffUIController;
            return (controller.CurrentRoomStaff != null);
        }
    }
    #endregion

    #region Methods

    #region Monobehaviour Methods

    private void Start()
    {
        if(this.SwapButton != null)
        {
            this.SwapButton.gameObject.SetActive(false);
            // Hands off to the controller's assign handler, which swaps here because this button
            // is shown only when the slot is occupied.
            this.SwapButton.onClick.AddListener(() => {
                                                    UIController.Instance.RoomStaffUIController.AssignStaffButtonClicked();
                                                });
        }

        Button btn = this.GetComponentInChildren<Button>();
        if(btn != null)
        {
            btn.onClick.AddListener(this.OnClick);
        }
    }
    #endregion

    /// <summary>
    /// A null staff keeps the previously assigned one, so the item still refreshes against its
    /// earlier data.
    /// </summary>
    public void Init(Staff staff)
    {
        if(staff != null)
        {
            this.assignedStaff = staff;
        }

        this.Refresh();
    }

    /// <summary>
    /// Redraws the happiness and energy bars every physics step so they follow live values while
    /// the list is open.
    /// </summary>
    public void FixedUpdate()
    {
        this.StaffStatusPanel.Refresh(this.assignedStaff);
    }

    protected override void Refresh()
    {
        base.Refresh();

        this.RefreshEquipmentSlots();
        this.StaffStatusPanel.Refresh(this.assignedStaff);
        this.StaffAttributesPanel.Refresh(this.assignedStaff, this.isSelected);
        this.RefreshSwapDisplay();
    }

    private void RefreshSwapDisplay()
    {
        if(this.SwapButton != null)
        {
            this.SwapButton.gameObject.SetActive(this.isSelected && this.ShowSwapButton);
        }

        if(this.SwapCard != null)
        {
            this.SwapCard.SetActive(this.isSelected && this.ShowSwapButton);
        }
    }

    private void OnClick()
    {
        // Selection goes through the controller first so its assign button state is updated before
        // the callback runs.
        UIController.Instance.RoomStaffUIController.SelectStaffListItem(this.dataIndex);

        if(this.onClickAction != null)
        {
            this.onClickAction(this.assignedStaff);
        }
    }

    public void AddOnClickAction(Action<Staff> action)
    {
        // Replaces any earlier action; only the last one registered is called.
        this.onClickAction = action;
    }

    public override void Select()
    {
        base.Select();
    }

    public override void Deselect()
    {
        base.Deselect();
    }

    private void RefreshEquipmentSlots()
    {
        if(this.EquipmentSlots == null || this.assignedStaff == null)
            return;

        // Pairs UI and data slots by index up to the shorter list; for example, 3 UI slots and 2
        // data slots refresh only the first two, leaving the third as it was.
        for(int i = 0; i < this.EquipmentSlots.Count && i < this.assignedStaff.EquipmentSlots.Count; i++)
        {
            var slotUI = this.EquipmentSlots[i];
            var slotData = this.assignedStaff.EquipmentSlots[i];
            slotUI.Init(slotData);
            slotUI.Refresh();
        }
    }

    protected override string GetName()
    {
        return this.assignedStaff.GetName();
    }

    protected override Sprite GetPortrait()
    {
        return this.assignedStaff.GetPortrait();
    }

    protected override string GetRoomShortName()
    {
        if(this.assignedStaff.AssignedRoom != null){
            return RoomDefinition.GetRoomShortName(this.assignedStaff.AssignedRoom.RoomType);
        }

        return String.Empty;
    }

    protected override bool ShouldShowUnassignedImage()
    {
        return this.assignedStaff.AssignedRoom == null;
    }
    #endregion
}
