/*
 * Fills a scroller cell's reward slots from one gift. It pairs the gift's sprite list and amount
 * list by index, shows one slot per reward, and hides the slots it does not need.
 */
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SupportGiftUIItem : EnhancedScrollerCellView
{
    public Image[] RewardImages;
    public TextMeshProUGUI[] RewardLabels;

    public void RefreshRewardsDisplay(SupportGiftContainer rewards)
    {
        RefreshRewardImages(rewards.GetDisplaySprites());
        RefreshRewardAmounts(rewards.GetDisplayAmounts());
    }

    /// <summary>
    /// Slots beyond the number of sprites are hidden, and sprites beyond the number of slots are
    /// not shown.
    /// </summary>
    private void RefreshRewardImages(List<Sprite> sprites)
    {
        int i = 0;
        for (; i < RewardImages.Length && i < sprites.Count; i++)
        {
            RewardImages[i].sprite = sprites[i];
            // The image's parent is switched on and off, so each image must sit inside its own
            // slot object.
            RewardImages[i].transform.parent.gameObject.SetActive(true);
        }

        for (; i < RewardImages.Length; i++)
        {
            RewardImages[i].transform.parent.gameObject.SetActive(false);
        }
    }

    private void RefreshRewardAmounts(List<string> amounts)
    {
        int i = 0;
        // The loop is bounded by RewardImages.Length, so RewardLabels needs at least as many
        // entries as RewardImages.
        for (; i < RewardImages.Length && i < amounts.Count; i++)
        {
            RewardLabels[i].text = amounts[i];
            RewardLabels[i].gameObject.SetActive(true);
        }

        for (; i < RewardImages.Length; i++)
        {
            RewardLabels[i].gameObject.SetActive(false);
        }
    }
}
