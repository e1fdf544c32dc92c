using UnityEngine;

/// <summary>
/// Watches the warehouse stock of the package's item (every stored item when ItemType is NONE).
/// The goal can complete once the stock covers the package; completing the quest sends the
/// package, taking its items out of the warehouse.
/// </summary>
public class SendItemPackageQuestGoal : QuestGoal
{
    public WarehouseItemType ItemType;

    public SendItemPackageQuestGoal()
    {
    }

    public SendItemPackageQuestGoal(SendItemPackageGoalDefinition goalDefinition)
        : base(goalDefinition)
    {
        if (goalDefinition == null)
        {
            return;
        }

        ItemType = goalDefinition.ItemType;
    }

    public override QuestGoalType GoalType
    {
        get
        {
            return QuestGoalType.SendItemPackage;
        }
    }

    public override int GetWatchedValue()
    {
        if (ItemType == WarehouseItemType.NONE)
        {
            return Warehouse.PlayerWarehouse.GetStoredItemsCount();
        }

        return Warehouse.PlayerWarehouse.GetItemStocks(ItemType);
    }

    public override bool CanComplete()
    {
        return GetWatchedValue() >= TargetGoal;
    }

    public override void QuestCompleted()
    {
        base.QuestCompleted();

        if (ItemType != WarehouseItemType.NONE)
        {
            Warehouse.PlayerWarehouse.RemoveItem(ItemType, TargetGoal);
            return;
        }

        // any items: taken from the storage slots in order
        int remaining = TargetGoal;
        var slots = Warehouse.PlayerWarehouse.StorageSlots;
        for (int i = 0; i < slots.Count && remaining > 0; i++)
        {
            if (slots[i].IsEmpty)
            {
                continue;
            }

            int count = Mathf.Min(remaining, slots[i].Count);
            Warehouse.PlayerWarehouse.RemoveItem(slots[i].ItemType, count);
            remaining -= count;
        }
    }

    public override string GetGoalTitle()
    {
        string itemName = string.Empty;
        if (ItemType != WarehouseItemType.NONE)
        {
            itemName = WarehouseItemDefinition.GetItemName(ItemType);
        }

        string template = LocalizationManager.GetText("QUEST_GOAL_GIVE_ITEMS_TEXT");
        return string.Format(template, TargetGoal, itemName);
    }

    public override Sprite GetGoalSprite()
    {
        if (ItemType == WarehouseItemType.NONE)
        {
            return null;
        }

        return WarehouseItemDefinition.GetItemSprite(ItemType);
    }
}
