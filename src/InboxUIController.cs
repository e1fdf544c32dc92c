/*
 * Switches the inbox between its messages, offers and tutorial panels; each Show method leaves
 * only its own panel active. It also forwards clicks and video events to the panel they belong to.
 * Showing the inbox opens offers on the first tab and enables the messages tab only when messages
 * exist.
 */
using UnityEngine;
using DoozyUI;

public class InboxUIController : MonoBehaviour
{
    [SerializeField]
    private InboxMessagesPanel MessagesPanel = null;

    [SerializeField]
    private InboxOffersPanel OffersPanel = null;

    [SerializeField]
    private InboxTutorialPanel TutorialPanel = null;

    [SerializeField]
    private TabButtonGroupController MainTabController = null;

    public void ShowOffersPanel()
    {
        // Unlike the forwarding methods below, the Show methods do not check for null, so all
        // three panel references must be assigned.
        this.MessagesPanel.gameObject.SetActive(false);
        TutorialPanel.gameObject.SetActive(false);
        OffersPanel.gameObject.SetActive(true);
        OffersPanel.Refresh();
    }

    public void ShowMessagesPanel()
    {
        OffersPanel.gameObject.SetActive(false);
        TutorialPanel.gameObject.SetActive(false);
        MessagesPanel.gameObject.SetActive(true);
    }

    public void ShowTutorialPanel()
    {
        MessagesPanel.gameObject.SetActive(false);
        OffersPanel.gameObject.SetActive(false);
        TutorialPanel.gameObject.SetActive(true);
        TutorialPanel.Refresh();
    }

    public void TutorialPanelTabClicked(DetailedTutorialType tutType, int dataIndex)
    {
        if(TutorialPanel != null)
        {
            TutorialPanel.ShowTutorialPanel(tutType, dataIndex);
        }
    }

    public void VideoOfferTabClicked(int tabIndex)
    {
        if(OffersPanel != null)
        {
            OffersPanel.VideoOfferTabClicked(tabIndex);
        }
    }

    public void VideoOfferWatched()
    {
        if(OffersPanel != null)
        {
            OffersPanel.VideoOfferWatched();
        }
    }

    /// <summary>
    /// New videos take the same refresh path as a watched video, which also resets the offers to
    /// the first tab.
    /// </summary>
    public void NewVideosGenerated()
    {
		if (OffersPanel != null)
		{
			OffersPanel.VideoOfferWatched();
		}
	}

    public void MessageClicked(ServerTextMessage message, int dataIndex)
    {
        if(MessagesPanel != null)
        {
            MessagesPanel.MessageSelected(message, dataIndex);
        }
    }

    public void ToggleVisibility(bool flag)
    {
        UIElement uiElement = GetComponent<UIElement>();
        UIUtil.ShowHideUiElement(uiElement, flag, false);
    }

    public void OnShow()
    {
        // ShowOffersPanel already refreshes the list buttons. SelectFirstOfferPanel then resets
        // the tab and refreshes the blueprint store.
        ShowOffersPanel();
        if(OffersPanel != null)
        {
            OffersPanel.SelectFirstOfferPanel();
        }
        RefreshTabButtons();
    }

    private void RefreshTabButtons()
    {
        if(MainTabController != null)
        {
            int totalMessageCount = ServerTextMessage.GetMessagesCount();
            // Tab button 1 is toggled on only when the message count is above zero.
            MainTabController.ToggleTabButton(1, totalMessageCount > 0);
        }
    }

    public void OnHide()
    {

    }


}
