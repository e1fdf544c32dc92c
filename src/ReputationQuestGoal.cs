/*
 * Quest goal that tracks the player's reputation. A delta goal measures the gain since Start, and
 * an absolute goal measures the total reputation against TargetGoal.
 */
using UnityEngine;

public class ReputationQuestGoal : QuestGoal
{
    public Room Room;

    public ReputationQuestGoal()
    {
    }

    public ReputationQuestGoal(ReputationGoalDefinition questDefinition)
        : base(questDefinition)
    {
        if (questDefinition == null)
        {
            return;
        }
    }

    public override QuestGoalType GoalType
    {
        get
        {
            return QuestGoalType.Reputation;
        }
    }

    /// <summary>
    /// Turns TargetGoal from an amount to gain into an absolute value: with reputation 40 and
    /// TargetGoal 10, Start becomes 40 and TargetGoal becomes 50. A second call would add the gain
    /// again.
    /// </summary>
    public override void InitForDaily()
    {
        Start = GetWatchedValue();
        TargetGoal = Start + TargetGoal;
    }

    public override bool CanComplete()
    {
        return GetWatchedValue() >= TargetGoal;
    }

    public override int GetWatchedValue()
    {
        return PlayerProfile.CurrentPlayer.Reputation;
    }

    public override float GetGoalProgress()
    {
        // A zero target counts as complete, which also avoids dividing by zero.
        if (TargetGoal == 0)
        {
            return 1;
        }

        float progress = (float)GetWatchedValue() / TargetGoal;
        // A delta goal reports the gain over the span: with Start 40, TargetGoal 50 and reputation
        // 45 this gives 0.5. The value is not clamped, so it can go above 1 or below 0.
        if (IsDeltaGoal && TargetGoal != Start)
        {
            progress = (float)(GetWatchedValue() - Start) / (TargetGoal - Start);
        }

        return progress;
    }

    public override string GetGoalProgressString()
    {
        if (IsDeltaGoal)
        {
            // Both numbers are relative to Start, so the string reads like "5 / 10" rather than
            // showing absolute reputation.
            int goal = GetWatchedValue() - Start;
            int maxGoal = TargetGoal - Start;
            string progress = string.Format("{0} / {1}", goal, maxGoal);
            return progress;
        }

        return base.GetGoalProgressString();
    }

    public override string GetGoalTitle()
    {
        string goalText = string.Empty;
        string titleString = string.Empty;

        if (IsDeltaGoal)
        {
            goalText = LocalizationManager.GetText("QUEST_GOAL_REPUTATION_INCREASE_TEXT");
            // A delta title shows the amount to gain, while an absolute title shows the total
            // target.
            titleString = string.Format(goalText, TargetGoal - Start);
        }
        else
        {
            goalText = LocalizationManager.GetText("QUEST_GOAL_REPUTATION_TEXT");
            titleString = string.Format(goalText, TargetGoal);
        }

        return titleString;
    }

    public override Sprite GetGoalSprite()
    {
        return null;
    }
}
