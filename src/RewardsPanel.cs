/*
 * Fills a fixed list of row widgets from a RewardItem, packing the shown rewards into the first
 * rows in a fixed order. The order is coins, diamonds, reputation and experience, then either the
 * warehouse item or the gift box. Rows left over are hidden.
 */
using DoozyUI;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RewardsPanel : MonoBehaviour
{
    public List<RewardsListItem> DisplayItems;

    public void RefreshRewardDisplay(RewardItem rewards)
    {
        if (rewards == null) { return; }

        // The index only advances when a row is shown, so a hidden row is reused by the next
        // reward. For example, 0 coins and 5 diamonds means slot 0 is first hidden by the coin
        // refresh and then shown for the diamonds.
        int lastDisplayedItemIndex = 0;
        bool displayed = DisplayItems[lastDisplayedItemIndex].Refresh(rewards.MoneyReward, ResourcesManager.Instance.CoinSprite, LocalizationManager.GetText("REWARD_COINS_NAME"));
        if (displayed) { lastDisplayedItemIndex++; }

        displayed = DisplayItems[lastDisplayedItemIndex].Refresh(rewards.PremiumMoneyReward, ResourcesManager.Instance.DiamondSprite, LocalizationManager.GetText("REWARD_DIAMONDS_NAME"));
        if (displayed) { lastDisplayedItemIndex++; }

        displayed = DisplayItems[lastDisplayedItemIndex].Refresh(rewards.ReputationReward, ResourcesManager.Instance.HeartSprite, LocalizationManager.GetText("REWARD_REP_NAME"));
        if (displayed) { lastDisplayedItemIndex++; }

        displayed = DisplayItems[lastDisplayedItemIndex].Refresh(rewards.ExpReward, ResourcesManager.Instance.ExpStarSprite, LocalizationManager.GetText("REWARD_XP_NAME"));
        if (displayed) { lastDisplayedItemIndex++; }

        // A warehouse item takes precedence: when its type is set, the gift box is not shown even
        // if the item count is zero.
        if(rewards.ItemRewardType != WarehouseItemType.NONE)
        {
            displayed = DisplayItems[lastDisplayedItemIndex].Refresh(rewards.ItemCount, WarehouseItemDefinition.GetItemSprite(rewards.ItemRewardType), WarehouseItemDefinition.GetItemName(rewards.ItemRewardType));
            if (displayed) { lastDisplayedItemIndex++; }
        }
        else if(rewards.GiftBoxRewardType != GiftBoxType.NONE)
        {
            displayed = DisplayItems[lastDisplayedItemIndex].Refresh(rewards.GiftBoxRewardCount, GiftManager.GetGiftBoxSprite(rewards.GiftBoxRewardType), GiftManager.GetGiftBoxName(rewards.GiftBoxRewardType));
            if (displayed) { lastDisplayedItemIndex++; }
        }

        // Hides every row after the last one filled, so rows left from an earlier, larger reward
        // do not stay visible.
        for(int i = lastDisplayedItemIndex; i < DisplayItems.Count; i++)
        {
            if (DisplayItems[i] != null)
            {
                DisplayItems[i].gameObject.SetActive(false);
            }
        }
    }

    void ToggleItemsVisibility(GameObject panel, Image image, TextMeshProUGUI text, bool flag) 
    {
        if (panel != null)
        {
            panel.gameObject.SetActive(flag);
        }
        if (image != null)
        {
            image.gameObject.SetActive(flag);
        }
        if (text != null)
        {
            text.gameObject.SetActive(flag);
        }
    }
}
