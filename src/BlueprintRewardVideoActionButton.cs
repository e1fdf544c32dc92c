/*
 * Reward-video button that grants blueprints. The label and the item-name line both use
 * GetBlueprintRewardAmount. A finished video adds that many blueprints to the warehouse, shows a
 * message, tells the inbox a video offer was watched and sends an analytics event.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using AlleTro.Analytics;

public class BlueprintRewardVideoActionButton : RewardVideoActionButton
{
	[SerializeField] private TextMeshProUGUI StoredBlueprintsText;
	[SerializeField] private TextMeshProUGUI BlueprintsNameText;

	public int GetBlueprintRewardAmount()
	{
		// Fixed at one. The label, the warehouse grant, the name suffix and the analytics all read
		// it, so changing it here changes all four.
		return 1;
	}

	protected override string GetButtonLabelText()
	{
		string label = LocalizationManager.GetText("RV_BLUEPRINT_DESC_TEXT");
		return string.Format(label, GetBlueprintRewardAmount());
	}

	protected override void OnVideoComplete()
	{
		Warehouse.PlayerWarehouse.AddItem(WarehouseItemType.Misc_Blueprint, GetBlueprintRewardAmount());
		string messageStringBase = LocalizationManager.GetText("RV_ADDED_TO_WH_GENERIC_TEXT");
		string blueprintItemName = WarehouseItemDefinition.GetItemName(WarehouseItemType.Misc_Blueprint);
		string rewardObtainedMessage = string.Format(messageStringBase, blueprintItemName);
		UIController.Instance.ShowInfoMessage(rewardObtainedMessage);
		UIController.Instance.InboxUIController.VideoOfferWatched();

		AnalyticsManager.SendAlleTroRVEvent("DailyOffer", "BlueprintReward",
			WarehouseItemType.Misc_Blueprint.ToString(), GetBlueprintRewardAmount().ToString());
	}

	public void Refresh()
	{
		if (StoredBlueprintsText != null)
		{
			int stockedBlueprints = Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Misc_Blueprint);
			// The owned count is read when Refresh runs, so Refresh must be called again after the
			// stock changes, e.g. after a reward.
			string stocksText = string.Format(LocalizationManager.GetText("ITEMS_YOUOWN_TEXT"), stockedBlueprints.ToString());
			StoredBlueprintsText.text = stocksText;
		}

		if (BlueprintsNameText != null)
		{
			string blueprintName = WarehouseItemDefinition.GetItemName(WarehouseItemType.Misc_Blueprint);
			string blueprintCount = " x" + GetBlueprintRewardAmount();
			blueprintName += blueprintCount;

			BlueprintsNameText.text = blueprintName;
		}
	}
}
