/*
 * Inbox row that writes a message title into every assigned title text, switches between its
 * selected and deselected panels, and forwards clicks with its message and data index to the inbox
 * UI controller.
 */
using UnityEngine;
using TMPro;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;

public class InboxMessagesListItem : EnhancedScrollerCellView
{
  [SerializeField]
  private TextMeshProUGUI[] MessageTitleTexts;

  [SerializeField]
  private GameObject SelectedPanel;

  [SerializeField]
  private GameObject DeselectedPanel;

  private ServerTextMessage message;

  public void Refresh(ServerTextMessage message)
  {
    // A null message is ignored, so the previous message stays in place for OnClick.
    if (message == null)
      return;

    this.message = message;
    RefreshMessageTitle(message.Title);
  }

  private void RefreshMessageTitle(string title)
  {
    if(MessageTitleTexts != null)
    {
      for(int i = 0; i < MessageTitleTexts.Length; i++)
      {
        MessageTitleTexts[i].text = title;
      }
    }
  }

  /// <summary>
  /// The two panels are always set to opposite states, so exactly one shows when both are assigned.
  /// </summary>
  public void ToggleSelected(bool flag)
  {
    if (SelectedPanel != null)
    {
      SelectedPanel.SetActive(flag);
    }

    if(DeselectedPanel != null)
    {
      DeselectedPanel.SetActive(!flag);
    }
  }

  public void OnClick()
  {
    UIController.Instance.InboxUIController.MessageClicked(message, dataIndex);
  }
}
