public class DiagnosePatientGoalDefinition : QuestGoalDefinition
{
    public DiagnosePatientGoalDefinition(int target) : base(target, true)
    {
    }

    public override QuestGoalType GoalType => QuestGoalType.DiagnosePatient;
}
