/*
 * The friends tab of the leaderboard. Without a Facebook login it shows the connect text and a
 * button that logs in and links the account.
 */
using DoozyUI;
using TMPro;
using UnityEngine;

public class FacebookFriendList : MonoBehaviour
{
    public UIElement ListElement;
    public TextMeshProUGUI TitleText;
    public GameObject ConnectPanel;
    public TextMeshProUGUI ConnectInfoText;
    public TextMeshProUGUI ConnectButtonLabel;

    public void Refresh()
    {
        bool loggedIn = FacebookManager.IsFacebookLoggedIn();
        if (TitleText != null)
        {
            TitleText.text = LocalizationManager.GetText("UI_CITY_FB_FRIENDS_TEXT");
        }
        if (ConnectPanel != null)
        {
            ConnectPanel.SetActive(!loggedIn);
        }
        if (ConnectInfoText != null)
        {
            ConnectInfoText.text = LocalizationManager.GetText("UI_LEAGUES_CONNECT_TO_FB_INFO_TEXT");
        }
        if (ConnectButtonLabel != null)
        {
            ConnectButtonLabel.text = LocalizationManager.GetText("UI_LEAGUES_CONNECT_TO_FB_BUTTON_LABEL");
        }
    }

    public void ConnectButtonClicked()
    {
        if (!FacebookManager.IsFacebookLoggedIn())
        {
            FacebookManager.LoginAndLinkToServer();
        }
    }

    public void ToggleVisibility(bool flag)
    {
        if (flag)
        {
            Refresh();
        }
        UIUtil.ShowHideUiElement(ListElement, flag, false);
    }
}
