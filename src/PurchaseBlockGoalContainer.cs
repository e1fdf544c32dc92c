/*
 * Holds a block-purchase quest goal. The parameterless constructor is marked for JSON
 * deserialization, and CreateGoal builds a new PurchaseBlockQuestGoal and fills it through
 * InitGoal.
 */
using Newtonsoft.Json;

public class PurchaseBlockGoalContainer : QuestGoalContainer
{
    [JsonConstructor]
    public PurchaseBlockGoalContainer() : base()
    {
    }

    public PurchaseBlockGoalContainer(PurchaseBlockQuestGoal goal) : base(goal)
    {
        if (goal == null)
        {
            return;
        }
    }

    public override QuestGoal CreateGoal()
    {
        var questGoal = new PurchaseBlockQuestGoal();
        this.InitGoal(questGoal);
        return questGoal;
    }
}
