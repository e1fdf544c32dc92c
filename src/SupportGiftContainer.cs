/*
 * Holds one gift payload as read from JSON (currencies, reputation, experience, gift boxes,
 * warehouse items, plus event or league tags) and exposes it as two parallel lists for display.
 * GetDisplaySprites and GetDisplayAmounts walk the rewards in the same fixed order, so index i of
 * one list belongs to index i of the other. IsClaimed is local state only, and ShouldBeAutoClaimed
 * uses it together with the event and league tags to pick gifts that can be granted without being
 * shown first.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class SupportGiftContainer : DataContainer
{
    [JsonProperty("money")]
    public int Money;

    [JsonProperty("premium_money")]
    public int PremiumMoney;

    [JsonProperty("gift_boxes")]
    public GiftBoxType[] GiftBoxes;

    [JsonProperty("warehouse_items")]
    public Dictionary<WarehouseItemType, int> WarehouseItems;

    [JsonProperty("reputation")]
    public int Reputation;

    [JsonProperty("exp")]
    public int Exp;

    /// <summary>
    /// -1 marks a gift that belongs to no event and is the value used when the JSON has no
    /// event_id.
    /// </summary>
    [JsonProperty("event_id")]
    public int EventId = -1;

    [JsonProperty("event_name")]
    public string EventName;

    /// <summary>
    /// The JSON never sets or stores this flag; it changes only on the client when the gift is
    /// granted.
    /// </summary>
    [JsonIgnore]
    public bool IsClaimed = false;

    [JsonProperty("is_league")]
    public bool IsLeague;

    [JsonProperty("id")]
    public int Id;

    [JsonConstructor]
    public SupportGiftContainer()
    {
    }

    /// <summary>
    /// Event and league gifts are left for their own flows, so only plain, unclaimed gifts qualify.
    /// </summary>
    public bool ShouldBeAutoClaimed()
    {
        return !IsClaimed && EventId == -1 && !IsLeague;
    }

    /// <summary>
    /// The order here (money, experience, premium money, reputation, warehouse items, gift boxes)
    /// must stay the same as in GetDisplayAmounts, because the UI pairs the two lists by index.
    /// </summary>
    public List<Sprite> GetDisplaySprites()
    {
        List<Sprite> result = new List<Sprite>(5);

        if (Money > 0)
        {
            result.Add(ResourcesManager.Instance.CoinSprite);
        }
        if (Exp > 0)
        {
            result.Add(ResourcesManager.Instance.ExpStarSprite);
        }
        if (PremiumMoney > 0)
        {
            result.Add(ResourcesManager.Instance.DiamondSprite);
        }
        if (Reputation > 0)
        {
            result.Add(ResourcesManager.Instance.HeartSprite);
        }
        if (WarehouseItems != null && WarehouseItems.Count > 0)
        {
            // Both methods go through the Keys of the same unchanged dictionary, so they keep the
            // same item order.
            foreach (var itemType in WarehouseItems.Keys)
            {
                result.Add(WarehouseItemDefinition.GetItemSprite(itemType));
            }
        }
        if (GiftBoxes != null && !GiftBoxes.IsEmpty())
        {
            Dictionary<GiftBoxType, int> boxFreqDict = GiftBoxes.FrequencyDict();

            // A single box type gives one sprite, otherwise there is one sprite per key in the
            // frequency dictionary.
            if (boxFreqDict.Count == 1)
            {
                result.Add(GiftManager.GetGiftBoxSprite(GiftBoxes[0]));
            }
            else foreach (var type in boxFreqDict.Keys)
            {
                result.Add(GiftManager.GetGiftBoxSprite(type));
            }
        }
        
        return result;
    }

    public List<string> GetDisplayAmounts()
    {
        List<string> result = new List<string>(5);

        if (Money > 0)
        {
            result.Add(Money.ToString());
        }
        if (Exp > 0)
        {
            result.Add(Exp.ToString());
        }
        if (PremiumMoney > 0)
        {
            result.Add(PremiumMoney.ToString());
        }
        if (Reputation > 0)
        {
            result.Add(Reputation.ToString());
        }
        if (WarehouseItems != null && WarehouseItems.Count > 0)
        {
            foreach (var itemName in WarehouseItems.Keys)
            {
                result.Add(WarehouseItems[itemName].ToString());
            }
        }
        if (GiftBoxes != null && !GiftBoxes.IsEmpty())
        {
            Dictionary<GiftBoxType, int> boxFreqDict = GiftBoxes.FrequencyDict();

            if (boxFreqDict.Count == 1)
            {
                // With one box type the amount is the array length, so three boxes of the same
                // type show "3".
                result.Add(GiftBoxes.Length.ToString());
            }
            else foreach (var type in boxFreqDict.Keys)
            {
                result.Add(boxFreqDict[type].ToString());
            }
        }
        
        return result;
    }
}
