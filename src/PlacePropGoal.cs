/*
 * A quest goal for placing props of one type, optionally limited to one model variation, where a
 * negative value means any variation. The definition holds authored parameters, the quest goal is
 * built from it, and the container is the JSON form whose CreateGoal and InitGoal rebuild a goal.
 * Progress comes either from GetWatchedValue, the count of placed props read from PropManager, or
 * from PropPlaced, which counts matching placements for delta goals. GetGoalTitle and
 * GetGoalSprite build the displayed text and icon from the type and variation.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

#region GoalDefinition

public class PlacePropGoalDefinition : QuestGoalDefinition
{
    public PropType PropType;
    public int TargetVariation;

    /// <summary>
    /// The default targetVariation of -1 accepts any variation.
    /// </summary>
    public PlacePropGoalDefinition(int targetGoal, bool isDelta, PropType propType, int targetVariation = -1) : base(targetGoal, isDelta)
    {
        this.PropType = propType;
        this.TargetVariation = targetVariation;
    }

    public override QuestGoalType GoalType
    {
        get { return QuestGoalType.PlaceProp; }
    }
}

#endregion

#region GoalContainer

public class PlacePropGoalContainer : QuestGoalContainer
{
    [JsonProperty("prop_type")]
    public PropType PropType;

    [JsonConstructor]
    public PlacePropGoalContainer() { }

    public PlacePropGoalContainer(PlacePropQuestGoal quest) : base(quest)
    {
        if (quest == null)
        {
            return;
        }

        this.PropType = quest.PropType;
    }

    public override QuestGoal CreateGoal()
    {
        PlacePropQuestGoal bpGoal = new PlacePropQuestGoal();
        InitGoal(bpGoal);
        return bpGoal;
    }

    protected override void InitGoal(QuestGoal goal)
    {
        // Base fields are filled first. A goal of another type keeps only those fields.
        base.InitGoal(goal);
        PlacePropQuestGoal bpGoal = goal as PlacePropQuestGoal;
        if (bpGoal == null)
        {
            return;
        }

        bpGoal.PropType = this.PropType;
    }
}

#endregion

#region QuestGoal

[Serializable]
public class PlacePropQuestGoal : QuestGoal
{
    public PropType PropType;
    public int TargetVariation;

    public PlacePropQuestGoal() { }

    public PlacePropQuestGoal(PlacePropGoalDefinition goalDefinition) : base(goalDefinition)
    {
        if (goalDefinition == null)
        {
            return;
        }

        this.PropType = goalDefinition.PropType;
        this.TargetVariation = goalDefinition.TargetVariation;
    }

    public override QuestGoalType GoalType
    {
        get { return QuestGoalType.PlaceProp; }
    }

    public override void Init()
    {
        base.Init();
    }

    public override int GetWatchedValue()
    {
        return PropManager.GetPlacedPropsCount(this.PropType, TargetVariation);
    }

    public void PropPlaced(Prop prop)
    {
        // Non-delta goals ignore placements and rely on GetWatchedValue.
        if (!IsDeltaGoal || prop == null)
        {
            return;
        }

        // A TargetVariation of 2 counts only props with ModelVariation 2, while -1 counts every
        // prop of the type.
        if (prop.PropType == this.PropType && (TargetVariation < 0 || prop.ModelVariation == TargetVariation))
        {
            CurrentValue++;
        }
    }

    public override string GetGoalTitle()
    {
        string prop = string.Empty;

        // The plural name is used when more than one prop is required. Delta goals use the TOTAL
        // template, and the template gets {0} as TargetGoal and {1} as the prop name.
        if (TargetGoal > 1)
        {
            prop = PropDefinition.GetPropPluralName(PropType, TargetVariation);
        }
        else
        {
            prop = PropDefinition.GetPropName(PropType, TargetVariation);
        }

        string template = string.Empty;

        if (IsDeltaGoal)
        {
            template = LocalizationManager.GetText("QUEST_GOAL_PLACE_PROP_TOTAL_TEXT");
        }
        else
        {
            template = LocalizationManager.GetText("QUEST_GOAL_PLACE_PROP_TEXT");
        }

        return string.Format(template, TargetGoal, prop);
    }

    public override Sprite GetGoalSprite()
    {
        return PropDefinition.GetPropIcon(PropType, TargetVariation);
    }

    string FormatGoalString(string goalString)
    {
        if (goalString == null)
        {
            return string.Empty;
        }

        string nameString = string.Empty;

        return string.Format(goalString, TargetGoal, nameString);
    }

}

#endregion
