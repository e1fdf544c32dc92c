/// <summary>
/// Quest goal definition for curing patients, optionally narrowed by illness, patient class or
/// dialog patients, with None or false meaning no restriction.
/// </summary>
public class CurePatientGoalDefinition : QuestGoalDefinition {

    public IllnessType TargetIllness = IllnessType.None;
    public bool DialogPatients = false;
    public PatientClass TargetClass = PatientClass.None;

    public CurePatientGoalDefinition(int targetGoal, bool isDelta, IllnessType targetIllness = IllnessType.None, bool dialogPatients = false, PatientClass targetClass = PatientClass.None) : base(targetGoal, isDelta) {
        TargetIllness = targetIllness;
        DialogPatients = dialogPatients;
        TargetClass = targetClass;
    }

    public override QuestGoalType GoalType {
        get {
            return QuestGoalType.CurePatient;
        }
    }
}
