/*
 * Drives the hiring screen: a list of candidate cards plus a detail panel for the selected
 * candidate, for the staff type chosen by tab or by the room slot that opened the screen. Init
 * builds a fixed pool of cards once. Refresh binds the pool to the current list from
 * StaffHiringManager, selects the first card and updates the title. A hire starts from the detail
 * panel's button: TryToHire checks the inactive staff limit and takes payment, the manager turns
 * the candidate into staff, and the screen hides and returns to the room staff view.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StaffHiringUIController : MonoBehaviour {

    PersonType currentHiringMode;
    public GameObject HiringListParentPanel;
    public GameObject HireContent;
    public GameObject EmptyHiringListContent;
    public Transform RefreshCard;
    public TabButtonGroupController TabController;
    /// <summary>
    /// Names of the UI elements that ToggleVisibility shows or hides together.
    /// </summary>
    static readonly string[] DoozyUIElements = { "hiring_list_panel", "hiring_list_mask" };

    /// <summary>
    /// Card pool created once in Init, with one card per doctor slot. Lists longer than the pool
    /// are cut off when bound.
    /// </summary>
    private List<StaffHiringListItem> StaffHireSelectionButtons;
    public TextMeshProUGUI HiringTitleLabel;
    public TextMeshProUGUI ListRefreshTimeLabel;
    public TextMeshProUGUI InstantRefreshListCostLabel;
    public StaffHireSelectionPanel StaffSelectedPanel;

    /// <summary>
    /// The slot that opened the screen, set by ShowHiringListForSlot and used to reopen that room
    /// on return.
    /// </summary>
    private RoomStaffSlot currentSlot;
    private StaffHiringListItem currentSelectedItem;

    bool initialized;

    /// <summary>
    /// The flag makes repeated calls do nothing, so the pool is built only once.
    /// </summary>
    private void Init() {
        if (initialized) {
            return;
        }
        StaffHireSelectionButtons = new List<StaffHiringListItem>();
        Action<StaffContainer> clickAction = HireListItemClicked;
        for (var i = 0; i < HossimSettings.HiringListDoctors; i++) {
            GameObject instance = Instantiate(ResourcesManager.Instance.HiringListItemPrefab, HiringListParentPanel.transform.position, Quaternion.identity);
            // Parenting with worldPositionStays false keeps the prefab's local layout under the
            // list panel.
            instance.transform.SetParent(HiringListParentPanel.transform, false);
            var ctrl = instance.GetComponent<StaffHiringListItem>();
            StaffHireSelectionButtons.Add(ctrl);
        }
        // set refresh card to be last
        this.RefreshCard.SetAsLastSibling();
        // The detail panel's hire button is what starts a hire.
        StaffSelectedPanel.AddOnClickAction(clickAction);
        initialized = true;
    }

    private void Awake() {
        Init();
    }

    /// <summary>
    /// Runs every physics step, which keeps the countdown, the affordability colour and the
    /// empty-list state current without any other trigger.
    /// </summary>
    private void FixedUpdate() {
        RefreshInstantTimeAndCostLabels();
        RefreshPanels();
    }

    private void RefreshInstantTimeAndCostLabels() {
        // Nothing is formatted while the countdown label is hidden.
        if (!this.ListRefreshTimeLabel.gameObject.activeInHierarchy) {
            return;
        }
        if (this.ListRefreshTimeLabel != null) {
            string totalSeconds = StringUtil.GetTimeString(StaffHiringManager.RefreshTimer.TimeRemaining, true);
            this.ListRefreshTimeLabel.text = string.Format(LocalizationManager.GetText("UI_HIRINGLIST_LISTREFRESHESIN_TEXT"), totalSeconds);
        }
        if (this.InstantRefreshListCostLabel != null) {
            int instantListRefreshCost = HossimSettings.InstantStaffListRefreshCost;
            // Red marks a price the player cannot pay in premium currency.
            string color = (PlayerProfile.CurrentPlayer.CanPay(instantListRefreshCost, Currency.Premium)) ? Constants.HexColorWhite : Constants.HexColorRed;
            string restDurationString = UIUtil.GetColoredText(color, instantListRefreshCost.ToString());
            this.InstantRefreshListCostLabel.text = restDurationString;
        }
    }

    /// <summary>
    /// Order matters here. The cards must be rebound before RefreshSelectedStaff selects the first
    /// one, so that selection opens the new list's first candidate.
    /// </summary>
    private void Refresh() {
        RefreshPanels();
        RefreshStaffSelectionList();
        RefreshSelectedStaff();
        RefreshTitle();
    }

    private void RefreshTitle() {
        if (this.HiringTitleLabel != null) {
            string staffSelectionTitle = LocalizationManager.GetText("UI_HIRINGLIST_HIRINGLIST_HEADLINE");
            string staffTypeText = string.Empty;
            if (this.currentHiringMode == PersonType.Doctor) {
                staffTypeText = LocalizationManager.GetText("PERSON_TYPE_DOCTOR_PLURAL");
            } else if (this.currentHiringMode == PersonType.Nurse) {
                staffTypeText = LocalizationManager.GetText("PERSON_TYPE_NURSE_PLURAL");
            } else if (this.currentHiringMode == PersonType.Handyman) {
                staffTypeText = LocalizationManager.GetText("PERSON_TYPE_HANDYMAN_PLURAL");
            }
            this.HiringTitleLabel.text = staffSelectionTitle + " - " + staffTypeText;
        }
    }

    /// <summary>
    /// Selecting the first card runs its Select, which calls back into SelectStaff and opens the
    /// detail panel. An empty list closes the panel instead.
    /// </summary>
    private void RefreshSelectedStaff() {
        if (this.currentSelectedItem != null) {
            this.currentSelectedItem.Deselect();
        }
        if (this.CurrentHiringList.Count > 0) {
            this.currentSelectedItem = StaffHireSelectionButtons[0];
            this.currentSelectedItem.Select();
        } else {
            this.currentSelectedItem = null;
            this.StaffSelectedPanel.Close();
        }
    }

    /// <summary>
    /// The activeSelf checks skip SetActive when the state already matches, which matters because
    /// this also runs every fixed step.
    /// </summary>
    private void RefreshPanels() {
        if (this.CurrentHiringList.Count > 0 && !this.HireContent.activeSelf) {
            this.HireContent.SetActive(true);
            this.EmptyHiringListContent.SetActive(false);
        } else if (CurrentHiringList.Count == 0 && !this.EmptyHiringListContent.activeSelf) {
            this.HireContent.SetActive(false);
            this.EmptyHiringListContent.SetActive(true);
        }
    }
    
    private void RefreshStaffSelectionList() {
        // Deactivate the data items in the list
        for (var i = 0; i < this.StaffHireSelectionButtons.Count; i++) {
            StaffHiringListItem currentControl = this.StaffHireSelectionButtons[i];
            currentControl.gameObject.SetActive(false);
        }
        // Assign new data and active them
        List<StaffContainer> list = CurrentHiringList;
        if (list == null) {
            return;
        }
        for (int i = 0; i < list.Count && i < StaffHireSelectionButtons.Count; i++) {
            StaffHiringListItem currentControl = this.StaffHireSelectionButtons[i];
            currentControl.Init(list[i]);
            currentControl.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// On failure, the message is chosen by rechecking the limit. A full inactive list explains the
    /// refusal, and any other failure is shown as missing money.
    /// </summary>
    public void HireListItemClicked(StaffContainer staffCont) {
        if (staffCont == null) {
            return;
        }
        if (this.TryToHire(staffCont)) {
            StaffHiringManager.HireStaff(staffCont);
            Refresh();
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
            ToggleVisibility(false);
            ReturnToRoomStaffSelection();
        } else {
            string message = string.Empty;
            if (this.InactiveStaffLimitReached()) {
                message = LocalizationManager.GetText("UI_HIRINGLIST_TOOMANYHIRED_MESSAGE");
            } else {
                message = LocalizationManager.GetText("NO_MONEY_INFO_TEXT");
            }
            UIController.Instance.ShowInfoMessage(message);
        }
    }

    /// <summary>
    /// The limit is checked before Pay, so no charge is taken when the roster is full. The money
    /// display and the analytics event follow only a successful payment.
    /// </summary>
    private bool TryToHire(StaffContainer container) {
        if (container == null) {
            return false;
        }
        // check if player has enough room for more staff
        if (this.InactiveStaffLimitReached()) {
            return false;
        }
        int amount = container.GetStaffCost();
        var currency = container.GetStaffCurrency();
        if (PlayerProfile.CurrentPlayer.Pay(amount, currency)) {
            UIController.Instance.PlayerReceivedMoney(-amount);
            var parameters = AlleTro.Analytics.EventDefinitions.CreatePurchaseParams("Staff", "StaffHire", container.PersonType.ToString(), AlleTro.Analytics.EventDefinitions.GetCurrencyParams(amount, currency));
            AnalyticsManager.SendAlleTroBalanceChangeEvent(parameters);
            return true;
        }
        return false;
    }

    /// <summary>
    /// A null list counts as full and blocks hiring. Only inactive staff of the current mode's type
    /// are counted. For example, with a maximum of 5 and 5 inactive doctors, the limit is reached.
    /// </summary>
    private bool InactiveStaffLimitReached() {
        if (this.CurrentInactiveStaffList == null) {
            return true;
        }
        int currentInactiveCount = this.CurrentInactiveStaffList.Count;
        bool limitReached = currentInactiveCount >= HossimSettings.MaxNumberOfInactiveStaff;
        return limitReached;
    }

    /// <summary>
    /// Paid in premium currency. On success, GenerateNewHiringLists supplies new lists and a
    /// restarted timer before the screen is redrawn.
    /// </summary>
    public void InstantRefreshListButtonClicked() {
        int instantListRefreshCost = HossimSettings.InstantStaffListRefreshCost;
        if (PlayerProfile.CurrentPlayer.Pay(instantListRefreshCost, Currency.Premium)) {
            StaffHiringManager.GenerateNewHiringLists();
            Refresh();
            UIController.Instance.PlayerReceivedPremiumMoney(-instantListRefreshCost);
            var additionalParams = AlleTro.Analytics.EventDefinitions.CreatePurchaseParams("Staff", "StaffListRefresh", string.Empty, AlleTro.Analytics.EventDefinitions.GetDiamondParams(instantListRefreshCost));
            AnalyticsManager.SendAlleTroBalanceChangeEvent(additionalParams);
        }
    }

    // called from tab button widget
    public void ChangeHiringListButtonClicked(int personType) {
        try {
            // The int from the tab widget is cast to PersonType. The mode switch refreshes the
            // screen before the tab highlight moves.
            this.ChangeHiringMode((PersonType)personType);
            this.TabController.TabButtonClicked(GetTabButtonIndex((PersonType)personType));
        }
        catch (InvalidCastException e) {
            Debug.LogError("Bad hiring mode code passed : " + personType);
            Debug.LogError(e.StackTrace);
        }
    }

    /// <summary>
    /// Remembers the slot and switches to the staff type that slot needs, so only matching
    /// candidates are listed.
    /// </summary>
    public void ShowHiringListForSlot(RoomStaffSlot slot) {
        if (slot == null) {
            return;
        }
        this.currentSlot = slot;
        this.ChangeHiringMode(slot.GetStaffMemberType());
        this.TabController.TabButtonClicked(GetTabButtonIndex(slot.GetStaffMemberType()));
    }

    private void ChangeHiringMode(PersonType personType) {
        this.currentHiringMode = personType;
        Refresh();
    }

    public void OnShow() {
        Refresh();
    }

    /// <summary>
    /// Reopens the remembered room's details when there is one, then shows the room staff view on
    /// its unassigned staff tab.
    /// </summary>
    public void ReturnToRoomStaffSelection() {
        if (this.currentSlot != null) {
            GameController.Instance.DetailsTapped(this.currentSlot.Room);
        }
        UIController.Instance.RoomStaffUIController.Refresh(0);
        UIController.Instance.RoomStaffUIController.ChangeTabUnassignedStaffList();
        UIController.Instance.RoomStaffUIController.ToggleVisibility(true);
    }

    public void ToggleVisibility(bool flag) {
        for (int i = 0; i < DoozyUIElements.Length; i++) {
            UIUtil.ShowHideUiElement(DoozyUIElements[i], flag);
        }
    }

    /// <summary>
    /// Any mode other than Doctor or Nurse falls back to the handyman list.
    /// </summary>
    private List<StaffContainer> CurrentHiringList {
        get {
            if (this.currentHiringMode == PersonType.Doctor) {
                return StaffHiringManager.DoctorSelection;
            } else if (this.currentHiringMode == PersonType.Nurse) {
                return StaffHiringManager.NurseSelection;
            }
            return StaffHiringManager.HandymanSelection;
        }
    }

    private List<Staff> CurrentInactiveStaffList {
        get {
            return StaffManager.Instance.GetInactiveStaffMembersOfType(this.currentHiringMode);
        }
    }

    /// <summary>
    /// Returns 0, 1 and 2 for doctor, nurse and handyman. Any other type gives -1.
    /// </summary>
    private int GetTabButtonIndex(PersonType personType) {
        if (personType == PersonType.Doctor) {
            return 0;
        }
        if (personType == PersonType.Nurse) {
            return 1;
        }
        if (personType == PersonType.Handyman) {
            return 2;
        }
        return -1;
    }

    /// <summary>
    /// The previous card is deselected only when a different card is picked, so re-clicking the
    /// selected card does not deselect it here.
    /// </summary>
    public void SelectStaff(StaffContainer container, StaffHiringListItem listItem) {
        if (this.currentSelectedItem != null && this.currentSelectedItem != listItem) {
            this.currentSelectedItem.Deselect();
        }
        this.currentSelectedItem = listItem;
        this.StaffSelectedPanel.Open(container);
    }
}
