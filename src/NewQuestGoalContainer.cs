using Newtonsoft.Json;

/// <summary>
/// Saved progress of one goal of a quest. On load the quest is rebuilt from its definition, and
/// this container then puts the goal's start, progress and target back (and, for an upgrade room
/// goal, the room it watches).
/// </summary>
public class NewQuestGoalContainer
{
    [JsonProperty("start")]
    public int Start;

    [JsonProperty("current")]
    public int CurrentValue;

    [JsonProperty("target")]
    public int TargetGoal;

    [JsonProperty("room_id", NullValueHandling = NullValueHandling.Ignore)]
    public long? RoomId;

    [JsonConstructor]
    public NewQuestGoalContainer()
    {
    }

    public NewQuestGoalContainer(QuestGoal goal)
    {
        if (goal == null)
        {
            return;
        }

        Start = goal.Start;
        CurrentValue = goal.CurrentValue;
        TargetGoal = goal.TargetGoal;

        UpgradeRoomQuestGoal upgradeRoomGoal = goal as UpgradeRoomQuestGoal;
        if (upgradeRoomGoal != null && upgradeRoomGoal.Room != null)
        {
            RoomId = upgradeRoomGoal.Room.ItemId;
        }
    }

    public void InitQuestGoal(QuestGoal goal)
    {
        if (goal == null)
        {
            return;
        }

        goal.Start = Start;
        goal.CurrentValue = CurrentValue;
        goal.TargetGoal = TargetGoal;

        UpgradeRoomQuestGoal upgradeRoomGoal = goal as UpgradeRoomQuestGoal;
        if (upgradeRoomGoal != null && RoomId != null)
        {
            Room room = RoomManager.GetRoomById(RoomId.Value);
            if (room != null)
            {
                upgradeRoomGoal.Room = room;
            }
        }
    }
}
