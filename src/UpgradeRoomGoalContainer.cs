/*
 * Stores an upgrade-room quest goal as JSON, keeping its room only as an item id. CreateGoal
 * builds a fresh goal, and InitGoal fills in the base data and then looks the room up again
 * through RoomManager.
 */
using Newtonsoft.Json;

public class UpgradeRoomGoalContainer : QuestGoalContainer
{
    /// <summary>
    /// Item id of the room the goal watches, null when it has none.
    /// </summary>
    [JsonProperty("room_id", NullValueHandling = NullValueHandling.Ignore)]
    public long? RoomId;

    [JsonConstructor]
    public UpgradeRoomGoalContainer()
    {
    }

    public UpgradeRoomGoalContainer(UpgradeRoomQuestGoal goal)
        : base(goal)
    {
        if (goal.Room != null)
        {
            RoomId = goal.Room.ItemId;
        }
    }

    public override QuestGoal CreateGoal()
    {
        UpgradeRoomQuestGoal goal = new UpgradeRoomQuestGoal();
        InitGoal(goal);

        return goal;
    }

    protected override void InitGoal(QuestGoal goal)
    {
        base.InitGoal(goal);

        UpgradeRoomQuestGoal upgradeRoomGoal = goal as UpgradeRoomQuestGoal;
        // A goal of another type, or one saved without a room, keeps its Room unset.
        if (upgradeRoomGoal == null || RoomId == null)
        {
            return;
        }

        upgradeRoomGoal.Room = RoomManager.GetRoomById(RoomId.Value);
    }
}
