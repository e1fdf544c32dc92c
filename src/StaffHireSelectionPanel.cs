/*
 * Detail panel for one hiring candidate. Open stores the container, shows the panel, and fills in
 * the portrait, name, price and attribute panel. The hire button passes the stored container to
 * the single callback set by AddOnClickAction, which replaces any earlier one. With no callback
 * set, a click does nothing.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StaffHireSelectionPanel : MonoBehaviour {

    public Image Portrait;
    public TextMeshProUGUI Name;
    public TextMeshProUGUI HireCost;
    public Button HireButton;
    public StaffAttributesPanel StaffAttributesPanel;

    private StaffContainer assignedContainer;
    private Action<StaffContainer> onClickAction;

    private void Awake() {
        if (this.HireButton != null) {
            this.HireButton.onClick.AddListener(this.OnClick);
        }
    }

    public void Open(StaffContainer container) {
        this.assignedContainer = container;
        this.gameObject.SetActive(true);
        this.Refresh();
    }

    public void Close() {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Relies on Open having stored a container before it runs.
    /// </summary>
    private void Refresh() {
        if (this.Portrait != null) {
            this.Portrait.sprite = this.assignedContainer.GetPortrait();
        }
        if (this.Name != null) {
            this.Name.text = this.assignedContainer.Name;
        }
        RefreshPrice();
        StaffAttributesPanel.Refresh(this.assignedContainer);
    }

    private void RefreshPrice() {
        if (this.HireCost != null) {
            string color = Constants.HexColorWhite;
            string restDurationString = string.Empty;
            if (this.assignedContainer != null) {
                // The price comes from GetStaffCost with regular-currency colouring. If no
                // container is set, the label is left empty.
                restDurationString = UIUtil.GetMoneyBasedColoredText(this.assignedContainer.GetStaffCost(), Currency.Regular);
            }
            this.HireCost.text = restDurationString;
        }
    }

    private void OnClick() {
        if (this.onClickAction != null) {
            this.onClickAction(this.assignedContainer);
        }
    }

    public void AddOnClickAction(Action<StaffContainer> action) {
        this.onClickAction = action;
    }
}
