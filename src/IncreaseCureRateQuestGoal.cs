/*
 * Tracks a quest goal to raise the cure rate as a whole percent, either the overall rate or the
 * success rate of one illness. The watched value is read live from player stats each time, so
 * progress and completion follow the current stats rather than a stored count. For the overall
 * case, Init fixes the start and target from the rate at that moment.
 */
using UnityEngine;
using DG.Tweening;

public class IncreaseCureRateQuestGoal : QuestGoal
{
    public IllnessType TargetIllness = IllnessType.None;
    public float TargetGain = 0;

    public IncreaseCureRateQuestGoal() { }
    public IncreaseCureRateQuestGoal(IncreaseCureRateGoalDefinition goalDefinition) : base(goalDefinition)
    {
        if (goalDefinition == null)
        {
            return;
        }
        // Start is reset to 0 here; for the overall case Init later replaces it and the target.
        this.Start = 0;
        this.TargetGoal = goalDefinition.TargetGoal;

        this.TargetIllness = goalDefinition.TargetIllness;
        this.TargetGain = goalDefinition.TargetGain;
    }

    public override QuestGoalType GoalType
    {
        get
        {
            return QuestGoalType.IncreaseCureRate;
        }
    }

    public override void Init()
    {
        if (TargetIllness == IllnessType.None)
        {
			Start = Mathf.RoundToInt(PlayerStatsManager.GetOverallCureRate() * 100);
			// The target is the current percent plus the gain, capped at 67. With a rate of 0.40
			// and a gain of 10 the target is 50; at a rate of 0.62 it stays 67.
			this.TargetGoal = Mathf.RoundToInt(Mathf.Min(Mathf.RoundToInt(PlayerStatsManager.GetOverallCureRate() * 100) + TargetGain, 67) );
        }
    }

    public override bool CanComplete()
    {
        return GetWatchedValue() >= TargetGoal;
    }

    public override string GetGoalTitle()
    {
        string title = string.Empty;

        if (this.TargetIllness == IllnessType.None)
        {
            title = LocalizationManager.GetText("QUEST_GOAL_TOTAL_CURERATE_TEXT");
            // TargetGoal is a whole percent, so 50 becomes 0.5 and the P0 format prints it as a
            // whole percentage.
            return string.Format(title, (this.TargetGoal / 100f).ToString("P0"));
        }

        Illness illness = IllnessManager.GetIllnessByType(this.TargetIllness);
        if (illness == null)
        {
            return string.Empty;
        }

        title = LocalizationManager.GetText("QUEST_GOAL_ILLNESS_CURERATE_TEXT");
        return string.Format(title, (this.TargetGoal / 100f).ToString("P0"), illness.Name);
    }

    public override string GetGoalProgressString()
    {
        int watchedValue = GetWatchedValue();
        return string.Format("{0} / {1}", watchedValue, this.TargetGoal);
    }

    public override int GetWatchedValue()
    {
        if (this.TargetIllness == IllnessType.None)
        {
            // The overall rate is rounded but an illness rate is truncated: a rate of 0.456 gives
            // 46 here and 45 below.
            return Mathf.RoundToInt(PlayerStatsManager.GetOverallCureRate() * 100);
        }

        IllnessStats stats = PlayerStatsManager.GetIllnessStats(this.TargetIllness);
        if (stats == null)
        {
            return 0;
        }

        return (int)(stats.GetSuccessRate() * 100);
    }

    public override float GetGoalProgress()
    {
        if (this.TargetGoal == 0)
        {
            return 1.0f;
        }

        // Progress measures the distance covered from target minus gain. With target 50 and gain
        // 10, a watched value of 45 gives (45 - 50 + 10) / 10 = 0.5; values below that start clamp
        // to 0.
        float progress = (GetWatchedValue() - this.TargetGoal + TargetGain) / TargetGain;
        if(progress < 0)
        {
            progress = 0;
        }
        return progress;
    }

    public override Sprite GetGoalSprite()
    {
        return ResourcesManager.Instance.RedCrossSprite;
    }
}
