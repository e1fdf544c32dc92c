/*
 * The contact-us panel: an info text, a text field and a send button that opens a mail to the
 * support address with the player's id in the subject and the typed text as the body.
 */
using DoozyUI;
using TMPro;
using UnityEngine;

public class FeedbackDialog : MonoBehaviour
{
    private const string SupportAddress = "support@studio.example";

    public UIElement DialogElement;
    public TextMeshProUGUI InfoText;
    public TextMeshProUGUI SendButtonLabel;
    public TMP_InputField FeedbackInput;

    public void Refresh()
    {
        if (InfoText != null)
        {
            InfoText.text = LocalizationManager.GetText("FEEDBACK_DIALOG_INFO");
        }
        if (SendButtonLabel != null)
        {
            SendButtonLabel.text = LocalizationManager.GetText("FEEDBACK_DIALOG_SEND_BUTTON_LABEL");
        }
    }

    public void SendButtonClicked()
    {
        string body = FeedbackInput != null ? FeedbackInput.text : string.Empty;
        string subject = "Feedback " + PlayerProfile.CurrentPlayer.FriendlyId;
        string url = string.Format("mailto:{0}?subject={1}&body={2}", SupportAddress,
            System.Uri.EscapeDataString(subject), System.Uri.EscapeDataString(body ?? string.Empty));
        Application.OpenURL(url);
        if (FeedbackInput != null)
        {
            FeedbackInput.text = string.Empty;
        }
        ToggleVisibility(false);
    }

    public void ToggleVisibility(bool flag)
    {
        if (flag)
        {
            Refresh();
        }
        UIUtil.ShowHideUiElement(DialogElement, flag, false);
    }
}
