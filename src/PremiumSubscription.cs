using System;
using UnityEngine;

public class PremiumSubscription
{
    public DateTime SubStartDate;
    public DateTime SubEndDate;
    public DateTime LastBonusDate;
    public int BonusesRemaining;
    public PremiumSubType SubscriptionType;

    public int GetBonusesToApply(DateTime now)
    {
        // No more bonuses to apply so return
        if (BonusesRemaining == 0)
        {
            return 0;
        }

        // Hack for situations where we have an invalid LastBonusDate, we mark the bonus as up to date to avoid
        // problems in this odd situtation. This can happen in the age file transfer situation from the web based game to mobile game.
        if (now < LastBonusDate)
        {
            return 0;
        }
                
        TimeSpan timeSpan = now - LastBonusDate;
        return Mathf.Min(BonusesRemaining, timeSpan.Days);
    }

    public void ApplyBonuses(int count)
    {
        while (BonusesRemaining > 0 && count > 0)
        {
            ApplySubscriptionBonus();
            count--;
            BonusesRemaining--;
        }
    }

    private void ApplySubscriptionBonus()
    {
        PremiumSubDefinition subDef = PremiumSubDefinition.GetPremiumSubDefinition(SubscriptionType);
        if (subDef != null)
        {
            int value = subDef.DailyDiamonds;
            PlayerProfile.CurrentPlayer.ReceivePremiumMoney(value);
            UIController.Instance.PlayerReceivedPremiumMoney(value);
        }
    }

    public bool HasExpired(DateTime now)
    {
        return now > SubEndDate;
    }
}
