/*
 * The header's "watch a video for more" popup for coins and diamonds. TransformState switches it
 * between the offer (watch a video to get MainUIController's reward amount) and the received state
 * shown after the video, for coins or for diamonds; the watch button asks MainUIController to play
 * the video for the currency shown.
 */
using TMPro;
using UnityEngine;

public class _WatchGetMore : MonoBehaviour
{
    public GameObject PopupPanel;
    public GameObject OfferPanel;
    public GameObject ReceivedPanel;
    public GameObject CoinIcon;
    public GameObject DiamondIcon;
    public TextMeshProUGUI AmountText;

    private bool showingDiamonds;

    public void TransformState(bool received, bool isDiamond)
    {
        showingDiamonds = isDiamond;
        if (PopupPanel != null)
        {
            PopupPanel.SetActive(true);
        }
        if (OfferPanel != null)
        {
            OfferPanel.SetActive(!received);
        }
        if (ReceivedPanel != null)
        {
            ReceivedPanel.SetActive(received);
        }
        if (CoinIcon != null)
        {
            CoinIcon.SetActive(!isDiamond);
        }
        if (DiamondIcon != null)
        {
            DiamondIcon.SetActive(isDiamond);
        }
        if (AmountText != null)
        {
            int amount = isDiamond ? MainUIController._MyReward_DiamondAmount : MainUIController._MyReward_CoinAmount;
            AmountText.text = "+" + amount;
        }
    }

    public void ShowCoinsOffer()
    {
        TransformState(false, false);
    }

    public void ShowDiamondsOffer()
    {
        TransformState(false, true);
    }

    public void WatchButtonClicked()
    {
        MainUIController main = UIController.Instance.MainUIController;
        if (showingDiamonds)
        {
            main.AddDiamonds();
        }
        else
        {
            main.AddCoins();
        }
    }

    public void CloseButtonClicked()
    {
        if (PopupPanel != null)
        {
            PopupPanel.SetActive(false);
        }
    }
}
