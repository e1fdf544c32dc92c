/*
 * Quest goal that tracks open grid blocks: Init records the current count as Start, and
 * GetWatchedValue recounts the non-null open blocks from BlockManager on every call. The title
 * formats the target into localized text, and the goal has no sprite.
 */
using Newtonsoft.Json;
using UnityEngine;

public class PurchaseBlockQuestGoal : QuestGoal
{
    public PurchaseBlockQuestGoal() { }

    public PurchaseBlockQuestGoal(PurchaseBlockGoalDefinition questDefinition) : base(questDefinition)
    {
        if (questDefinition == null)
        {
            return;
        }
    }

    public override QuestGoalType GoalType { get { return QuestGoalType.PurchaseBlock; } }

    public override void Init()
    {
        base.Init();
        Start = GetWatchedValue();
    }

    public override int GetWatchedValue()
    {
        return BlockManager.Instance.GridBlocks.FindAll(block => block != null && block.IsOpen).Count;
    }

    public override string GetGoalTitle()
    {
        string titleBase = LocalizationManager.GetText("QUEST_GOAL_PURCHASE_BLOCKS_TEXT");
        return string.Format(titleBase, this.TargetGoal);
    }

    public override Sprite GetGoalSprite()
    {
        return null;
    }
}
