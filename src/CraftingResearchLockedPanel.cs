/*
 * Overlay telling the player that research or a crafting production is still locked. Each public
 * refresh compares the player's level with an unlock level, shows or hides the overlay and its
 * black mask to match, writes the headline, info text and the required-level line, and turns on
 * only the sub-panel for that mode. The returned flag is true when locked, which callers use to
 * stop opening the screen behind it.
 */
using DoozyUI;
using UnityEngine;

public class CraftingResearchLockedPanel : MonoBehaviour {
    enum LockPanelMode {
        Research,
        InstantBoosterCraft,
        TimedBoosterCraft
    }
    public UIElement CraftingLockedPanel;
    public UIElement BlackMask;

    public TMPro.TextMeshProUGUI Headline;
    public TMPro.TextMeshProUGUI InfoText;
    public TMPro.TextMeshProUGUI UnlockText;
    public GameObject TimedBoostersLockedPanel;
    public GameObject InstantBoostersLockedPanel;
    public GameObject ResearchLockedPanel;

    /// <summary>
    /// Locked means the player's level is strictly below the unlock level; at exactly that level
    /// the overlay hides and false is returned.
    /// </summary>
    bool Refresh(int unlockLevel) {
        if (PlayerProfile.CurrentPlayer.Level < unlockLevel) {
            ToggleVisibility(true);
            return true;
        }
        else {
            ToggleVisibility(false);
            return false;
        }
    }

    /// <summary>
    /// The panel and the black mask are always shown or hidden together.
    /// </summary>
    public void ToggleVisibility(bool flag) {
        if (flag) {
            UIUtil.ShowHideUiElement(CraftingLockedPanel, true);
            UIUtil.ShowHideUiElement(BlackMask, true);
        }
        else {
            UIUtil.ShowHideUiElement(CraftingLockedPanel, false);
            UIUtil.ShowHideUiElement(BlackMask, false);
        }
    }

    public bool RefreshResearchLockedPanel() {
        // Research uses a fixed unlock level here rather than one read from a production
        // component.
        int unlockLevel = 12;
        bool rv = Refresh(unlockLevel);

        string headline = LocalizationManager.GetText("UI_RESEARCH_TITLE_TEXT");
        string infoText = LocalizationManager.GetText("UI_RESEARCH_INFO_TEXT");
        // Labels are written even when unlocked; they are simply hidden with the panel.
        RefreshLockedPanelLabels(headline, infoText, unlockLevel);

        ToggleSubPanels(true, false, false);

        return rv;
    }

    /// <summary>
    /// The production component provides the unlock level, name and description.
    /// </summary>
    public bool RefreshCraftingLockedPanel(WarehouseProductionComponent production) {
        int unlockLevel = production.GetUnlockLevel();
        bool rv = Refresh(unlockLevel);

        string headline = production.GetName();
        string infoText = production.GetDescription();
        RefreshLockedPanelLabels(headline, infoText, unlockLevel);

        // The research sub-panel is off here; at most one booster sub-panel turns on, chosen by
        // the production type.
        ToggleSubPanels(false, (production.ProductionType == WarehouseProductionType.InstantBoosters), (production.ProductionType == WarehouseProductionType.TimedBoosters));

        return rv;
    }

    private void RefreshLockedPanelLabels(string headline, string infoText, int requiredLvl) {
        Headline.text = headline;
        InfoText.text = infoText;

        // The level passed to the format string is the display level that PlayerProfile derives
        // from the required level, not the raw number.
        string levelText = string.Format(LocalizationManager.GetText("GENERIC_ALERT_LOCKED_REACHLEVEL"), PlayerProfile.GetUserDisplayLevel(requiredLvl));
        UnlockText.text = levelText;
    }

    private void ToggleSubPanels(bool research, bool instantBoost, bool timedBoost) {
        if (ResearchLockedPanel != null) {
            ResearchLockedPanel.SetActive(research);
        }
        if (InstantBoostersLockedPanel != null) {
            InstantBoostersLockedPanel.SetActive(instantBoost);
        }
        if (TimedBoostersLockedPanel != null) {
            TimedBoostersLockedPanel.SetActive(timedBoost);
        }
    }
}
