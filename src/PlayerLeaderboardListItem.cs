/*
 * Fills one leaderboard row from a player's rank, name, reputation, level and beauty, and
 * highlights the row for the local player. It also keeps the player id and name so the visit
 * button can ask NeighbourRequestManager to fetch that player.
 */
using System;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlayerLeaderboardListItem : EnhancedScrollerCellView {

    public TextMeshProUGUI IndexText;
    public TextMeshProUGUI PlayerNameText;
    public TextMeshProUGUI ReputationText;
    public TextMeshProUGUI LevelText;
    public TextMeshProUGUI BeautyText;
    public GameObject VisitButton;

    string playerId;
    string playerName;

    public Image OwnPlayerBgImage;
    public TextColorChangePanel PlayerTextsPanel;

    public void RefreshListItem(int index, string playerId, string playerName, long reputation, int level, int beauty, bool isOwnPlayer) {
        // Names arrive with non-ASCII characters encoded; decoding here makes both the label and
        // the name kept for the visit button readable.
        playerName = StringUtil.DecodeEncodedNonAsciiCharacters(playerName);
        // has index number text assigned
        if (IndexText != null) {
            // A negative index marks an unranked player; otherwise the zero-based index shows as a
            // one-based rank, so 0 becomes "1.".
            if(index < 0){
                IndexText.text = "Unranked";
            }else{
                IndexText.text = (index + 1) + ".";
            }
        }

        if (PlayerNameText != null) {
            PlayerNameText.text = playerName.Trim();
        }

        if (ReputationText != null) {
            ReputationText.text = reputation.ToString();
        }

        if (LevelText != null) {
            int levelNumberForDisplay = PlayerProfile.GetUserDisplayLevel(level);
            LevelText.text = levelNumberForDisplay.ToString();
        }

        if (BeautyText != null) {
            BeautyText.text = beauty.ToString();
            // The parent holding the beauty label and its icon is hidden when beauty is zero or
            // less or the beauty tutorial is unfinished; beauty 5 before the tutorial stays
            // hidden.
            bool hideBeautyIcons = beauty <= 0 || !TutorialManager.Instance.IsBeautyTutorialCompleted();
            BeautyText.transform.parent.gameObject.SetActive(!hideBeautyIcons);
        }

        // The own player's row gets no visit button.
        ToggleVisitButton(!isOwnPlayer);
        SetBgHighlight(index, isOwnPlayer);

        this.playerId = playerId;
        this.playerName = playerName;
    }

    public void SetBgHighlight(int index, bool isPlayer){
        if (PlayerTextsPanel != null) {
            PlayerTextsPanel.ChangeTextColors(!isPlayer);
        }
        if (OwnPlayerBgImage != null) {
            OwnPlayerBgImage.gameObject.SetActive(isPlayer);
        }
    }

    public void ToggleVisitButton(bool shown) {
        if (VisitButton != null) {
            VisitButton.gameObject.SetActive(shown);
        }
    }

    public void VisitButtonClicked() {
        NeighbourRequestManager.Instance.RequestFetchNeighbour(playerId, null, playerName);
    }

}
