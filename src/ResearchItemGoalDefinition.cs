/// <summary>
/// Quest goal definition for researching a given ResearchCraftType; it passes targetGoal and false
/// to the base and reports the ResearchItem goal type.
/// </summary>
public class ResearchItemGoalDefinition : QuestGoalDefinition
{
    public ResearchCraftType ResearchType;

    public ResearchItemGoalDefinition(int targetGoal, ResearchCraftType researchType)
        : base(targetGoal, false)
    {
        ResearchType = researchType;
    }

    public override QuestGoalType GoalType
    {
        get
        {
            return QuestGoalType.ResearchItem;
        }
    }
}
