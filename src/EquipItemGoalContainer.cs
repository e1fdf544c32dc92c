/*
 * Save data of an equip-item quest goal. It stores the slot type beside the base goal data and
 * rebuilds an EquipItemQuestGoal from them, carrying the saved progress back in.
 */
using Newtonsoft.Json;

public class EquipItemGoalContainer : QuestGoalContainer
{
    [JsonProperty("slot_type")]
    public EquipmentSlotType SlotType;

    [JsonConstructor]
    public EquipItemGoalContainer()
    {
    }

    public EquipItemGoalContainer(EquipItemQuestGoal goal)
        : base(goal)
    {
        // Unlike the base call, this line reads goal directly, so goal must not be null here.
        SlotType = goal.SlotType;
    }

    public override QuestGoal CreateGoal()
    {
        EquipItemQuestGoal goal = new EquipItemQuestGoal();
        InitGoal(goal);

        return goal;
    }

    protected override void InitGoal(QuestGoal goal)
    {
        base.InitGoal(goal);

        EquipItemQuestGoal equipItemGoal = goal as EquipItemQuestGoal;
        if (equipItemGoal == null)
        {
            return;
        }

        equipItemGoal.IsDeltaGoal = true;
        equipItemGoal.CurrentValue = CurrentValue;
        equipItemGoal.SlotType = SlotType;
    }
}
