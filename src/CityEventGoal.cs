/*
 * Models one event goal, which targets either an illness or a warehouse item and is worth
 * GoalValue for each score, along with a JSON container that builds it. Each display helper checks
 * the illness first, so if both targets are set the illness decides the name, description and
 * sprite. If neither is set, the helpers return an empty string or null. CityEventGoalContainer
 * reads the "value", "illness" and "item" keys and passes them to the constructor through
 * CreateGoal.
 */
using Newtonsoft.Json;

public class CityEventGoal
{
	public IllnessType TargetIllness;

	public WarehouseItemType TargetItem;

	public int GoalValue;

	/// <summary>
	/// Number of times this goal has been scored. It starts at zero and is later overwritten from
	/// server scores or dummy data.
	/// </summary>
	public int TimesScored;

	public CityEventGoal(int value, IllnessType illnessType = IllnessType.None, WarehouseItemType itemType = WarehouseItemType.NONE)
	{
		GoalValue = value;
		TargetIllness = illnessType;
		TargetItem = itemType;
		TimesScored = 0;
	}

	/// <summary>
	/// Passing None always gives false, so a goal with no illness target never matches an empty
	/// illness value.
	/// </summary>
	public bool IsIllnessTargeted(IllnessType illness)
	{
		return illness != IllnessType.None && TargetIllness == illness;
	}

	public bool IsItemTargeted(WarehouseItemType item)
	{
		return item != WarehouseItemType.NONE && TargetItem == item;
	}

	/// <summary>
	/// True only for item goals with at least one unit in the player's warehouse. Illness goals
	/// always give false, and the list row uses this to decide whether to show its go-to button.
	/// </summary>
	public bool CanPerformGoalAction()
	{
		return TargetIllness == IllnessType.None && TargetItem != WarehouseItemType.NONE && Warehouse.PlayerWarehouse.GetItemStocks(TargetItem) > 0;
	}

	public string GetGoalName()
	{
		string itemName = string.Empty;
		if (TargetIllness != IllnessType.None)
		{
			itemName = IllnessManager.GetIllnessByType(TargetIllness).Name;
		}
		else if (TargetItem != WarehouseItemType.NONE)
		{
			itemName = WarehouseItemDefinition.GetItemName(TargetItem);
		}
		return itemName;
	}

	public string GetGoalDesc()
	{
		string localizationKey = string.Empty;
		string localizedString = string.Empty;
		if (TargetIllness != IllnessType.None)
		{
			// The localized text is a format string whose {0} receives the illness name; the item
			// branch below fills it with the item name the same way.
			localizationKey = LocalizationManager.GetText("UI_EVENTS_PATIENTS_TASK_DESC");
			localizedString = string.Format(localizationKey, IllnessManager.GetIllnessByType(TargetIllness).Name);
		}
		else if (TargetItem != WarehouseItemType.NONE)
		{
			localizationKey = LocalizationManager.GetText("UI_EVENTS_ITEMS_TASK_DESC");
			localizedString = string.Format(localizationKey, WarehouseItemDefinition.GetItemName(TargetItem));
		}
		return localizedString;
	}

	public UnityEngine.Sprite GetGoalSprite()
	{
		UnityEngine.Sprite sprite = null;
		if (TargetIllness != IllnessType.None)
		{
			sprite = ResourcesManager.Instance.GetIllnessPortrait(TargetIllness);
		}
		else if (TargetItem != WarehouseItemType.NONE)
		{
			sprite = WarehouseItemDefinition.GetItemSprite(TargetItem);
		}
		return sprite;
	}
}

public class CityEventGoalContainer
{
	[JsonProperty(PropertyName = "value")]
	public int Value;

	[JsonProperty(PropertyName = "illness")]
	public IllnessType TargetIllness;

	[JsonProperty(PropertyName = "item")]
	public WarehouseItemType TargetItem;

	public CityEventGoalContainer()
	{
	}

	public CityEventGoal CreateGoal()
	{
		return new CityEventGoal(Value, TargetIllness, TargetItem);
	}
}
