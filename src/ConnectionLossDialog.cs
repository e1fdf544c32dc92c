/*
 * Shown by GameLoopController when the server has not answered for a while. It tells the player
 * the connection is lost, closes itself once pings are answered again and, after reconnecting has
 * failed, offers to restart the game (back to login) or to contact support.
 */
using DoozyUI;
using TMPro;
using UnityEngine;

public class ConnectionLossDialog : UISingleton<ConnectionLossDialog>
{
    public UIElement DialogElement;
    public TextMeshProUGUI HeadlineText;
    public TextMeshProUGUI InfoText;
    public GameObject RestartButton;

    private bool isShown;

    private void FixedUpdate()
    {
        if (!isShown || GameLoopController.Instance == null)
        {
            return;
        }
        if (!GameLoopController.Instance.ConnectionLost)
        {
            ToggleVisibility(false);
            return;
        }
        Refresh();
    }

    public void Refresh()
    {
        bool failed = GameLoopController.Instance != null && GameLoopController.Instance.HasReconnectionFailed();
        if (HeadlineText != null)
        {
            HeadlineText.text = LocalizationManager.GetText("SYSTEM_CONNECTION_LOST_HEADLINE");
        }
        if (InfoText != null)
        {
            InfoText.text = LocalizationManager.GetText(failed ? "SYSTEM_RESTART_GAME_TEXT" : "SYSTEM_CONNECTION_LOST_TRYAGAIN_TEXT");
        }
        if (RestartButton != null)
        {
            RestartButton.SetActive(failed);
        }
    }

    public void RestartButtonClicked()
    {
        ToggleVisibility(false);
        GameLoopController.Instance.CloseHospitalSceneAndReload(false);
    }

    public void ContactUsButtonClicked()
    {
        UIController.Instance.FeedbackDialog.ToggleVisibility(true);
    }

    public void ToggleVisibility(bool flag)
    {
        isShown = flag;
        if (flag)
        {
            Refresh();
        }
        UIUtil.ShowHideUiElement(DialogElement, flag, false);
    }
}
