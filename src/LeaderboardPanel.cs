/*
 * A panel that hosts the global and Facebook leaderboard lists. It sets its localized titles on
 * Start, shows itself together with the global list, and hides both lists when it is hidden. Its
 * own visibility goes through its DoozyUI UIElement rather than by activating the GameObject.
 */
using TMPro;
using UnityEngine;

public class LeaderboardPanel : MonoBehaviour
{
    public GlobalLeaderboardList GlobalLeaderboard;
    public FacebookFriendList FacebookLeaderboard;

    public TextMeshProUGUI PanelTitle;
    public TextMeshProUGUI GlobalLeaderboardTabTitle;

    void Start()
    {
        UpdateInfoLabels();
    }

    void UpdateInfoLabels()
    {
        if (PanelTitle != null)
        {
            string trStringVal = LocalizationManager.GetText("UI_CITY_GLOBAL_LEADERBOARD_TEXT");
            PanelTitle.text = trStringVal;
        }

        if (GlobalLeaderboardTabTitle != null)
        {
            string trStringVal = LocalizationManager.GetText("UI_CITY_GLOBAL_LEADERBOARD_TAB_TEXT");
            GlobalLeaderboardTabTitle.text = trStringVal;
        }

    }

    /// <summary>
    /// Asks the global list to show its data, makes the panel visible, then hides the Facebook list
    /// so only the global one is on screen.
    /// </summary>
    public void ShowGlobalLeaderboard()
    {
        if (GlobalLeaderboard != null)
        {
            GlobalLeaderboard.ShowLeaderboard();
        }
        ToggleVisibility(true);
        ToggleFacebookLeaderboard(false);
    }

    void ToggleGlobalLeaderboard(bool flag)
    {
        if (GlobalLeaderboard != null)
        {
            GlobalLeaderboard.ToggleVisibility(flag);
        }
    }

    private void ToggleFacebookLeaderboard(bool flag)
    {
        if (FacebookLeaderboard != null)
        {
            FacebookLeaderboard.ToggleVisibility(flag);
        }
    }

    public void ToggleVisibility(bool flag)
    {
        DoozyUI.UIElement element = GetComponent<DoozyUI.UIElement>();
        UIUtil.ShowHideUiElement(element, flag, false);
    }

    public void OnShow()
    {

    }

    public void OnHide()
    {
        // Hides both child lists; the global one is turned off through ToggleVisibility here, not
        // through ShowLeaderboard.
        ToggleGlobalLeaderboard(false);
        ToggleFacebookLeaderboard(false);
    }
}
