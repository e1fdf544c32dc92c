/// <summary>
/// Goal to equip (or give) TargetGoal items into slots of SlotType, counted from the goal's start.
/// </summary>
public class EquipItemQuestGoalDefinition : QuestGoalDefinition
{
    public EquipmentSlotType SlotType;

    public EquipItemQuestGoalDefinition(int targetGoal, EquipmentSlotType slotType)
        : base(targetGoal, true)
    {
        SlotType = slotType;
    }

    public override QuestGoalType GoalType
    {
        get
        {
            return QuestGoalType.EquipItem;
        }
    }
}
