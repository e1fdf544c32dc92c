/*
 * A quest goal to build a number of rooms of one type. The definition is always non-delta, and the
 * container is the JSON form that CreateGoal and InitGoal turn back into a goal. Progress is
 * recounted from RoomManager rather than accumulated from events. The title and icon come from the
 * room type's definition.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

#region GoalDefinition

public class PlaceRoomGoalDefinition : QuestGoalDefinition
{
    public RoomType RoomType;

    /// <summary>
    /// base(…, false) makes every room goal a non-delta goal, so progress comes only from
    /// GetWatchedValue.
    /// </summary>
    public PlaceRoomGoalDefinition(RoomType roomType, int targetGoal) : base(targetGoal, false)
    {
        this.RoomType = roomType;
        TargetGoal = targetGoal;
    }

    public override QuestGoalType GoalType
    {
        get
        {
            return QuestGoalType.PlaceRoom;
        }
    }
}

#endregion

#region GoalContainer

public class PlaceRoomGoalContainer : QuestGoalContainer
{
    [JsonProperty("room_type")]
    public RoomType RoomType;

    [JsonConstructor]
    public PlaceRoomGoalContainer() { }

    public PlaceRoomGoalContainer(PlaceRoomQuestGoal goal) : base(goal)
    {
        if (goal == null)
        {
            return;
        }

        this.RoomType = goal.RoomType;
    }

    public override QuestGoal CreateGoal()
    {
        PlaceRoomQuestGoal bpGoal = new PlaceRoomQuestGoal();
        InitGoal(bpGoal);
        return bpGoal;
    }

    protected override void InitGoal(QuestGoal goal)
    {
        // Base fields are filled first, then the room type; a goal of another type keeps only the
        // base fields.
        base.InitGoal(goal);
        PlaceRoomQuestGoal bpGoal = goal as PlaceRoomQuestGoal;
        if (bpGoal == null)
        {
            return;
        }

        bpGoal.RoomType = this.RoomType;
    }
}

#endregion

#region QuestGoal

[Serializable]
public class PlaceRoomQuestGoal : QuestGoal
{
    public RoomType RoomType;

    public PlaceRoomQuestGoal() { }

    public PlaceRoomQuestGoal(PlaceRoomGoalDefinition goalDefinition) : base(goalDefinition)
    {
        if (goalDefinition == null)
        {
            return;
        }

        this.RoomType = goalDefinition.RoomType;
    }

    public override QuestGoalType GoalType
    {
        get
        {
            return QuestGoalType.PlaceRoom;
        }
    }

    public override int GetWatchedValue()
    {
        // Progress is the current number of placed rooms of this type, recomputed on each call.
        return RoomManager.GetPlacedRoomsCount(this.RoomType, false);
    }

    public override string GetGoalTitle()
    {
        string roomName = RoomDefinition.GetRoomName(RoomType);

        // The template gets {0} as TargetGoal and {1} as the room's display name.
        string template = LocalizationManager.GetText("QUEST_GOAL_CONSTRUCT_ROOM_TEXT");

        return string.Format(template, TargetGoal, roomName);
    }

    public override Sprite GetGoalSprite()
    {
        return RoomDefinition.GetRoomIcon(RoomType);
    }
}

#endregion
