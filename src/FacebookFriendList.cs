/*
 * The friends tab of the leaderboard, which LeaderboardPanel hides.
 */
using DoozyUI;
using UnityEngine;

public class FacebookFriendList : MonoBehaviour
{
    public UIElement ListElement;

    public void ToggleVisibility(bool flag)
    {
        UIUtil.ShowHideUiElement(ListElement, flag, false);
    }
}
