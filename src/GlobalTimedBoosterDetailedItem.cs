/*
 * Warehouse item card for a timed booster that also shows how long it lasts and its description.
 */
using TMPro;
using UnityEngine;

public class GlobalTimedBoosterDetailedItem : WarehouseUIItem
{
	[SerializeField]
	private TextMeshProUGUI durationText;

	[SerializeField]
	private TextMeshProUGUI descriptionText;

	public override void Refresh()
	{
		base.Refresh();
		RefreshDuration();
		RefreshDescription();
	}

	private void RefreshDuration()
	{
		if (!(durationText != null))
		{
			return;
		}
		// Duration is looked up at the booster's current research level, so it follows the
		// player's level for that booster.
		int boosterLevel = ResearchCraftManager.Instance.GetBoosterLevel(ItemType);
		float timedBoosterDuration = GlobalBoosterDefinition.GetTimedBoosterDuration(ItemType, boosterLevel);
		string text = StringUtil.GetTimeString(timedBoosterDuration);
		durationText.text = text;
	}

	private void RefreshDescription()
	{
		if (!(descriptionText != null))
		{
			return;
		}
		string itemDescription = WarehouseItemDefinition.GetItemDescription(ItemType);
		descriptionText.text = itemDescription;
	}
}
