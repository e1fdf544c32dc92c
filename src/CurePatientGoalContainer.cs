/*
 * Serializable form of a cure-patient quest goal that keeps the target illness alongside the base
 * goal data and turns back into a live goal.
 */
using Newtonsoft.Json;

public class CurePatientGoalContainer : QuestGoalContainer {
    [JsonProperty("illness")]
    public IllnessType TargetIllness;

    /// <summary>
    /// Parameterless constructor marked for Json.NET deserialization.
    /// </summary>
    [JsonConstructor]
    public CurePatientGoalContainer() {
    }

    public CurePatientGoalContainer(CurePatientQuestGoal goal) : base(goal) {
        TargetIllness = goal.TargetIllness;
    }

    public override QuestGoal CreateGoal() {
        var missionGoal = new CurePatientQuestGoal();
        InitGoal(missionGoal);
        return missionGoal;
    }

    protected override void InitGoal(QuestGoal goal) {
        base.InitGoal(goal);

        // The illness is copied only when the goal is a CurePatientQuestGoal; other goal types get
        // just the base fields.
        var curePatientGoal = goal as CurePatientQuestGoal;
        if (curePatientGoal == null) {
            return;
        }
        curePatientGoal.TargetIllness = TargetIllness;
    }

}
