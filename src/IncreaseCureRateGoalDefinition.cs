/*
 * Describes a quest goal to raise the cure rate, overall when the illness is None, by a gain that
 * defaults to -1 when not given. Its goal type is IncreaseCureRate.
 */
using UnityEngine;
using DG.Tweening;

public class IncreaseCureRateGoalDefinition : QuestGoalDefinition
{
    public IllnessType TargetIllness = IllnessType.None;
    public float TargetGain = -1;


    public IncreaseCureRateGoalDefinition(IllnessType illness, float targetGain = -1) : base(1, true)
    {
        TargetIllness = illness;
        TargetGain = targetGain;
    }

    public override QuestGoalType GoalType
    {
        get
        {
            return QuestGoalType.IncreaseCureRate;
        }
    }
}
