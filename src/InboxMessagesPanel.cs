/*
 * Inbox panel that reloads the message list when shown and then selects the first message.
 * Selecting a message fills the title and body texts and highlights its row through the list
 * controller.
 */
using UnityEngine;
using TMPro;

public class InboxMessagesPanel : MonoBehaviour
{
  [SerializeField]
  private InboxMessagesListController MessagesListController;

  [SerializeField]
  private TextMeshProUGUI MessageTitleText;

  [SerializeField]
  private TextMeshProUGUI MessageBodyText;

  public void OnShow()
  {
    if(MessagesListController != null)
    {
      MessagesListController.ReloadData();
    }

    // Always opens on message 0; if GetMessage returns null, MessageSelected leaves the display
    // unchanged.
    ServerTextMessage message = ServerTextMessage.GetMessage(0);
    MessageSelected(message, 0);
  }

  public void MessageSelected(ServerTextMessage message, int dataIndex)
  {
    if (message == null)
      return;

    DisplayMessage(message);

    if (MessagesListController != null)
    {
      MessagesListController.SetSelectedIndex(dataIndex);
    }
  }

  private void DisplayMessage(ServerTextMessage message)
  {
    if(MessageTitleText != null)
    {
      MessageTitleText.text = message.Title;
    }

    if(MessageBodyText != null)
    {
      MessageBodyText.text = message.Body;
    }
  }
}
