/// <summary>
/// Goal to put a doctor (or nurse) of the player's choice into a room of RoomType.
/// </summary>
public class ReplaceDoctorGoalDefinition : QuestGoalDefinition
{
    public RoomType RoomType;

    public ReplaceDoctorGoalDefinition(RoomType roomType)
        : base(1, false)
    {
        RoomType = roomType;
    }

    public override QuestGoalType GoalType
    {
        get
        {
            return QuestGoalType.ReplaceDoctor;
        }
    }
}
