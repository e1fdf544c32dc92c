/*
 * The city window: the map with its patient group pins and the local (neighbour) leaderboard, the
 * global leaderboard, and the leagues panel. Showing the city opens the map; showing the leagues
 * opens the league panel, which asks LeagueManager for the player's group.
 */
using DoozyUI;
using TMPro;
using UnityEngine;

public class CityUIController : MonoBehaviour
{
    public UIElement CityPanel;
    public UIElement BlackMask;
    public GameObject CityMapPanel;
    public TextMeshProUGUI LocalLeaderboardTitle;
    public LocalLeaderboardPanel LocalLeaderboard;
    public LeaderboardPanel GlobalLeaderboard;

    /// <summary>
    /// Set only by ToggleVisibility. The tab handlers open the window only while this is false, and
    /// closing an already closed window returns early, so the main left/right buttons are not
    /// turned back on a second time.
    /// </summary>
    private bool isShown;

    /// <summary>
    /// The league panel is owned by UIController rather than this window, so every use checks it
    /// for null.
    /// </summary>
    private MultiplayerRankingsUIPanel LeaguePanel
    {
        get { return UIController.Instance.LeaguePanel; }
    }

    public void ShowCityButtonClicked()
    {
        if (!isShown)
        {
            // Opening already runs ShowCityMap. The next call covers the case where the window was
            // open on another tab.
            ToggleVisibility(true);
        }
        ShowCityMap();
    }

    private void ShowCityMap()
    {
        if (LeaguePanel != null)
        {
            LeaguePanel.ToggleVisibility(false);
        }
        if (GlobalLeaderboard != null)
        {
            GlobalLeaderboard.ToggleVisibility(false);
        }
        if (CityMapPanel != null)
        {
            CityMapPanel.SetActive(true);
        }
        if (LocalLeaderboardTitle != null)
        {
            LocalLeaderboardTitle.text = LocalizationManager.GetText("UI_CITY_LOCAL_LEADERBOARD_TITLE_TEXT");
        }
        if (LocalLeaderboard != null)
        {
            // Refreshed before it is shown, so the local leaderboard shows current data.
            LocalLeaderboard.Refresh();
            LocalLeaderboard.ToggleVisibility(true);
        }
    }

    public void ShowLeaguesButtonClicked()
    {
        if (!isShown)
        {
            ToggleVisibility(true);
        }
        // This must come after ToggleVisibility(true), which shows the map on opening.
        HideCityMap();
        if (GlobalLeaderboard != null)
        {
            GlobalLeaderboard.ToggleVisibility(false);
        }
        if (LeaguePanel != null)
        {
            LeaguePanel.ToggleVisibility(true);
        }
    }

    public void ShowGlobalLeaderboardButtonClicked()
    {
        if (!isShown)
        {
            ToggleVisibility(true);
        }
        HideCityMap();
        if (LeaguePanel != null)
        {
            LeaguePanel.ToggleVisibility(false);
        }
        if (GlobalLeaderboard != null)
        {
            GlobalLeaderboard.ShowGlobalLeaderboard();
        }
    }

    private void HideCityMap()
    {
        if (CityMapPanel != null)
        {
            CityMapPanel.SetActive(false);
        }
        if (LocalLeaderboard != null)
        {
            LocalLeaderboard.ToggleVisibility(false);
        }
        // Clears the shared pin selection, so no pin stays selected while the map is hidden.
        CityMapPin.SelectedItem = null;
    }

    public void ToggleVisibility(bool flag)
    {
        // Opening is refused while visiting a hospital. isShown then stays false.
        if (flag && GameStateManager.IsVisitingHospital)
        {
            return;
        }
        if (!flag && !isShown)
        {
            return;
        }
        isShown = flag;
        UIUtil.ShowHideUiElement(CityPanel, flag, false);
        UIUtil.ShowHideUiElement(BlackMask, flag, false);

        if (flag)
        {
            // The main left/right buttons are hidden while the window is open and turned back on
            // when it closes.
            UIController.Instance.ToggleMainLeftRightButtons(false);
            ShowCityMap();
        }
        else
        {
            // Closing hides every tab, so the next opening starts from the map.
            HideCityMap();
            if (LeaguePanel != null)
            {
                LeaguePanel.ToggleVisibility(false);
            }
            if (GlobalLeaderboard != null)
            {
                GlobalLeaderboard.ToggleVisibility(false);
            }
            UIController.Instance.ToggleMainLeftRightButtons(true);
        }
    }
}
