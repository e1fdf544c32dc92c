/*
 * Drives the gift box screen: a ticket panel listing three box rows and a rewards panel that shows
 * the cards rolled for the chosen box. Picking an owned box hides the tickets, asks GiftManager to
 * roll rewards for CurrentGiftBox and animates one card per reward; the confirm button appears
 * only after the last card's tween completes. Confirming opens each card's package, has
 * GiftManager consume one box, and returns to the ticket panel, opening the warehouse when it
 * overflows. CurrentGiftBox is the state shared between opening and confirming, so it must be set
 * before OpenGiftBoxClicked runs.
 */
using System.Collections.Generic;
using DG.Tweening;
using DoozyUI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GiftBoxUIController : UISingleton<GiftBoxUIController> {

    public UIElement GiftUIBlackMask;
    public UIElement TicketsDisplayPanel;
    public UIElement GiftRewardsPanel;
    public Button ConfirmRewardButton;


    public List<GiftRewardDisplayItem> RewardItems;
    public GiftBoxType CurrentGiftBox;

    public GiftBoxListItem RedTicketsItem;
    public GiftBoxListItem GreenTicketsItem;
    public GiftBoxListItem WhiteTicketsItem;

    public void RefreshTicketItems()
    {
        RedTicketsItem.Refresh();
        GreenTicketsItem.Refresh();
        WhiteTicketsItem.Refresh();
    }

    /// <summary>
    /// Returns early when none of this type are owned, so rewards are never rolled and
    /// CurrentGiftBox keeps its old value.
    /// </summary>
    public void GiftBoxClicked(GiftBoxType ticket)
    {
        int count = GiftManager.Instance.GetGiftBoxCount(ticket);
        if (count <= 0)
        {
            return;
        }

        CurrentGiftBox = ticket;

        ToggleTicketsPanel(false);

        OpenGiftBoxClicked();
    }

    public void OpenGiftBoxClicked()
    {
        ToggleRewardsPanel(true);
        List<RewardItemWithQuality> rewards = GiftManager.Instance.GetGiftBoxRewards(CurrentGiftBox);
        AnimateGiftRewardCards(rewards);
        ToggleRewardsPanel(true);
        AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.PatientHealed);
    }

    /// <summary>
    /// Each package is opened once and then cleared from its card, so a repeated confirm opens
    /// nothing twice. GiftManager then removes one box of CurrentGiftBox and records achievement
    /// progress.
    /// </summary>
    public void ConfirmRewardsButtonClicked()
    {
        for (int i = 0; i < RewardItems.Count; i++)
        {
            GiftRewardDisplayItem rewardItem = RewardItems[i];
            if (rewardItem != null && rewardItem.Package != null)
            {
                rewardItem.Package.OpenPackage();
                rewardItem.Package = null;
            }
        }
        GiftManager.Instance.GiftBoxRewardsReceived(CurrentGiftBox);
        ToggleRewardsPanel(false);
        ToggleTicketsPanel(true);
        if (Warehouse.PlayerWarehouse.ShouldShowOverflowDialog())
        {
            WarehouseUIController.Instance.ToggleVisibility(true);
        }
    }

    public void ToggleTicketsPanel(bool flag)
    {
        UIUtil.ShowHideUiElement(TicketsDisplayPanel, flag);
        if (flag)
        {
            RefreshTicketItems();
        }
    }

    public void ToggleRewardsPanel(bool flag)
    {
        UIUtil.ShowHideUiElement(GiftRewardsPanel, flag);
    }

    /// <summary>
    /// The confirm button is hidden first and stays hidden when rewards is null. Cards are filled
    /// pairwise up to the shorter list. For example, 3 rewards and 4 cards fill cards 0 to 2,
    /// attach the confirm button to card 2's tween, and hide card 3.
    /// </summary>
    private void AnimateGiftRewardCards(List<RewardItemWithQuality> rewards)
    {
        ConfirmRewardButton.gameObject.SetActive(false);

        if (rewards == null)
        {
            return;
        }

        int i = 0;
        for (; i < rewards.Count && i < RewardItems.Count; i++)
        {
            GiftRewardDisplayItem rewardItem = RewardItems[i];
            rewardItem.Init(rewards[i]);
            DOTweenAnimation tweenAnimation = rewardItem.GetComponent<DOTweenAnimation>();
            if (tweenAnimation != null)
            {
                UIUtil.StartStopDoTweenAnim(tweenAnimation, true);
            }
            rewardItem.gameObject.SetActive(true);
            // Cards are reused between openings, so every card's completion listeners are cleared,
            // and only the last reward's card adds the confirm button back. These lines need each
            // card to carry a DOTweenAnimation.
            if (i == rewards.Count - 1)
            {
                tweenAnimation.onComplete.RemoveAllListeners();
                tweenAnimation.onComplete.AddListener(() =>
                {
                    ConfirmRewardButton.gameObject.SetActive(true);
                });
            }
            else
            {
                tweenAnimation.onComplete.RemoveAllListeners();
            }
        }
        for (; i < RewardItems.Count; i++)
        {
            GiftRewardDisplayItem rewardItem = RewardItems[i];
            rewardItem.gameObject.SetActive(false);
        }
    }

    public void ToggleRewardItems(bool flag)
    {
        for (int i = 0; i < RewardItems.Count; i++)
        {
            RewardItems[i].gameObject.SetActive(flag);
        }
    }

    /// <summary>
    /// Opening shows the tickets and the mask and hides the main left/right buttons; closing
    /// reverses this. The rewards panel is hidden either way.
    /// </summary>
    public void ToggleVisibility(bool flag)
    {
        ToggleTicketsPanel(flag);
        ToggleRewardsPanel(false);

        UIController.Instance.ToggleMainLeftRightButtons(!flag);

        UIUtil.ShowHideUiElement(GiftUIBlackMask, flag);
    }
}
