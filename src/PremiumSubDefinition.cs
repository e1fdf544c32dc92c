/*
 * Holds the fixed terms of each subscription type and creates new subscriptions from them.
 * Definitions live in a static dictionary keyed by type. The static constructor copies each key
 * into its definition's SubscriptionType, which works because static field initializers run before
 * the static constructor body. CreateSubscription stamps the current time and the duration onto a
 * new PremiumSubscription.
 */
using System.Collections.Generic;
using UnityEngine;

class PremiumSubDefinition
{
    public int DailyDiamonds;
    public int DurationDays;
    public PremiumSubType SubscriptionType;
    public static Dictionary<PremiumSubType, PremiumSubDefinition> DefinedSubscriptions 
        = new Dictionary<PremiumSubType, PremiumSubDefinition>
    {
        {
            PremiumSubType.WeeklyDiamonds, new PremiumSubDefinition(7, 80, "PREMIUMSALE_MORE_TEXT")
        },
    };

    public PremiumSubDefinition(int durationDays, int dailyDiamonds, string nameKey)
    {
        DurationDays = durationDays;
        DailyDiamonds = dailyDiamonds;
        NameKey = nameKey;
    }

    static PremiumSubDefinition()
    {
        foreach(PremiumSubType type in DefinedSubscriptions.Keys)
        {
            DefinedSubscriptions[type].SubscriptionType = type;
        }
    }

    public string Name
    {
        get { return LocalizationManager.GetText(NameKey); }
    }

    public string NameKey { get; private set; }

    public PremiumSubscription CreateSubscription()
    {
        PremiumSubscription sub = new PremiumSubscription();
        // we want the sub to start now
        System.DateTime now = TimeManager.Now;
        sub.SubStartDate = now;
        // Starts now and ends DurationDays later, with one bonus for each day of the duration.
        sub.SubEndDate = now.AddDays(DurationDays);
        // we subtract a day to make sure we do the first bonus now
        sub.LastBonusDate = now.AddDays(-1);
        sub.BonusesRemaining = DurationDays;
        sub.SubscriptionType = SubscriptionType;

        return sub;
    }

    public static PremiumSubDefinition GetPremiumSubDefinition(PremiumSubType subType)
    {
        if (DefinedSubscriptions.ContainsKey(subType))
        {
            return DefinedSubscriptions[subType];
        }
        // An unknown type yields null.
        return null;
    }
}
