/*
 * Serializable form of a replace-doctor quest goal: it copies the goal's RoomType into the JSON
 * field room_type, and CreateGoal builds a fresh goal that InitGoal fills from it.
 */
using Newtonsoft.Json;

public class ReplaceDoctorGoalContainer : QuestGoalContainer
{
    [JsonProperty("room_type")]
    public RoomType RoomType;

    [JsonConstructor]
    public ReplaceDoctorGoalContainer()
    {
    }

    public ReplaceDoctorGoalContainer(ReplaceDoctorQuestGoal goal)
        : base(goal)
    {
        RoomType = goal.RoomType;
    }

    public override QuestGoal CreateGoal()
    {
        ReplaceDoctorQuestGoal goal = new ReplaceDoctorQuestGoal();
        InitGoal(goal);

        return goal;
    }

    protected override void InitGoal(QuestGoal goal)
    {
        base.InitGoal(goal);

        // The base fields are always set; RoomType is copied only when the goal really is a
        // replace-doctor goal.
        ReplaceDoctorQuestGoal replaceDoctorGoal = goal as ReplaceDoctorQuestGoal;
        if (replaceDoctorGoal == null)
        {
            return;
        }

        replaceDoctorGoal.RoomType = RoomType;
    }
}
