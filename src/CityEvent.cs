/*
 * Holds a running city event, with its timer, art type, goals and goal tiers, and turns player
 * actions into score. Curing an illness or giving an item scores every goal that targets it
 * through IncreaseGoalScore. That method adds the goal's value to
 * CityEventManager.CurrentEventScore, and when the goal's times-scored count moves into a new
 * tier or reaches the last tier's target, it also adds a tier bonus. Tiers are checked in list
 * order against their Target values.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Newtonsoft.Json;

public class CityEvent
{
    public string Title;
    public string Description;
    public int Id;
    public TimeObject EventTimer;
    public CityEventArtType EventArtType;
    public List<CityEventGoal> Goals;
    public List<CityEventGoalTierContainer> GoalTiers;

    public CityEvent ()
    {
        Goals = new List<CityEventGoal>();
        GoalTiers = new List<CityEventGoalTierContainer>();

    }

    public int GetGoalIndex(CityEventGoal goal)
    {
        return Goals.IndexOf(goal);
    }

    /// <summary>
    /// An event with no timer is never active.
    /// </summary>
    public bool IsActive
    {
        get
        {
            if (EventTimer != null)
            {
                return !EventTimer.HasFinished;
            }
            return false;
        }
    }

    public int[] GetGoalScores()
    {
        int[] goalsArray = new int[Goals.Count];
        
        for (int i = 0; i < Goals.Count; i++)
        {
            goalsArray[i] = Goals[i].TimesScored;
        }
        
        return goalsArray;
    }

    /// <summary>
    /// Returns the value of the first goal that targets the illness, or 0 when none does.
    /// </summary>
    public int GetIllnessValue(IllnessType illness)
    {
        for (int i = 0; i < Goals.Count; i++)
        {
            CityEventGoal goal = Goals[i];
            if (!goal.IsIllnessTargeted(illness))
            {
                continue;
            }
            
            return goal.GoalValue;
        }

        return 0;
    }

    /// <summary>
    /// Unlike GetIllnessValue, this scores every matching goal, not just the first.
    /// </summary>
    public void PlayerCuredIllness(IllnessType illness)
    {
        for (int i = 0; i < Goals.Count; i++)
        {
            CityEventGoal goal = Goals[i];
            if (!goal.IsIllnessTargeted(illness))
            {
                continue;
            }
            IncreaseGoalScore(i);
        }
    }

    public int GetItemValue(WarehouseItemType itemType)
    {
        for (int i = 0; i < Goals.Count; i++)
        {
            CityEventGoal goal = Goals[i];
            if (!goal.IsItemTargeted(itemType))
            {
                continue;
            }

            return goal.GoalValue;
        }

        return 0;
    }

    public void PlayerGaveItem(WarehouseItemType itemType)
    {
        for (int i = 0; i < Goals.Count; i++)
        {
            CityEventGoal goal = Goals[i];
            if (!goal.IsItemTargeted(itemType))
            {
                continue;
            }
            IncreaseGoalScore(i);
        }
    }

    public void IncreaseGoalScore(int goalIndex)
    {
        CityEventGoal goal = Goals[goalIndex];
        
        // Example with tier Targets 5 and 10: at TimesScored 4 the tier is 0, and after the
        // increment it is 5, which is tier 1. The tiers differ, so the goal's value times tier 0's
        // multiplier is added as a bonus for the tier just completed.
        int currenGoalTier = GetGoalTargetTier(goal.TimesScored);
        goal.TimesScored++;
        CityEventManager.CurrentEventScore += goal.GoalValue;
        int nextGoalIndex = GetGoalTargetTier(goal.TimesScored);

        if (nextGoalIndex != currenGoalTier || goal.TimesScored == GetGoalTierTargetScore(currenGoalTier))
        {
            ScoreGoalTier(goalIndex, currenGoalTier);
        }
    }

    /// <summary>
    /// Returns the first tier whose Target is above timesScored. Past every target it returns the
    /// last index, so the tier stops changing and no further bonuses are paid. An empty list gives
    /// -1 for every count.
    /// </summary>
    public int GetGoalTargetTier(int timesScored)
    {
        if (GoalTiers == null)
        {
            return 0;
        }
        
        for (int i = 0; i < GoalTiers.Count; i++)
        {
            if (GoalTiers[i].Target > timesScored)
            {
                return i;
            }
        }
        return GoalTiers.Count - 1;
    }

    public int GetGoalTierTargetScore(int goalTier)
    {
        if (GoalTiers == null || goalTier < 0 || goalTier >= GoalTiers.Count)
        {
            return 0;
        }

        return GoalTiers[goalTier].Target;
    }

    /// <summary>
    /// An out-of-range tier gives no bonus. Example: a goal value of 20 with a multiplier of 3
    /// gives 60.
    /// </summary>
    public int GetGoalTierBonusPoints(int goalValue, int tier)
    {
        if ( tier < 0 || tier >= GoalTiers.Count)
        {
            return 0;
        }

        int multiplier = GoalTiers[tier].ValueMultiplier;
        return goalValue*multiplier;
    }

    public void ScoreGoalTier(int goal, int tier)
    {
        // An out-of-range goal index adds nothing.
        if (goal < 0 || goal >= Goals.Count)
        {
            return;
        }

        int goalValue = Goals[goal].GoalValue;
        int bonusPoints = GetGoalTierBonusPoints(goalValue, tier);

        CityEventManager.CurrentEventScore += bonusPoints;
    }
}
