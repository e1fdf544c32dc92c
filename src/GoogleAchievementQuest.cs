/// <summary>
/// Defines and tracks a quest goal tied to an achievement. The definition stores only the
/// achievement type, with a default amount of 1 that is not a delta. The goal replaces its target
/// with the achievement manager's current target when it is built. It reads progress from the
/// manager and builds its title from the localized achievement name formatted with that target. On
/// completion it asks the manager to check the unlock.
/// </summary>
public class GoogleAchievementGoalDefinition : QuestGoalDefinition
{
    public AchievementType AchievementType;

    public GoogleAchievementGoalDefinition(AchievementType achievementType) :
        base(target: 1, isDelta: false)
    {
        this.AchievementType = achievementType;
    }

    public override QuestGoalType GoalType => QuestGoalType.GoogleAchievement;
}

public class GoogleAchievementQuestGoal : QuestGoal
{
    public AchievementType AchievementType;

    public GoogleAchievementQuestGoal(GoogleAchievementGoalDefinition goalDefinition) :
        base(goalDefinition)
    {
        this.AchievementType = goalDefinition.AchievementType;
        // The target is read once, at construction, so later changes to the manager's target do
        // not reach this goal.
        this.TargetGoal = AchievementsManager.Instance.GetCurrentTarget(this.AchievementType);
    }

    public override QuestGoalType GoalType => QuestGoalType.GoogleAchievement;

    public override string GetGoalTitle()
    {
        var achievementDefinition = AchievementDefinition.GetDefinition(this.AchievementType);
        if (achievementDefinition == null)
        {
            return string.Empty;
        }
        string achievementDescription = LocalizationManager.GetText(achievementDefinition.LocalizationName);
        // The localized text is used as a format string whose {0} receives TargetGoal; text with
        // {0} and a target of 50 shows 50 in its place.
        return string.Format(achievementDescription, TargetGoal);
    }

    public override UnityEngine.Sprite GetGoalSprite()
    {
        // These goals have no sprite, so callers always receive null.
        return null;
    }

    public override int GetWatchedValue()
    {
        return AchievementsManager.Instance.GetProgress(this.AchievementType);
    }

    public override void QuestCompleted()
    {
        base.QuestCompleted();
        // The base completion runs first, then the manager checks whether the achievement unlocks.
        AchievementsManager.Instance.CheckUnlock(this.AchievementType);
    }
}
