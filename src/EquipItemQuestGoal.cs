/*
 * Quest goal fed by ItemEquipped with the slot type of each equip. Only a matching slot type
 * raises CurrentValue by one, and GetWatchedValue reports that count unchanged.
 */
using UnityEngine;

/// <summary>
/// Counts the items equipped into slots of SlotType since the goal started.
/// </summary>
public class EquipItemQuestGoal : QuestGoal
{
    public EquipmentSlotType SlotType;

    public EquipItemQuestGoal()
    {
    }

    public EquipItemQuestGoal(EquipItemQuestGoalDefinition goalDefinition)
        : base(goalDefinition)
    {
        // Without a definition, SlotType keeps its enum default.
        if (goalDefinition == null)
        {
            return;
        }

        SlotType = goalDefinition.SlotType;
    }

    public override QuestGoalType GoalType
    {
        get
        {
            return QuestGoalType.EquipItem;
        }
    }

    public void ItemEquipped(EquipmentSlotType slotType)
    {
        if (slotType == SlotType)
        {
            CurrentValue++;
        }
    }

    public override int GetWatchedValue()
    {
        return CurrentValue;
    }

    public override string GetGoalTitle()
    {
        string template;
        if (SlotType == EquipmentSlotType.PatientBooster)
        {
            template = LocalizationManager.GetText("QUEST_GOAL_BOOST_PATIENTS_TEXT");
        }
        else
        {
            template = LocalizationManager.GetText("QUEST_GOAL_EQUIP_STAFF_TEXT");
        }

        return string.Format(template, TargetGoal);
    }

    public override Sprite GetGoalSprite()
    {
        return null;
    }
}
