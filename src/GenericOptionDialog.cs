/*
 * A yes/no question: a header, a body text and confirm and cancel buttons, each running the
 * action the caller gave. Empty button labels fall back to the confirm and cancel texts. While it
 * is open the main left and right buttons are hidden unless the caller asks otherwise, and a
 * black mask sits behind it unless the caller turns it off.
 */
using System;
using DoozyUI;
using TMPro;
using UnityEngine;

public class GenericOptionDialog : UISingleton<GenericOptionDialog>
{
    public UIElement DialogElement;
    public UIElement BlackMask;
    public TextMeshProUGUI HeaderText;
    public TextMeshProUGUI BodyText;
    public TextMeshProUGUI ConfirmButtonText;
    public TextMeshProUGUI CancelButtonText;

    private Action confirmAction;
    private Action cancelAction;
    private bool closeOnChoice = true;
    private bool mainButtonsHidden;
    private bool isShown;

    public static void ShowDialog(string header, string bodyText, Action confirmAction, Action cancelAction = null, bool closeOnChoice = true,
        string confirmText = "", string cancelText = "", bool hideMainButtons = true, bool showBlackMask = true)
    {
        GenericOptionDialog dialog = Instance;
        if (dialog == null)
        {
            return;
        }
        dialog.Show(header, bodyText, confirmAction, cancelAction, closeOnChoice, confirmText, cancelText, hideMainButtons, showBlackMask);
    }

    /// <summary>
    /// Asks before resetting; a confirmed reset throws the hospital away and starts over from login
    /// as a new player, keeping the player's name.
    /// </summary>
    public static void ShowResetHospitalDialog()
    {
        if (!HossimSettings.PayersCanResetHospital && PlayerProfile.CurrentPlayer.IsPayer)
        {
            return;
        }
        ShowDialog(LocalizationManager.GetText("SYSTEM_RESETHOSPITAL_NAME"), LocalizationManager.GetText("SYSTEM_RESETHOSPITAL_DESC"), ResetHospital);
    }

    private static void ResetHospital()
    {
        AnalyticsManager.HospitalReset();
        PlayerProfile.CurrentPlayer.HasResetData = true;
        PlayerProfile.CurrentPlayer.IsNewlyRegistered = true;
        PlayerPrefsManager.SetSavedHospital(null);
        GameLoopController.Instance.CloseHospitalSceneAndReload(false);
    }

    private void Show(string header, string bodyText, Action onConfirm, Action onCancel, bool closeOnChoice,
        string confirmText, string cancelText, bool hideMainButtons, bool showBlackMask)
    {
        confirmAction = onConfirm;
        cancelAction = onCancel;
        this.closeOnChoice = closeOnChoice;

        SetText(HeaderText, header);
        SetText(BodyText, bodyText);
        SetText(ConfirmButtonText, string.IsNullOrEmpty(confirmText) ? LocalizationManager.GetText("CONFIRMATION_CONFIRM") : confirmText);
        SetText(CancelButtonText, string.IsNullOrEmpty(cancelText) ? LocalizationManager.GetText("CONFIRMATION_CANCEL") : cancelText);

        if (hideMainButtons && UIController.Instance != null)
        {
            UIController.Instance.ToggleMainLeftRightButtons(false);
        }
        mainButtonsHidden = hideMainButtons;

        isShown = true;
        UIUtil.ShowHideUiElement(DialogElement, true, false);
        UIUtil.ShowHideUiElement(BlackMask, showBlackMask, false);
    }

    private static void SetText(TextMeshProUGUI label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }

    public void ConfirmButtonClicked()
    {
        Choose(confirmAction);
    }

    public void CancelButtonClicked()
    {
        Choose(cancelAction);
    }

    private void Choose(Action action)
    {
        if (closeOnChoice)
        {
            ToggleVisibility(false);
        }
        if (action != null)
        {
            action();
        }
    }

    public void ToggleVisibility(bool flag)
    {
        if (!flag && isShown && mainButtonsHidden && UIController.Instance != null)
        {
            UIController.Instance.ToggleMainLeftRightButtons(true);
        }
        if (!flag)
        {
            mainButtonsHidden = false;
        }
        isShown = flag;
        UIUtil.ShowHideUiElement(DialogElement, flag, false);
        UIUtil.ShowHideUiElement(BlackMask, flag, false);
    }
}
