/*
 * Keeps the player's single current subscription in static state and pays its daily diamond
 * bonuses. After loading, HospitalLoadingFinished pays bonuses, drops an expired subscription and
 * marks the manager initialized. Purchases and store receipts install a subscription and pay any
 * due bonus at once through CheckSubBonuses.
 */
using System;
using UnityEngine;

public class PremiumSubManager
{    
    public static PremiumSubscription CurrentSubData;
    private static bool isInitialized;

    public static bool IsInitialized
    {
        get
        {
            return isInitialized;
        }
    }

    public static void HospitalLoadingFinished()
    {
        // Bonuses are paid before the expiry check, so days still owed to a subscription that
        // ended since the last session are paid before it is cleared.
        CheckSubBonuses();
        CheckSubExpiration();
        PremiumSubManager.isInitialized = true;
    }

    public static void CheckSubBonuses()
    {
        if (CurrentSubData == null)
        {
            return;
        }

        DateTime now = TimeManager.Now;
        // GetBonusesToApply counts whole days since LastBonusDate, capped by BonusesRemaining; for
        // example, 2.5 days yields 2.
        int daysToApply = CurrentSubData.GetBonusesToApply(now);
        if (daysToApply > 0)
        {
            CurrentSubData.ApplyBonuses(daysToApply);
            // LastBonusDate moves to now rather than forward by the days paid, so the next count
            // starts from this moment.
            CurrentSubData.LastBonusDate = now;
        }
    }

    private static void CheckSubExpiration()
    {
        if (CurrentSubData == null)
        {
            return;
        }

        DateTime now = TimeManager.Now;
        if (CurrentSubData.HasExpired(now))
        {
            CurrentSubData = null;
        }
    }

    public static bool IsPremiumSubActive()
    {
        DateTime now = TimeManager.Now;
        // Reads expiry without clearing anything; a subscription still counts as active at exactly
        // SubEndDate.
        return CurrentSubData != null && !CurrentSubData.HasExpired(now);
    }

    public static void Clear()
    {
        CurrentSubData = null;
        isInitialized = false;
    }

    public static void CheckStoreSubData(bool isSubscribed, DateTime purchaseDate, DateTime expirationDate, string packageID)
    {
        // A store report of no subscription, or any report while a subscription already exists,
        // changes nothing.
        if (isSubscribed)
        {        

            // If we don't currently have a sub we check if we should
            // create one since we were previously subscribed.
            if (CurrentSubData == null)
            {
                PremiumShopSubscriptionPackage sub = PremiumPackageDefinitions.GetSubscriptionPackageByID(packageID);
                if (sub != null)
                {
                    PremiumSubDefinition subDef = PremiumSubDefinition.GetPremiumSubDefinition(sub.PremiumSubType);
                    if (subDef != null)
                    {
                        PremiumSubscription subData = subDef.CreateSubscription();
                        // don't want to auto start now, instead we start at the date from the store
                        subData.SubStartDate = purchaseDate;
                        subData.SubEndDate = expirationDate;
                        CurrentSubData = subData;
                        PremiumSubManager.CheckSubBonuses();
                    }
                }
            }
        }
    }
}
