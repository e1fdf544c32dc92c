/*
 * Quest goal for researching one recipe: the recipe's result item supplies the goal's sprite and
 * name. TargetGoal chooses between a plain "research" title and a level title, and GetWatchedValue
 * reports -1 until the recipe is discovered, then its booster level.
 */
using UnityEngine;

public class ResearchItemQuestGoal : QuestGoal
{
    public ResearchCraftType ResearchType;

    public ResearchItemQuestGoal()
    {
    }

    public ResearchItemQuestGoal(ResearchItemGoalDefinition goalDefinition)
        : base(goalDefinition)
    {
        ResearchType = goalDefinition.ResearchType;
    }

    public override QuestGoalType GoalType { get { return QuestGoalType.ResearchItem; } }

    public override Sprite GetGoalSprite()
    {
        CraftingRecipe recipe = CraftingDefinition.GetCraftRecipeDefinition(ResearchType);
        return WarehouseItemDefinition.GetItemSprite(recipe.Result);
    }

    public override string GetGoalTitle()
    {
        CraftingRecipe recipe = CraftingDefinition.GetCraftRecipeDefinition(ResearchType);
        string recipeTitle = WarehouseItemDefinition.GetItemName(recipe.Result);

        string goalTitle = string.Empty;

        // A positive target is shown one-based. Example: TargetGoal 2 is formatted as level 3, in
        // line with the research panel's +1 display offset.
        if (TargetGoal > 0)
        {
            goalTitle = LocalizationManager.GetText("QUEST_GOAL_RESEARCH_CURE_LEVEL_TEXT");
            return string.Format(goalTitle, recipeTitle, (TargetGoal + 1));
        }
        else
        {
            goalTitle = LocalizationManager.GetText("QUEST_GOAL_RESEARCH_CURE_TEXT");
            return string.Format(goalTitle, recipeTitle);
        }
    }

    public override int GetWatchedValue()
    {
        // -1 means nothing researched
        if (!ResearchCraftManager.Instance.IsRecipeDiscovered(ResearchType))
        {
            // -1 separates an undiscovered recipe from one discovered at base booster level, which
            // reports 0.
            return -1;
        }

        return ResearchCraftManager.Instance.GetBoosterLevel(ResearchType);
    }

    public override string GetGoalProgressString()
    {
        // This goal shows no progress text.
        return string.Empty;
    }
}
