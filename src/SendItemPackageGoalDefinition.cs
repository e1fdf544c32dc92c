/// <summary>
/// Goal to send a package of items from the warehouse: TargetGoal items of ItemType, or of any
/// kind when ItemType is NONE.
/// </summary>
public class SendItemPackageGoalDefinition : QuestGoalDefinition
{
    public WarehouseItemType ItemType;

    public SendItemPackageGoalDefinition(WarehouseItemType itemType, int targetGoal)
        : base(targetGoal, false)
    {
        ItemType = itemType;
    }

    public override QuestGoalType GoalType
    {
        get
        {
            return QuestGoalType.SendItemPackage;
        }
    }
}
