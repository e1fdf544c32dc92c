/*
 * Drives the room upgrade panel for whichever room GameController has selected. While the panel is
 * shown, FixedUpdate calls Refresh on every fixed step. Refresh always redraws name, level, icon
 * and current stats with next-level gains appended. It then switches between the in-progress view,
 * with the instant-finish premium cost and a progress bar, and the normal view, with gold,
 * blueprint and time costs plus lock messages. The upgrade button pays normally or goes through a
 * missing-resources dialog and grants experience through DoUpgrade; the instant-finish button
 * completes a running upgrade for premium currency.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using AlleTro.Analytics;

public class RoomUpgradeUIController : MonoBehaviour
{
    public TextMeshProUGUI RoomNameText;
    public UnityEngine.UI.Image RoomIcon;
    public TextMeshProUGUI RoomLevelText;
    public TextMeshProUGUI NextRoomLevelText;

    // RoomInfoPanel
    public TextMeshProUGUI StatTreatmentTimeText;
    public TextMeshProUGUI StatIncomePerPatientText;
    public TextMeshProUGUI StatStoredMoneyText;
    public DoozyUI.UIElement NormalElementsPanel;
    public GameObject UpgradeCostPanel;

    // NormalUpgradePanel
    public TextMeshProUGUI DataUpgradeTimeText;
    public TextMeshProUGUI DataUpgradeCostText;
    public TextMeshProUGUI DataBlueprintsText;
    public TextMeshProUGUI UpgradeInfoText;
    public GameObject UpgradeButton;

    // UpgradeInProgress
    public DoozyUI.UIElement UpgradeProgressPanel;
    public TextMeshProUGUI UpgradeInProgressLabel;
    public LoaderBar UpgradeProgressBar;
    public TextMeshProUGUI InstantFinishCostLabel;

    /// <summary>
    /// Named UI elements that ToggleVisibility shows or hides together.
    /// </summary>
    private static readonly string[] DoozyUIElements = new string[]
    {
        "upgrade_simple", "upgrade_simple_mask"
    };

    /// <summary>
    /// Gates the per-step refresh; only ToggleVisibility, OnShow and OnHide change it.
    /// </summary>
    private bool panelShown;

    #region Unity Hooks

    /// <summary>
    /// Refreshing on every fixed step keeps countdowns, progress and affordability colors current
    /// while the panel is open.
    /// </summary>
    private void FixedUpdate()
    {
        if (panelShown)
        {
            UpdateStep();
        }
    }

    #endregion  // Unity Hooks

    private void UpdateStep()
    {
        if (GameController.Instance.CurrentRoom == null)
            return;

        Refresh();
    }

    public void Refresh()
    {
        Room currentRoom = GameController.Instance.CurrentRoom;
        if (currentRoom == null)
            return;

        RefreshBasicRoomInfo(currentRoom);

        // Upgrade state decides which half of the panel is visible; the basic info above is drawn
        // in both cases.
        if (currentRoom.IsBeingUpgraded)
        {
            RefreshDuringUpgrade(currentRoom);
        }
        else
        {
            RefreshNormal(currentRoom);
        }
    }

    private void RefreshDuringUpgrade(Room currentRoom)
    {
        RefreshInstantFinishCostLabel(currentRoom);
        RefreshUpgradeTimerLabel(currentRoom);
        // The progress panel is toggled only when the in-progress label reference is assigned.
        if (UpgradeInProgressLabel != null)
            UIUtil.ShowHideUiElement(UpgradeProgressPanel, true);

        UIUtil.ShowHideUiElement(NormalElementsPanel, false);
    }

    private void RefreshNormal(Room currentRoom)
    {
        RefreshUpgradeCost(currentRoom);
        if (UpgradeInProgressLabel != null)
            UIUtil.ShowHideUiElement(UpgradeProgressPanel, false);

        UIUtil.ShowHideUiElement(NormalElementsPanel, true);
    }

    #region Refresh

    private void RefreshBasicRoomInfo(Room currentRoom)
    {
        if (currentRoom == null)
            return;

        bool isMaxLevel = currentRoom.IsMaxLevel();
        
        // Level is stored zero-based, so a room with Level 2 is displayed as level 3 and its next
        // level as 4.
        int roomLevel = currentRoom.Level + 1;
        string roomName = RoomDefinition.GetRoomName(currentRoom.RoomType);

        // Icons
        if (RoomLevelText != null)
        {
            RoomLevelText.text = string.Format(
                LocalizationManager.GetText("LEVEL_TEXT"), roomLevel);
        }

        if (NextRoomLevelText != null)
        {
            // At max level the next-level label repeats the current level rather than showing one
            // beyond it.
            string nextLevelText = (!isMaxLevel) ? (roomLevel + 1).ToString() : roomLevel.ToString();
            NextRoomLevelText.text = nextLevelText;
        }

        if (RoomIcon != null)
        {
            Sprite roomIcon = RoomDefinition.GetRoomIcon(currentRoom.RoomType);
            RoomIcon.sprite = roomIcon;
        }

        if (RoomNameText != null)
        {
            if (isMaxLevel)
            {
                string roomNameLabel = string.Format(
                    LocalizationManager.GetText("ROOM_MISC_ROOMTYPELEVEL_TEXT"), roomName, roomLevel);
                RoomNameText.text = roomNameLabel;
            }
            else
            {
                string levelUpString = string.Format(
                    LocalizationManager.GetText("ROOM_UPGRADE_UPGRADETOLEVEL_TEXT"),
                    roomName, (roomLevel + 1).ToString());
                RoomNameText.text = levelUpString;
            }
        }

        // Stats must be written before RefreshRoomGains, which appends to the same texts with +=.
        // Reversed, the gains would be overwritten; without the reset, suffixes would pile up on
        // each refresh.
        RefreshRoomStats(currentRoom);

        RoomDefinition.RoomLevelDefinition nextLevel = GetNextUpgradeLevel(currentRoom);
        RefreshRoomGains(currentRoom, nextLevel);
    }

    /// <summary>
    /// Button visibility follows IsUpgradePossible separately from the text. At max level the cost
    /// panel hides and a max-level message shows. Otherwise the cost panel shows and a lock message
    /// appears only below the required player level; with no message the info text is hidden.
    /// </summary>
    private void RefreshUpgradeCost(Room currentRoom)
    {
        if (currentRoom == null)
            return;

        bool isMaxLevel = currentRoom.IsMaxLevel();

        RoomDefinition.RoomLevelDefinition nextLevel = GetNextUpgradeLevel(currentRoom);

        string upgradeInfoText = null;

        bool isUpgradePossible = currentRoom.IsUpgradePossible();
        UpgradeButton.gameObject.SetActive(isUpgradePossible);

        if (isMaxLevel)
        {
            upgradeInfoText = LocalizationManager.GetText("ROOM_UPGRADE_ROOMISMAXLVL_TEXT");
            UpgradeCostPanel.gameObject.SetActive(false);
        }
        else if (nextLevel != null)
        {
            int roomLevelReq = nextLevel.GetRequiredLevel(currentRoom.RoomType);
            if (PlayerProfile.CurrentPlayer.Level < roomLevelReq)
            {
                // The required level is converted to the number the player sees before being shown
                // in yellow.
                int roomAdvisorLevelReq = PlayerProfile.GetUserDisplayLevel(roomLevelReq);
                upgradeInfoText = string.Format(
                    LocalizationManager.GetText("GENERIC_ALERT_LOCKED_REACHLEVEL"),
                    UIUtil.GetColoredText(Constants.HexColorYellow, roomAdvisorLevelReq.ToString()));
            }
            UpdateTimeCostLabel(currentRoom, nextLevel);
            UpgradeCostPanel.gameObject.SetActive(true);
        }

        if (UpgradeInfoText != null)
        {
            if (upgradeInfoText != null)
            {
                UpgradeInfoText.text = upgradeInfoText;
            }
            UpgradeInfoText.gameObject.SetActive(upgradeInfoText != null);
        }
    }

    /// <summary>
    /// Upgrade time comes from the room's current stored level. Blueprints show as owned/needed,
    /// with the owned count red when short, so 3 owned of 5 gives a red 3 followed by /5; they stay
    /// blank when the level needs none.
    /// </summary>
    private void UpdateTimeCostLabel(Room room, RoomDefinition.RoomLevelDefinition nextLevel)
    {
        if (nextLevel == null || room == null)
            return;

        string moneyColor = PlayerProfile.CurrentPlayer.CanPay(nextLevel.UpgradeCost, Currency.Regular) ?
            Constants.HexColorYellow : Constants.HexColorRed;
        int goldCost = nextLevel.UpgradeCost;
        string goldCostString = UIUtil.GetMoneyBasedColoredText(goldCost, Currency.Regular);
        float upgradeTime = RoomManager.GetRoomUpgradeTime(room.Level);
        string timeString = StringUtil.GetTimeString(upgradeTime);
        string blueString = string.Empty;

        if (nextLevel != null)
        {
            int blueprintCost = nextLevel.BlueprintCost;
            if (blueprintCost > 0)
            {
                bool haveEnoughBlueprints = Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Misc_Blueprint) >= blueprintCost;
                string blueprintMoneyColor = haveEnoughBlueprints ? Constants.HexColorYellow : Constants.HexColorRed;
                blueString = UIUtil.GetColoredText(blueprintMoneyColor, Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Misc_Blueprint).ToString()) + "/" + blueprintCost;
            }
        }

        DataUpgradeTimeText.text = timeString;
        DataUpgradeCostText.text = goldCostString;
        DataBlueprintsText.text = blueString;
    }

    private void RefreshRoomStats(Room room)
    {
        if (room == null)
            return;

        if (StatTreatmentTimeText == null || StatIncomePerPatientText == null
            || StatStoredMoneyText == null)
        {
            return;
        }

        // Base values only; the next-level deltas are appended afterwards by RefreshRoomGains.
        string timeString = StringUtil.GetTimeString(room.BaseTreatmentTime);

        string incomeString = room.BaseTreatmentIncome.ToString();
        string storedmoneyString = room.MaxStoredMoney.ToString();

        StatTreatmentTimeText.text = timeString;
        StatIncomePerPatientText.text = incomeString;
        StatStoredMoneyText.text = storedmoneyString;
    }

    /// <summary>
    /// Each gain is appended in light green only when present: the time reduction as a minus sign
    /// and its absolute value, so -30 and 30 both display as a 30-second reduction, and income and
    /// storage as +n when positive.
    /// </summary>
    private void RefreshRoomGains(Room currentRoom, RoomDefinition.RoomLevelDefinition nextLevel)
    {
        if (StatTreatmentTimeText == null || StatIncomePerPatientText == null
            || StatStoredMoneyText == null)
        {
            return;
        }

        string timeDiffString = string.Empty;
        if (nextLevel != null && nextLevel.TimeReduction != 0)
        {
            int timeDiff = Mathf.Abs(nextLevel.TimeReduction);
            string timeDiffText = StringUtil.GetTimeString(timeDiff);
            timeDiffString = UIUtil.GetColoredText(Constants.HexColorLightGreen,
                string.Format("-{0}", timeDiffText));
        }

        string incomeDiffString = string.Empty;
        if (nextLevel != null && nextLevel.IncomeBonus > 0)
        {
            incomeDiffString = UIUtil.GetColoredText(Constants.HexColorLightGreen,
                string.Format("+{0}", nextLevel.IncomeBonus));
        }

        string storageDiffString = string.Empty;
        if (nextLevel != null && nextLevel.StorageIncrease > 0)
        {
            storageDiffString = UIUtil.GetColoredText(Constants.HexColorLightGreen,
                string.Format("+{0}", nextLevel.StorageIncrease));
        }

        StatTreatmentTimeText.text += timeDiffString;
        StatIncomePerPatientText.text += incomeDiffString;
        StatStoredMoneyText.text += storageDiffString;
    }

    /// <summary>
    /// Premium cost is derived from the upgrade timer's remaining time and shown white when
    /// affordable, red otherwise; with no upgrade running the label is emptied.
    /// </summary>
    private void RefreshInstantFinishCostLabel(Room room)
    {
        if (InstantFinishCostLabel != null)
        {
            if (room.IsBeingUpgraded)
            {
                int instantCost;
                instantCost = RoomManager.GetRoomInstantUpgradeCost(room.UpgradeTimer.TimeRemaining);
                string regularString = StringUtil.GetPremiumCostString(instantCost, true);
                string colorType;
                colorType = PlayerProfile.CurrentPlayer.CanPay(instantCost, Currency.Premium) ?
                    Constants.HexColorWhite : Constants.HexColorRed;
                string withColor = string.Format(UIUtil.GetColoredText(colorType, regularString));
                InstantFinishCostLabel.text = withColor;
            }
            else
            {
                InstantFinishCostLabel.text = string.Empty;
            }
        }
    }

    private void RefreshUpgradeTimerLabel(Room room)
    {
        if (!room.IsBeingUpgraded)
            return;

        if (UpgradeProgressBar == null)
            return;

        float totalUpgradeTime = RoomManager.GetRoomUpgradeTime(room.Level);
        float timeLeftText = room.UpgradeTimer.TimeRemaining;

        string upgradeTimeLeft = StringUtil.GetTimeString(timeLeftText, true);
        // Fill is the fraction of time left, not elapsed: 600 s remaining of a 2400 s upgrade
        // gives 0.25.
        float fillAmount = (timeLeftText / totalUpgradeTime);
        UpgradeProgressBar.ChangeBarFill(fillAmount);
        UpgradeProgressBar.ChangeText(upgradeTimeLeft);
    }

    #endregion  // Refresh

    #region Button Events

    /// <summary>
    /// The price is recomputed at click time from remaining time. The upgrade finishes only if
    /// payment succeeds, then analytics and the money display update and Refresh redraws the panel.
    /// </summary>
    public void InstanFinishButtonClicked()
    {
        Room currentRoom = GameController.Instance.CurrentRoom;
        if (currentRoom == null)
            return;

        if (currentRoom.IsBeingUpgraded)
        {
            int diamondsCost = RoomManager.GetRoomInstantUpgradeCost(currentRoom.UpgradeTimer.TimeRemaining);

            if (PlayerProfile.CurrentPlayer.Pay(diamondsCost, Currency.Premium))
            {
                currentRoom.FinishUpgrade();

                AnalyticsManager.SendOnlineAnalytics("D_InstantRoomUpgrade",
                    AnalyticsManager.DiamondCostDictionary(diamondsCost));

                var alleTroAnalytics = AlleTro.Analytics.EventDefinitions.CreatePurchaseParams(
                    "Construction", "RoomUpgradeInstant", currentRoom.RoomType.ToString(), AlleTro.Analytics.EventDefinitions.GetDiamondParams(diamondsCost));

                AnalyticsManager.SendAlleTroBalanceChangeEvent(alleTroAnalytics);

                UIController.Instance.PlayerReceivedPremiumMoney(-diamondsCost);
                
                Refresh();
            }
        }
    }

    public void UpgradeButtonClicked()
    {
        Room currentRoom = GameController.Instance.CurrentRoom;
        if (currentRoom == null)
            return;

        if (!currentRoom.IsUpgradePossible())
            return;

        // Looked up before Upgrade is called, so DoUpgrade's experience and cost refer to the
        // level being bought.
        RoomDefinition.RoomLevelDefinition nextLevel = currentRoom.GetNextUpgradeLevel();

        // When unaffordable, the dialog gets the gold cost and the blueprint count; its callback
        // upgrades with Upgrade(false) and DoUpgrade skips the gold display change.
        if (!currentRoom.CanAffordUpgrade())
        {
            int blueprintCost = currentRoom.GetUpgradeBlueprintCost();

            Dictionary<WarehouseItemType, int> resources = new Dictionary<WarehouseItemType, int>()
            {
                { WarehouseItemType.Misc_Blueprint, blueprintCost}
            };

            System.Action callback;
            callback = () =>
            {
                currentRoom.Upgrade(false);
                DoUpgrade(currentRoom, nextLevel, false);
            };

            Debug.Log("Show missing resources");
            GenericAdvisorDialog.Instance.ShowMissingResourcesDialog(currentRoom.GetUpgradeCost(),
                resources, callback, "Construction", "RoomUpgrade", currentRoom.RoomType.ToString());
        }
        else if (currentRoom.Upgrade(true))
        {
            // Reached only when Upgrade(true) reports success, so experience is granted once per
            // upgrade that actually started.
            DoUpgrade(currentRoom, nextLevel, true);
        }
    }

    /// <summary>
    /// Grants and displays the next level's experience reward; the gold change is shown, as minus
    /// the level's UpgradeCost, only when deductCost is true.
    /// </summary>
    private void DoUpgrade(Room currentRoom, RoomDefinition.RoomLevelDefinition nextLevel, bool deductCost)
    {
        if (currentRoom == null || nextLevel == null)
            return;

        int expReward = currentRoom.GetUpgradeExpReward(nextLevel);
        PlayerProfile.CurrentPlayer.ReceiveExp(expReward);
        UIController.Instance.PlayerReceivedExp(expReward);

        if (deductCost)
        {
            int goldCost = nextLevel.UpgradeCost;
            UIController.Instance.PlayerReceivedMoney(-goldCost);
        }
    }

    #endregion  // Button Events
    
    /// <summary>
    /// Looks up the definition following the room's stored zero-based level; a null room yields
    /// null.
    /// </summary>
    private RoomDefinition.RoomLevelDefinition GetNextUpgradeLevel(Room room)
    {
        if (room == null)
            return null;
        
        RoomDefinition.RoomLevelDefinition result =
            RoomDefinition.GetNextRoomLevel(room.RoomType, room.Level);

        return result;
    }

    #region  Visibility

    /// <summary>
    /// Shows or hides every named element and sets panelShown to match, which starts or stops
    /// per-step refreshing.
    /// </summary>
    public void ToggleVisibility(bool flag)
    {
        // Show the relevant UI
        for (int i = 0; i < DoozyUIElements.Length; i++)
        {
            UIUtil.ShowHideUiElement(DoozyUIElements[i], flag);
        }

        panelShown = flag;
    }

    /// <summary>
    /// Unlike ToggleVisibility, this refreshes immediately instead of waiting for the next fixed
    /// step.
    /// </summary>
    public void OnShow()
    {
        panelShown = true;
        Refresh();
    }
    public void OnHide()
    {
        panelShown = false;
    }

    #endregion // Visibility
}
