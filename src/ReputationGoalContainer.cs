/*
 * Serializable form of a reputation goal; it adds no fields, so CreateGoal only applies the base
 * data.
 */
using Newtonsoft.Json;

public class ReputationGoalContainer : QuestGoalContainer
{
    [JsonConstructor]
    public ReputationGoalContainer()
    {
    }

    public ReputationGoalContainer(ReputationQuestGoal goal)
        : base(goal)
    {
    }

    public override QuestGoal CreateGoal()
    {
        ReputationQuestGoal goal = new ReputationQuestGoal();
        InitGoal(goal);

        return goal;
    }
}
