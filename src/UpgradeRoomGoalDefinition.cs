/// <summary>
/// Goal to upgrade one room, chosen when the quest starts, up to level TargetGoal.
/// </summary>
public class UpgradeRoomGoalDefinition : QuestGoalDefinition
{
    public UpgradeRoomGoalDefinition(int targetGoal, bool isDelta)
        : base(targetGoal, isDelta)
    {
    }

    public override QuestGoalType GoalType
    {
        get
        {
            return QuestGoalType.UpgradeRoom;
        }
    }
}
