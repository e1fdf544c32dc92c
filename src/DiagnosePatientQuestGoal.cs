/*
 * Tracks a diagnose-patients quest goal. On delta goals, each PatientDiagnosed call adds one to
 * CurrentValue, and the title puts the target count into localized text.
 */
using UnityEngine;

public class DiagnosePatientQuestGoal : QuestGoal
{
    public DiagnosePatientQuestGoal(DiagnosePatientGoalDefinition goalDef) : base(goalDef)
    {
        if (goalDef == null)
            return;
    }

    public override QuestGoalType GoalType => QuestGoalType.DiagnosePatient;

    public void PatientDiagnosed()
    {
        // Non-delta goals ignore the call, so this method never changes their progress.
        if (!IsDeltaGoal)
            return;

        this.CurrentValue++;
    }

    public override string GetGoalTitle()
    {
        string text = LocalizationManager.GetText("QUEST_GOAL_DIAGNOSE_TEXT");
        return string.Format(text, TargetGoal);
    }

    public override int GetWatchedValue()
    {
        return 0;
    }

    public override Sprite GetGoalSprite()
    {
        return null;
    }
}
