/*
 * Quest goal definition for buying blocks; the target is passed to the base constructor and also
 * stored in TargetGoal.
 */
using UnityEngine;

public class PurchaseBlockGoalDefinition : QuestGoalDefinition
{
    public PurchaseBlockGoalDefinition(int target) : base(target, false)
    {
        this.TargetGoal = target;
    }

    public override QuestGoalType GoalType { get { return QuestGoalType.PurchaseBlock; } }
}
