/*
 * The "claim all" video offer: it shows how many coins wait in the rooms and vending machines and,
 * after a rewarded video of the ClaimAll type, collects all of them at once. With nothing to
 * collect it says so and the watch button is hidden.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ClaimAllVideoPanel : MonoBehaviour
{
    public TextMeshProUGUI TitleText;
    public TextMeshProUGUI InfoText;
    public TextMeshProUGUI ClaimableMoneyText;
    public GameObject WatchVideoButton;
    public TextMeshProUGUI WatchVideoButtonText;

    public void Refresh()
    {
        // Recomputed on each refresh from the current rooms and props.
        int claimable = GetClaimableMoney();
        bool canClaim = claimable > 0;

        if (TitleText != null)
        {
            TitleText.text = LocalizationManager.GetText("RV_CLAIM_ALL_TITLE_TEXT");
        }
        if (InfoText != null)
        {
            InfoText.text = LocalizationManager.GetText(canClaim ? "RV_CLAIM_ALL_INFO_TEXT" : "RV_CLAIM_ALL_CANNOT_CLAIM_TEXT");
        }
        if (ClaimableMoneyText != null)
        {
            // For example, 120 coins shows as "120" followed by the inline coin icon.
            ClaimableMoneyText.text = claimable + " " + UIUtil.GetInlineIcon(UIUtil.IconType.Coin);
        }
        if (WatchVideoButtonText != null)
        {
            WatchVideoButtonText.text = LocalizationManager.GetText("RV_CLAIM_ALL_TEXT");
        }
        if (WatchVideoButton != null)
        {
            // The button appears only when there is money to collect and a ClaimAll video is
            // ready.
            WatchVideoButton.SetActive(canClaim && MobusiImplementation.Instance.IsRewardVideoReady(RewardVideoType.ClaimAll));
        }
    }

    private static List<GridItem> GetMoneyHolders()
    {
        List<GridItem> holders = new List<GridItem>();
        // Rooms and props are both viewed as GridItem, so one loop can sum and collect from both.
        // A new list is built on every call.
        holders.AddRange(RoomManager.PlacedRooms.ConvertAll<GridItem>(room => room));
        holders.AddRange(PropManager.PlacedProps.ConvertAll<GridItem>(prop => prop));
        return holders;
    }

    private static int GetClaimableMoney()
    {
        // Only items that can collect now count. Two rooms holding 40 and 15 give 55.
        int total = 0;
        foreach (GridItem item in GetMoneyHolders())
        {
            if (item != null && item.CanCollectMoney())
            {
                total += item.StoredMoney;
            }
        }
        return total;
    }

    public void WatchVideoButtonClicked()
    {
        // Money may have been collected since the last refresh, so it is checked again. The
        // refresh then hides the button.
        if (GetClaimableMoney() <= 0)
        {
            Refresh();
            return;
        }
        MobusiImplementation.Instance.RequestRewardVideo(RewardVideoType.ClaimAll, ClaimAll);
    }

    private void ClaimAll()
    {
        int collected = 0;
        foreach (GridItem item in GetMoneyHolders())
        {
            if (item != null && item.CanCollectMoney())
            {
                // The total adds what CollectMoney(false) returns, not the StoredMoney read
                // before.
                collected += item.CollectMoney(false);
            }
        }
        if (collected > 0)
        {
            // The jingle plays only when something was collected. The analytics event, the inbox
            // notice and the refresh run even for zero.
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.CoinJingle);
        }
        AnalyticsManager.SendAlleTroRVEvent("DailyOffer", "ClaimAll", "Money", collected.ToString());
        UIController.Instance.InboxUIController.VideoOfferWatched();
        Refresh();
    }
}
