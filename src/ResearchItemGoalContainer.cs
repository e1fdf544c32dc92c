/*
 * Serialisable form of a ResearchItemQuestGoal that stores its research type under the JSON key
 * "research_type". One constructor copies the type from a live goal for saving, and CreateGoal
 * rebuilds a goal from the container through InitGoal.
 */
using Newtonsoft.Json;

public class ResearchItemGoalContainer : QuestGoalContainer
{
    [JsonProperty("research_type")]
    public ResearchCraftType ResearchType;

    [JsonConstructor]
    public ResearchItemGoalContainer()
    {
    }

    public ResearchItemGoalContainer(ResearchItemQuestGoal goal)
        : base(goal)
    {
        ResearchType = goal.ResearchType;
    }

    public override QuestGoal CreateGoal()
    {
        ResearchItemQuestGoal goal = new ResearchItemQuestGoal();
        InitGoal(goal);

        return goal;
    }

    protected override void InitGoal(QuestGoal goal)
    {
        // Base fields are copied first. A goal of another type receives only those base fields and
        // no research type.
        base.InitGoal(goal);

        ResearchItemQuestGoal researchItemGoal = goal as ResearchItemQuestGoal;
        if (researchItemGoal == null)
        {
            return;
        }

        researchItemGoal.ResearchType = ResearchType;
    }
}
