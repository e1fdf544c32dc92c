/// <summary>
/// Goal to reach a reputation of TargetGoal, or with isDelta to gain TargetGoal reputation.
/// </summary>
public class ReputationGoalDefinition : QuestGoalDefinition
{
    public ReputationGoalDefinition(int targetGoal, bool isDelta)
        : base(targetGoal, isDelta)
    {
    }

    public override QuestGoalType GoalType
    {
        get
        {
            return QuestGoalType.Reputation;
        }
    }
}
