/*
 * Quest goal that counts the staffed rooms of one type; that count is the watched value, and the
 * goal's title and icon both come from the room type.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Watches how many placed rooms of RoomType have a doctor (or nurse) assigned.
/// </summary>
public class ReplaceDoctorQuestGoal : QuestGoal
{
    public RoomType RoomType;

    public ReplaceDoctorQuestGoal()
    {
    }

    public ReplaceDoctorQuestGoal(ReplaceDoctorGoalDefinition goalDefinition)
        : base(goalDefinition)
    {
        if (goalDefinition == null)
        {
            return;
        }

        RoomType = goalDefinition.RoomType;
    }

    public override QuestGoalType GoalType
    {
        get
        {
            return QuestGoalType.ReplaceDoctor;
        }
    }

    public override int GetWatchedValue()
    {
        int staffedRooms = 0;
        List<Room> rooms = RoomManager.GetPlacedRoomsOfType(RoomType);
        for (int i = 0; i < rooms.Count; i++)
        {
            // A placed room counts when it has a CurrentDoctor, and null entries are skipped; for
            // example, three placed rooms of the type with two staffed give 2.
            if (rooms[i] != null && rooms[i].CurrentDoctor != null)
            {
                staffedRooms++;
            }
        }
        return staffedRooms;
    }

    public override string GetGoalTitle()
    {
        string roomName = RoomDefinition.GetRoomName(RoomType);

        string template = LocalizationManager.GetText("QUEST_GOAL_HIRE_STAFF_TEXT");

        // The localized template receives the target count as {0} and the room name as {1}.
        return string.Format(template, TargetGoal, roomName);
    }

    public override Sprite GetGoalSprite()
    {
        return RoomDefinition.GetRoomIcon(RoomType);
    }
}
