/*
 * Serializable copy of a PremiumSubscription for save data. The copy constructor and
 * CreateSubscription move the same five fields in opposite directions, and the JsonProperty names
 * fix the keys used in the JSON.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;

public class PremiumSubscriptionContainer : DataContainer
{
    [JsonProperty("start_date")]
    public DateTime SubStartDate;
    [JsonProperty("end_date")]
    public DateTime SubEndDate;
    [JsonProperty("last_bonus_date")]
    public DateTime LastBonusDate;
    [JsonProperty("bonuses_remaining")]
    public int BonusesRemaining;
    [JsonProperty("subscription_type")]
    public PremiumSubType SubscriptionType;

    /// <summary>
    /// Parameterless constructor used by Newtonsoft.Json when reading saved data; the fields are
    /// then filled from the matching keys.
    /// </summary>
    [JsonConstructor]
    public PremiumSubscriptionContainer()
    {
    }

    public PremiumSubscriptionContainer(PremiumSubscription subscription)
    {
        this.SubStartDate = subscription.SubStartDate;
        this.SubEndDate = subscription.SubEndDate;
        this.LastBonusDate = subscription.LastBonusDate;
        this.BonusesRemaining = subscription.BonusesRemaining;
        this.SubscriptionType = subscription.SubscriptionType;
    }

    public PremiumSubscription CreateSubscription()
    {
        // Builds a new PremiumSubscription from value fields, so later changes to it do not affect
        // this container.
        return new PremiumSubscription
        {
            SubStartDate = this.SubStartDate,
            SubEndDate = this.SubEndDate,
            LastBonusDate = this.LastBonusDate,
            BonusesRemaining = this.BonusesRemaining,
            SubscriptionType = this.SubscriptionType
        };
    }
}
