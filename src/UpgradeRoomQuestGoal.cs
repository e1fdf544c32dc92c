/*
 * Tracks a quest goal to raise one randomly chosen room that is not yet at max level. Init picks
 * the room and records its current level as Start. GetWatchedValue then reports the room's live
 * level, so QuestGoal can measure progress against Start and TargetGoal.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpgradeRoomQuestGoal : QuestGoal
{
    public Room Room;

    public int StartLevel;

    public UpgradeRoomQuestGoal()
    {
    }

    public UpgradeRoomQuestGoal(UpgradeRoomGoalDefinition questDefinition)
            : base(questDefinition)
    {
        if (questDefinition == null)
        {
            return;
        }
    }

    public override QuestGoalType GoalType
    {
        get { return QuestGoalType.UpgradeRoom; }
    }

    public override void Init()
    {
        base.Init();
        // Only rooms below max level qualify, so the chosen room always had a level left to gain
        // when it was picked.
        List<Room> allUpgradableRooms = RoomManager.PlacedRooms.FindAll(room => !room.IsMaxLevel());
        if (allUpgradableRooms.Count == 0)
        {
            Debug.LogError("Cannot initialize upgrade room quest: there are no upgradeable rooms in the hospital!");
            return;
        }
        // The integer Random.Range excludes its upper bound, so with 3 candidates the index is 0,
        // 1 or 2.
        int randomIndex = Random.Range(0, allUpgradableRooms.Count);
        Room = allUpgradableRooms[randomIndex];
        // Start must be read after Room is set, or it would be 0.
        Start = GetWatchedValue();
    }

    public override int GetWatchedValue()
    {
        // Before Init, or when no upgradeable room existed, there is no room and the value stays
        // 0.
        if (Room != null)
        {
            return Room.Level;
        }
        return 0;
    }

    public override string GetGoalTitle()
    {
        string title = LocalizationManager.GetText("QUEST_GOAL_UPGRADE_ROOMS_TEXT");
        return string.Format(title, TargetGoal);
    }

    public override Sprite GetGoalSprite()
    {
        return null;
    }
}
