using System.Collections.Generic;
using UnityEngine;

public class DailyLoginManager
{
    public int DailyStreakLength;
    public int LastStreakDayOfYear;
    public List<int> JokersUsed;
    public bool IsRewardAvailableForClaiming;
    private static DailyLoginManager instance;

    public DailyLoginManager()
    {
        DailyStreakLength = 0;
        LastStreakDayOfYear = 0;
        JokersUsed = new List<int>();
    }
    
    public static DailyLoginManager Instance
    {
        get
        {
            if (instance == null) instance = new DailyLoginManager();
            return instance;
        }
    }
    
    public void CheckDailyStreak()
    {
        if (GameStateManager.IsVisitingHospital) return;
        
        int now = TimeManager.Now.DayOfYear; //NOTE: 1-365 -> check if the streak is incrementable by checking the difference between the days

        //check if this is the very first time the player logs in
        if (DailyStreakLength == 0 && LastStreakDayOfYear == 0)
        {
            LastStreakDayOfYear = now;
            IsRewardAvailableForClaiming = false;
            return;
        }

        //this is the same day so no further checks are needed
        if (LastStreakDayOfYear == now)
        {
            return;
        }
        //if the player logged in on the next day or the last day of year was 365 -> but not exactly since also due to game speed up and jokers we can skip some days
        else if (now == LastStreakDayOfYear + 1 || ((LastStreakDayOfYear == 365 || LastStreakDayOfYear == 366) && now == 1))
        {
            //increase the streak length
            IncreaseStreakLength();
        }
        else
        {
            //we've skipped some days so we need to check how many and if we've had enough jokers to make up for the days that we've skipped
            CheckSkippedDaysAndJokers(now);
        }
        
        LastStreakDayOfYear = now;
        IsRewardAvailableForClaiming = true;
    }

    private void CheckSkippedDaysAndJokers(int dayOfYear)
    {
        int skippedAmount = dayOfYear - LastStreakDayOfYear;
        //code for what to do if the player has skipped the last day(s) of the year and the DOY starts over again
        if (skippedAmount < 0)
        {
            skippedAmount += 365; //NOTE: if this is in leap year it will still use joker for LastDayofYear so might be cheeky for the players
        }
        //remove the days that preceed the check, since here are the days that have alredy passed
        int skippedDaysLeft = skippedAmount - 1;
        
        //we have enough jokers so we can skip them -> we also add the skipped days to the "jokerUsed" list
        if (skippedDaysLeft <= AvailableJokersCount())
        {
            //add the used jokers to the list
            for (int i = 0; i < skippedDaysLeft; i++)
            {
                JokersUsed.Add(DailyStreakLength + i + 1);
            }
            
            //increase the streak counter
            IncreaseStreakLength(skippedAmount);
        }
        else //we don't have enough jokers so we reset the streak
        {
            ResetStreak();
        }
    }

    public int AvailableJokersCount()
    {
        return Mathf.Max(HossimSettings.Jokers_max_available - JokersUsed.Count, 0);
    }

    public bool IsJokerUsed(int dayIndex)
    {
        return JokersUsed != null && JokersUsed.Contains(dayIndex);
    }
    
    private void ResetStreak()
    {
        DailyStreakLength = 1;
        JokersUsed.Clear();
    }

    private void IncreaseStreakLength(int amount = 1)
    {
        DailyStreakLength += amount;

        //if we've reached the last level of streak, -> reset it so that we can loop the rewards
        if (DailyStreakLength > DailyLoginRewardDefinition.GetRewardsCount())
        {
            ResetStreak();
        }
    }

    public void RewardIsClaimed()
    {
        IsRewardAvailableForClaiming = false;
        AnalyticsManager.DailyRewardClaimed(DailyStreakLength);
    }

    //NOTE: if there are no more reward days left -> either this is the last day of the week we've added or the next day will reset the streak
    public int RewardDaysLeft()
    {
        return DailyLoginRewardDefinition.GetRewardsCount() - DailyStreakLength;
    }
}
