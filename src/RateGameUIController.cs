/*
 * The rate-us prompt. From the level set in HossimSettings, and at most once per
 * RateGameTimeBetweenDialogs, it first asks whether the player enjoys the game; a yes leads to the
 * rate-us question, whose yes sends the player to the store page. When the player comes back to
 * the game after being sent there, the game counts as rated (never asked again) and the player
 * receives the rating reward in diamonds with a thank-you message.
 */
using DoozyUI;
using TMPro;
using UnityEngine;

public class RateGameUIController : UISingleton<RateGameUIController>
{
    // When the prompt was last shown (unix seconds), kept across sessions.
    private const string LastShownTimeKey = "rate_game_dialog_last_shown";

    public UIElement DialogElement;
    public TextMeshProUGUI TitleText;
    public TextMeshProUGUI QuestionText;
    public TextMeshProUGUI YesButtonText;
    public TextMeshProUGUI NoButtonText;

    private bool askingToRate;
    private bool sentToRate;

    public bool TryShowDialog()
    {
        if (!ShouldShowDialog())
        {
            return false;
        }
        PlayerPrefs.SetString(LastShownTimeKey, TimeManager.DateTimeToUnixTimeStamp(TimeManager.Now).ToString());
        askingToRate = false;
        RefreshTexts();
        ToggleVisibility(true);
        return true;
    }

    private bool ShouldShowDialog()
    {
        if (PlayerPrefsManager.GetHasPlayerRatedGame() || GameStateManager.IsVisitingHospital)
        {
            return false;
        }
        if (PlayerProfile.CurrentPlayer.Level < HossimSettings.RateGameInitialLevelShown)
        {
            return false;
        }
        long lastShown;
        if (PlayerPrefs.HasKey(LastShownTimeKey) && long.TryParse(PlayerPrefs.GetString(LastShownTimeKey), out lastShown))
        {
            double secondsSince = TimeManager.DateTimeToUnixTimeStamp(TimeManager.Now) - lastShown;
            if (secondsSince < HossimSettings.RateGameTimeBetweenDialogs)
            {
                return false;
            }
        }
        return true;
    }

    private void RefreshTexts()
    {
        SetText(TitleText, LocalizationManager.GetText(askingToRate ? "RATEUS_QUESTION_RATEUS_NAME" : "RATEUS_QUESTION_ENJOYING_NAME"));
        SetText(QuestionText, LocalizationManager.GetText(askingToRate ? "RATEUS_QUESTION_RATEUS_DESC" : "RATEUS_QUESTION_ENJOYING_DESC"));
        SetText(YesButtonText, LocalizationManager.GetText("RATEUS_BUTTON_YES_TEXT"));
        SetText(NoButtonText, LocalizationManager.GetText(askingToRate ? "RATEUS_BUTTON_MAYBELATER_TEXT" : "RATEUS_BUTTON_NO_TEXT"));
    }

    private static void SetText(TextMeshProUGUI label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }

    public void YesButtonClicked()
    {
        if (!askingToRate)
        {
            askingToRate = true;
            RefreshTexts();
            return;
        }
        ToggleVisibility(false);
        SendPlayerToRate();
    }

    public void NoButtonClicked()
    {
        ToggleVisibility(false);
    }

    public void SendPlayerToRate()
    {
        sentToRate = true;
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public void AppRegainedFocus()
    {
        if (!sentToRate)
        {
            return;
        }
        sentToRate = false;
        if (PlayerPrefsManager.GetHasPlayerRatedGame())
        {
            return;
        }

        PlayerPrefsManager.SetHasPlayerRatedGame(true);
        int reward = HossimSettings.RateGameDiamondsReward;
        PlayerProfile.CurrentPlayer.ReceivePremiumMoney(reward);
        UIController.Instance.PlayerReceivedPremiumMoney(reward);
        UIController.Instance.ShowInfoMessage(LocalizationManager.GetText("RATEUS_THANKYOU_TEXT"));
    }

    public void ToggleVisibility(bool flag)
    {
        UIUtil.ShowHideUiElement(DialogElement, flag, false);
    }
}
