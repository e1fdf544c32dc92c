/*
 * Handles the rename dialog. On confirm, a trimmed non-empty name is either checked locally for
 * length and forbidden characters during local play, or encoded and sent to the server.
 * ServerRespondedToNameChange applies the stored inputName to the profile and main UI on success,
 * or shows an error dialog.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using TMPro;

public class PlayerNameDialog : MonoBehaviour {

    public DoozyUI.UIElement BlackMask;
    public DoozyUI.UIElement NamePanel;
    public TMP_InputField NameInputField;

    string inputName;

    /// <summary>
    /// Regex character class; a match anywhere in the name rejects it.
    /// </summary>
    const string forbiddenNameChars = @"[\'`:;|,]";
    const int MinNameLength = 6;
    const int MaxNameLength = 30;

    public void OnConfirmButtonClick() {
        inputName = NameInputField.text;
        // Trimming comes before the emptiness check, so a name made only of spaces counts as
        // empty.
        inputName = inputName.Trim();
        if (inputName == null || inputName.Length == 0) {
            string invalidNameText = LocalizationManager.GetText("GENERIC_ALERT_PLAYER_NAME_INVALID");
            ServerRespondedToNameChange(false, invalidNameText);
            return;
        }
        if (GameStateManager.LocalPlay) {
            CheckLocalPlayName(inputName);
        } else {
            string name = inputName;
            name = StringUtil.EncodeNonAsciiCharacters(name);
            ServerCommunicator.Instance.RequestNameChange(name);
        }
    }

    void CheckLocalPlayName(string name) {
        // Limits are inclusive, so 6 to 30 characters pass, and the error text receives both
        // limits as format arguments.
        if (name == null || name.Length < MinNameLength || name.Length > MaxNameLength) {
            string tooShortNameText = LocalizationManager.GetText("PLAYER_NAME_TOO_SHORT_TEXT");
            string errorText = string.Format(tooShortNameText, MinNameLength, MaxNameLength);
            ServerRespondedToNameChange(false, errorText);
            return;
        }
        Regex regex = new Regex(forbiddenNameChars);
        Match match = regex.Match(name);
        if (match.Success) {
            ServerRespondedToNameChange(false, LocalizationManager.GetText("PLAYER_NAME_INVALID_CHARACTERS_TEXT"));
            return;
        }
        ServerRespondedToNameChange(true, string.Empty);
    }

    public void ServerRespondedToNameChange(bool success, string message) {
        if (success) {
            ToggleVisibility(false);
            // inputName is the trimmed, unencoded name from the last confirm, so the profile and
            // UI get readable text even when the server was sent the encoded form.
            PlayerProfile.CurrentPlayer.Name = inputName;
            UIController.Instance.MainUIController.RefreshName(inputName);
        } else {
            GenericOptionDialog.ShowDialog(LocalizationManager.GetText("GENERIC_ALERT_PLAYER_NAME_INVALID"), message, null, null, true);
        }
    }

    public void ToggleVisibility(bool flag) {
        // Does nothing while visiting another hospital.
        if (GameStateManager.IsVisitingHospital) {
            return;
        }
        UIUtil.ShowHideUiElement(BlackMask, flag);
        UIUtil.ShowHideUiElement(NamePanel, flag);
    }

    public void OnShow() {
        NameInputField.text = PlayerProfile.CurrentPlayer.Name;
    }

    public void OnHide() {

    }

    public bool IsVisible() {
        return NamePanel.gameObject.activeSelf;
    }

    public void ZoomToDialog(){
        if (HossimSettings.EditorSkipEnabled) {
            return;
        }
        // Fixed world position the camera centres on before it zooms to the minimum level and the
        // dialog is shown.
        Vector3 nameDialogPosition = new Vector3(-0.5f, 0, 4);
        CameraManager.Instance.AnimateCameraOverTarget(nameDialogPosition, false);
        CameraManager.Instance.AnimateCameraZoom(HossimSettings.MinZoomLevel, 0.5f);
        ToggleVisibility(true);
    }
}
