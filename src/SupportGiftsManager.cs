/*
 * Keeps a process-wide list of received support gifts and applies them to the player. Gifts enter
 * through AddSupportGift or AddSupportGifts. ClaimSupportGifts then grants and removes every plain
 * gift, while event and league gifts stay in the list until a caller takes them through
 * GetNextEventGift or GetNextLeagueGift and claims them. Claiming credits the player profile,
 * notifies the UI, adds boxes and items, marks the gift claimed, and tells the server unless the
 * game is in local play.
 */
using System.Collections.Generic;

public class SupportGiftsManager
{
    /// <summary>
    /// Stays null until the first add, which is why every reader checks it for null.
    /// </summary>
    private static List<SupportGiftContainer> SupportGifts;

    public static void ClaimSupportGifts()
    {
        if (SupportGifts == null)
        {
            return;
        }

        // Iterating backwards keeps RemoveAt from shifting entries that have not been visited yet.
        for (int i = SupportGifts.Count - 1; i >= 0; i--)
        {
            if (SupportGifts[i] != null && SupportGifts[i].ShouldBeAutoClaimed())
            {
                ClaimSupportGift(SupportGifts[i]);
                SupportGifts.RemoveAt(i);
            }
        }
    }

    public static void ClaimSupportGift(SupportGiftContainer gift)
    {
        // Returns at once for an already claimed gift, so calling this twice grants the rewards
        // only once.
        if (gift == null || gift.IsClaimed)
        {
            return;
        }

        if (gift.Money > 0)
        {
            PlayerProfile.CurrentPlayer.ReceiveMoney(gift.Money);
            UIController.Instance.PlayerReceivedMoney(gift.Money);
        }
        if (gift.PremiumMoney > 0)
        {
            PlayerProfile.CurrentPlayer.ReceivePremiumMoney(gift.PremiumMoney);
            UIController.Instance.PlayerReceivedMoney(gift.PremiumMoney);
        }
        if (gift.Reputation > 0)
        {
            PlayerProfile.CurrentPlayer.ReceiveReputation(gift.Reputation);
            UIController.Instance.PlayerReceivedRep(gift.Reputation);
        }
        if (gift.Exp > 0)
        {
            PlayerProfile.CurrentPlayer.ReceiveExp(gift.Exp);
            UIController.Instance.PlayerReceivedExp(gift.Exp);
        }
        if (gift.GiftBoxes != null)
        {
            for (int i = 0; i < gift.GiftBoxes.Length; i++)
            {
                GiftManager.Instance.AddGiftBox(gift.GiftBoxes[i]);
            }
        }

        if (gift.WarehouseItems != null)
        {
            Warehouse.PlayerWarehouse.AddItems(gift.WarehouseItems);
        }

        // The gift is marked only after all rewards are handed out. Event and league gifts are not
        // removed here, so later lookups skip them through this flag.
        gift.IsClaimed = true;

        if (!GameStateManager.LocalPlay)
        {
            ServerCommunicator.Instance.RequestClaimGift(gift.Id);
        }
    }

    /// <summary>
    /// Returns the first unclaimed event gift in insertion order without removing it, or null if
    /// there is none.
    /// </summary>
    public static SupportGiftContainer GetNextEventGift()
    {
        if (SupportGifts == null)
        {
            return null;
        }

        foreach(var gift in SupportGifts)
        {
            if (gift != null && !gift.IsClaimed && gift.EventId != -1)
            {
                return gift;
            }
        }

        return null;
    }

    /// <summary>
    /// Works like GetNextEventGift but keys on the league flag.
    /// </summary>
    public static SupportGiftContainer GetNextLeagueGift()
    {
        if (SupportGifts == null)
        {
            return null;
        }

        foreach (var gift in SupportGifts)
        {
            if (gift != null && !gift.IsClaimed && gift.IsLeague)
            {
                return gift;
            }
        }

        return null;
    }

    public static void AddSupportGifts(List<SupportGiftContainer> gifts)
    {
        if (SupportGifts == null)
        {
            SupportGifts = new List<SupportGiftContainer>();
        }

        // No duplicate check is made, and List.AddRange throws ArgumentNullException if gifts is
        // null.
        SupportGifts.AddRange(gifts);
    }

    public static void AddSupportGift(SupportGiftContainer gifts)
    {
        if (SupportGifts == null)
        {
            SupportGifts = new List<SupportGiftContainer>();
        }

        SupportGifts.Add(gifts);
    }

}
