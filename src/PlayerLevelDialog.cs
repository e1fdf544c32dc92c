/*
 * Drives the player level dialog: current and next level, an experience progress bar, cards for
 * rooms and props unlocked at the next level, and a button that grants experience after a video.
 * Init gathers the unlock cards once, then Refresh redraws every part from
 * PlayerProfile.CurrentPlayer. OnShow refreshes again each time the dialog opens. Showing and
 * hiding toggles two named UI elements together and is skipped while a guided tutorial runs.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class PlayerLevelDialog : UISingleton<PlayerLevelDialog> 
{
    private static readonly string[] DoozyUIElements = { "player_level_details_dialog", "player_level_details_dialog_mask" };

    public GameObject upgradeBtn;
    public TextMeshProUGUI CurrentLevelTitle;
    public TextMeshProUGUI MaxLevelReachedText;
    public TextMeshProUGUI CurrentLevelText;
    public TextMeshProUGUI NextLevelText;
    public LoaderBar PlayerExpProgressBar;

    public GameObject NextLevelUnlocksPanel;
    /// <summary>
    /// Filled once in Init from the panel's child cards; RefreshExpUnlockables reuses these fixed
    /// slots, so the number of unlocks shown is capped by how many cards the panel holds.
    /// </summary>
    private List<SimpleItemDisplayCard> NextLevelUnlocks;
    public GameObject MaxLevelInfoPanel;

    protected override void Init(){
        base.Init();
        NextLevelUnlocks = new List<SimpleItemDisplayCard>();
        NextLevelUnlocks.AddRange(NextLevelUnlocksPanel.GetComponentsInChildren<SimpleItemDisplayCard>());
        // Refresh must run after the card list is filled, because RefreshExpUnlockables indexes
        // into NextLevelUnlocks.
        Refresh();
        upgradeBtn.SetActive(PlayerProfile.CurrentPlayer.CanReceiveExp());
    }

    public void Refresh() {
        RefreshCurrentLevelTitle();
        RefreshExpBar();
        RefreshExpUnlockables();
        RefreshLevelText();
    }

    private void RefreshCurrentLevelTitle() {
        if (CurrentLevelTitle != null) {
            string levelText = LocalizationManager.GetText("LEVEL_TEXT");
            string currentPlayerLevelText = string.Format(levelText, PlayerProfile.GetUserDisplayLevel(PlayerProfile.CurrentPlayer.Level));
            CurrentLevelTitle.text = currentPlayerLevelText;
        }
    }

    private void RefreshLevelText() {
        if (CurrentLevelText != null) {
            string currentPlayerLevelStr = PlayerProfile.GetUserDisplayLevel(PlayerProfile.CurrentPlayer.Level).ToString();
            CurrentLevelText.text = UIUtil.GetColoredText(Constants.HexColorGreen, currentPlayerLevelStr);
        }
        if (NextLevelText != null) {
            // Starts from the display form of the current level and adds one only below max level,
            // so at max level both texts show the same number.
            int nextPlayerLevel = PlayerProfile.GetUserDisplayLevel(PlayerProfile.CurrentPlayer.Level);
            if (!PlayerProfile.CurrentPlayer.IsMaxLevel()) {
                nextPlayerLevel++;
            }
            NextLevelText.text = nextPlayerLevel.ToString();
        }
    }

    public void RefreshExpBar() {
        // Returns early when the game loop says updates should not run, leaving the bar as it was.
        if (!GameLoopController.ShouldRunUpdate()) {
            return;
        }
        if (PlayerExpProgressBar != null) {
            string barText;
            float barPercent;
            if (PlayerProfile.CurrentPlayer.IsMaxLevel()) {
                barText = LocalizationManager.GetText("HOSPITAL_MAXLEVEL_TEXT");
                barPercent = 1f;
            } else {
                long currentPlayerExp = PlayerProfile.CurrentPlayer.Experience;
                long intervalStart = PlayerProfile.CurrentPlayer.ExpRequiredForCurrentLevel();
                long intervalEnd = PlayerProfile.CurrentPlayer.ExpRequiredForNextLevel();
                barText = string.Format("{0} / {1}", currentPlayerExp, intervalEnd);
                // The fill is progress within the current level's experience interval, not total
                // experience: 150 exp in an interval of 100 to 300 gives (150-100)/(300-100) =
                // 0.25, while the text reads 150 / 300.
                barPercent = (float)(currentPlayerExp - intervalStart) / (float)(intervalEnd - intervalStart);
            }
            PlayerExpProgressBar.ChangeBarFill(barPercent);
            PlayerExpProgressBar.ChangeText(barText);
        }
    }

    private void RefreshExpUnlockables() {
        bool playerIsMaxLevel = PlayerProfile.CurrentPlayer.IsMaxLevel();

        NextLevelUnlocksPanel.gameObject.SetActive(!playerIsMaxLevel);
        MaxLevelInfoPanel.gameObject.SetActive(playerIsMaxLevel);

        if (playerIsMaxLevel) {
            MaxLevelReachedText.text = LocalizationManager.GetText("LEVELUP_UI_MAXLEVEL_TEXT");
            return;
        } else {
            int nextPlayerLevel = PlayerProfile.CurrentPlayer.Level + 1;
            List<RoomType> roomsUnlockedAtLevel = RoomDefinition.GetRoomsWhichUnlockAtLevel(nextPlayerLevel);
            List<PropType> propsUnlockedAtLevel = PropDefinition.GetPropsWhichUnlockAtLevel(nextPlayerLevel, false);

            int maxItemCount = propsUnlockedAtLevel.Count + roomsUnlockedAtLevel.Count;
            int i = 0, roomCounter = 0, propCounter = 0;
            string itemText = string.Empty;
            // Each pass fills the next card, rooms first and then props, and stops when the
            // unlocks or the cards run out; 2 rooms, 3 props and 4 cards show both rooms and the
            // first two props.
            for (; i < maxItemCount && i < NextLevelUnlocks.Count; i++) {
                NextLevelUnlocks[i].gameObject.SetActive(true);
                if (roomCounter < roomsUnlockedAtLevel.Count) {
                    Sprite itemIcon = RoomDefinition.GetRoomIcon(roomsUnlockedAtLevel[roomCounter]);
                    itemText = RoomDefinition.GetRoomName(roomsUnlockedAtLevel[roomCounter]);
                    NextLevelUnlocks[i].Init(itemIcon, itemText, string.Empty, /* show icon */true, false);
                    roomCounter++;
                }
                else if (propCounter < propsUnlockedAtLevel.Count) {
                    // A prop type can have several variations; the one that unlocks at the next
                    // level supplies the icon and name.
                    int variation = PropDefinition.GetPropVariationWhichUnlocksAtLevel(propsUnlockedAtLevel[propCounter], nextPlayerLevel);
                    Sprite itemIcon = PropDefinition.GetPropIcon(propsUnlockedAtLevel[propCounter], variation);
                    itemText = PropDefinition.GetPropName(propsUnlockedAtLevel[propCounter], variation);
                    NextLevelUnlocks[i].Init(itemIcon, itemText, string.Empty, /* show icon */true, false);
                    propCounter++;
                }
            }

            // i carries on from the fill loop, so every leftover card is hidden, clearing entries
            // from an earlier refresh.
            for (; i < NextLevelUnlocks.Count; i++) {
                if (NextLevelUnlocks[i] != null) {
                    NextLevelUnlocks[i].gameObject.SetActive(false);
                }
            }
        }
    }

    public void ToggleVisibility(bool flag) {
        if (TutorialManager.Instance.IsGuidedTutorialActive) {
            return;
        }
        for (int i = 0; i < DoozyUIElements.Length; i++) {
            UIUtil.ShowHideUiElement(DoozyUIElements[i], flag);
        }

        if (flag) {
            OnShow();
        }
    }

    public void OnUpgradeBtnClick() {
        // The reward runs in the callback given to PlayVideo: it grants the upgrade amount of
        // experience, tells the UI the same amount and checks again whether the button should stay
        // visible.
        CytarenSdk.PlayVideo(delegate () {
            PlayerProfile.CurrentPlayer.ReceiveExp(PlayerProfile.CurrentPlayer.Exp_UpgradeCount());
            UIController.Instance.PlayerReceivedExp(PlayerProfile.CurrentPlayer.Exp_UpgradeCount());
            upgradeBtn.SetActive(PlayerProfile.CurrentPlayer.CanReceiveExp());
        });
    }

    public void OnShow() {
        UIController.Instance.ToggleMainLeftRightButtons(false);
        Refresh();
    }

    public void OnHide() {
        UIController.Instance.ToggleMainLeftRightButtons(true);
    }

    public void OnExpCheatButtonClick(){
        UIController.Instance.ExpCheatButtonClicked();
    }
}
