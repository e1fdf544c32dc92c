/*
 * Serializable form of a send-item-package goal: the goal's ItemType is stored as item_type, and
 * CreateGoal builds a fresh goal that InitGoal fills from it.
 */
using Newtonsoft.Json;

public class SendItemPackageGoalContainer : QuestGoalContainer
{
    [JsonProperty("item_type")]
    public WarehouseItemType ItemType;

    [JsonConstructor]
    public SendItemPackageGoalContainer()
    {
    }

    public SendItemPackageGoalContainer(SendItemPackageQuestGoal goal)
        : base(goal)
    {
        ItemType = goal.ItemType;
    }

    public override QuestGoal CreateGoal()
    {
        SendItemPackageQuestGoal goal = new SendItemPackageQuestGoal();
        InitGoal(goal);

        return goal;
    }

    protected override void InitGoal(QuestGoal goal)
    {
        base.InitGoal(goal);

        // Only a SendItemPackageQuestGoal receives ItemType; any other goal keeps just the base
        // fields.
        SendItemPackageQuestGoal sendItemPackageGoal = goal as SendItemPackageQuestGoal;
        if (sendItemPackageGoal == null)
        {
            return;
        }

        sendItemPackageGoal.ItemType = ItemType;
    }
}
