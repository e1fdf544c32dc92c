/*
 * Shows one gift box type as a list row: how many the player owns, its localized name and
 * description, and either an Open or a More button. Init stores the type and refreshes the row.
 * Refresh rereads everything from GiftManager, so it must be called again whenever counts change.
 * Open hands the box to GiftBoxUIController, while More hides all UI and sends the player to the
 * shop's box purchase.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GiftBoxListData
{
    public GiftBoxType GiftBoxType;
    
    public GiftBoxListData(GiftBoxType giftBoxType)
    {
        GiftBoxType = giftBoxType;
    }
}

public class GiftBoxListItem : MonoBehaviour
{
public GiftBoxType Ticket;
    
    public TextMeshProUGUI TicketCountText;

    public TextMeshProUGUI TicketDescriptionText;

    public TextMeshProUGUI TicketNameText;

    public GameObject ButtonOpen;

    public GameObject ButtonMore;

    public void Init(GiftBoxType ticket)
    {
        Ticket = ticket;
        Refresh();
    }

    public void Refresh()
    {
        RefreshTicketCount();
        RefreshTicketDescription();
        RefreshTicketName();
        RefreshButtons();
    }

    private void RefreshTicketCount()
    {
        int count = GiftManager.Instance.GetGiftBoxCount(Ticket);
        if (TicketCountText != null)
        {
            // The localized ITEMS_YOUOWN_TEXT is used as a format string, with the owned count as
            // its only argument.
            TicketCountText.text = string.Format(LocalizationManager.GetText("ITEMS_YOUOWN_TEXT"), count);
        }
    }

    private void RefreshTicketDescription()
    {
        if (TicketDescriptionText != null)
        {
            string desc = GiftManager.GetGiftBoxDescription(Ticket);
            TicketDescriptionText.text = desc;
        }
    }

    private void RefreshTicketName()
    {
        if (TicketNameText != null)
        {
            string name = GiftManager.GetGiftBoxName(Ticket);
            TicketNameText.text = name;
        }
    }

    /// <summary>
    /// Exactly one button is shown: Open when at least one box is owned, More at zero. Unlike the
    /// text fields, both buttons are used without null checks, so they must be assigned.
    /// </summary>
    private void RefreshButtons()
    {
        int count = GiftManager.Instance.GetGiftBoxCount(Ticket);
        if (count > 0)
        {
            ButtonOpen.SetActive(true);
            ButtonMore.SetActive(false);
        }
        else
        {
            ButtonOpen.SetActive(false);
            ButtonMore.SetActive(true);
        }
    }

    /// <summary>
    /// The count is read again at click time instead of trusting the last Refresh, so a stale Open
    /// button does nothing at zero.
    /// </summary>
    public void OnClickOpen()
    {
        int count = GiftManager.Instance.GetGiftBoxCount(Ticket);
        if (count > 0)
        {
            GiftBoxUIController.Instance.GiftBoxClicked(Ticket);
        }
    }

    /// <summary>
    /// Likewise, More only leaves for the shop when nothing is owned at click time.
    /// </summary>
    public void OnClickMore()
    {
        int count = GiftManager.Instance.GetGiftBoxCount(Ticket);
        if (count <= 0)
        {
            UIController.Instance.HideAllUIElements();
            UIController.Instance.ShopUIController.BuyMoreBoxesButtonClicked();
        }
    }
}
