/*
 * Runs a daily blueprint offer: every 12 hours it rebuilds a price made of producible warehouse
 * items, and the player may trade those items for one blueprint once per cycle. In the game scene,
 * UpdateStep checks the timer and calls Refresh when it is due. Refresh restarts the timer,
 * regenerates the price from the player's level and a date-based seed, fires
 * OnBlueprintStoreRefresh and clears the purchase flag. TryToPurchase checks the flag, warehouse
 * space and item stocks before swapping the items for the blueprint.
 */
using System;
using System.Collections.Generic;
using AlleTro.Analytics;
using UnityEngine;

public class BlueprintStore
{
	/// <summary>
	/// Instance singleton for the blueprint store.
	/// </summary>
	/// <value>The instance.</value>
	private static BlueprintStore instance = null;
	public static BlueprintStore Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new BlueprintStore();
			}
			return instance;
		}
	}

	public int PlayerLevelOnInit;
	public TimeObject RefreshTimer;
	public bool HasPurchasedToday;
	public Dictionary<WarehouseItemType, int> ItemPrice;
	public Action OnBlueprintStoreRefresh;

	/// <summary>
	/// Initialize the blueprint store
	/// </summary>
	public void Init()
	{
		ItemPrice = new Dictionary<WarehouseItemType, int>();
		// The timer starts with start and end both set to now; Clear resets the same state.
		RefreshTimer = new TimeObject(TimeManager.Now, TimeManager.Now);
		HasPurchasedToday = false;

		// base it off player level
		PlayerLevelOnInit = 0;
	}

	/// <summary>
	/// Init the blueprint store and clear the cached variables
	/// </summary>
	public void Clear()
	{
		ItemPrice = new Dictionary<WarehouseItemType, int>();
		RefreshTimer = new TimeObject(TimeManager.Now, TimeManager.Now);
		HasPurchasedToday = false;

		// base it off player level
		PlayerLevelOnInit = 0;
	}

	public void BlueprintStoreBecameUnlocked()
	{
		if (!SceneController.IsCurrentSceneGame())
		{
			return;
		}

		Refresh();
	}

	/// <summary>
	/// Refresh the blueprint store when its timer has elapsed
	/// </summary>
	public void UpdateStep()
	{
		if (ShouldRefresh())
		{
			Refresh();
		}
	}

	private bool ShouldRefresh()
	{
		return (SceneController.IsCurrentSceneGame() && (RefreshTimer == null || RefreshTimer.HasFinished));
	}

	private void Refresh()
	{
		// The timer must be restarted first, because RefreshItemPrice seeds from
		// RefreshTimer.EndTime.
		RefreshDailyTimer();

		// consumable items
		PlayerLevelOnInit = PlayerProfile.CurrentPlayer.Level;
		RefreshItemPrice();

		// refresh event
		if (OnBlueprintStoreRefresh != null)
		{
			OnBlueprintStoreRefresh();
		}

		// The flag is cleared after the event fires, so listeners still see the previous cycle's
		// purchase flag.
		HasPurchasedToday = false;
	}

	/// <summary>
	/// Generates the item price from the blueprint's coin value at PlayerLevelOnInit
	/// </summary>
	public void RefreshItemPrice()
	{
		// final money amount 
		float priceValueUsd = WarehouseItemDefinition.GetItemPrice(WarehouseItemType.Misc_Blueprint);
		// The blueprint's price value is rounded up and passed with the player level to
		// PremiumShopManager.GetCoinValue. The result is the budget the item mix tries to fill.
		int moneyAmount = PremiumShopManager.GetCoinValue(PlayerLevelOnInit, Mathf.CeilToInt(priceValueUsd));

		// lets have the same seed for everyone
		int seed = TimeManager.Today.Month + RefreshTimer.EndTime.Day;
		var rand = new System.Random(seed);

		// refresh the item based on the thing
		ItemPrice = GenerateItemPrice(PlayerLevelOnInit, moneyAmount, rand);
	}

	/// <summary>
	/// Refresh the daily timer.
	/// </summary>
	private void RefreshDailyTimer()
	{
		// 12 hours
		float timeToRefresh = 60 * 60 * 12;

		if (RefreshTimer != null)
		{
			RefreshTimer.InitTimer(TimeManager.Now, TimeManager.GetFutureDateTime(timeToRefresh));
		}
		else
		{
			RefreshTimer = new TimeObject(TimeManager.Now, TimeManager.GetFutureDateTime(timeToRefresh));
		}
	}

	public bool CanPay()
	{
		return Warehouse.PlayerWarehouse.ItemStockCheck(ItemPrice);
	}

	public bool CanPurchase()
	{
		return !HasPurchasedToday && Warehouse.PlayerWarehouse.GetRemainingSpace(WarehouseItemType.Misc_Blueprint) > 0;
	}

	public bool TryToPurchase()
	{
		if (!CanPurchase())
		{
			return false;
		}

		if(!CanPay())
		{
			return false;
		}

		// pay
		Warehouse.PlayerWarehouse.RemoveItems(ItemPrice);
		var purchaseData = EventDefinitions.CreatePurchaseParams("DailyOffer", "DailyBlueprintPurchase", string.Empty, EventDefinitions.GetWarehouseItemParams(ItemPrice));
		AnalyticsManager.SendAlleTroBalanceChangeEvent(purchaseData);

		// current blueprints
		Warehouse.PlayerWarehouse.AddItem(WarehouseItemType.Misc_Blueprint, 1);
		HasPurchasedToday = true;
		return true;
	}

	public static Dictionary<WarehouseItemType, int> GenerateItemPrice(int playerLevel, int moneyAmount, System.Random rand)
	{
		var result = new Dictionary<WarehouseItemType, int>();
		int numItems = 3;
		int maxStockPerItem = 4;

		// find the items we can actually auctions!
		var producableItems = new List<WarehouseItemType>(WarehouseItemDefinition.ProducableItems);
		WarehouseItemDefinition.GetLevelUnlockedItems(producableItems, playerLevel);
		if (producableItems == null || producableItems.IsEmpty())
		{
			return result;
		}

		var pricePerItem = new List<float>();
		for (int i = 0; i < producableItems.Count; i++)
		{
			pricePerItem.Add(WarehouseItemDefinition.GetItemPrice(producableItems[i]));
		}

		// loop and try to generate items so they sum up to price
		int currentCost = moneyAmount;
		int uniqueTotalLimit = 10;
		while (currentCost >= 0 && uniqueTotalLimit > 0 && !pricePerItem.IsEmpty() && result.Keys.Count < numItems)
		{
			// Always tries the last remaining item and removes it whether or not it was chosen, so
			// items are considered from the end of the list backward.
			int index = pricePerItem.Count - 1;
			float cost = pricePerItem[index];
			int buyAbleItems = (int)(currentCost / cost);
			if (buyAbleItems > 0)
			{
				int maxValue = Mathf.Min(new int[] { buyAbleItems, maxStockPerItem, uniqueTotalLimit });

				// Next's upper bound is exclusive, so stock is at least 2, e.g. maxValue 4 gives 2
				// to 4. Each stock is subtracted from uniqueTotalLimit, which starts at 10 and
				// ends the loop once it reaches 0.
				int stock = 1 + rand.Next(1, maxValue);
				WarehouseItemType selectedProducable = producableItems[index];
				result[selectedProducable] = stock;
				// currentCost may drop below zero, which ends the loop. For example, with budget
				// 100 and an item at 30, buyable is 3, stock is 2 or 3, and 40 or 10 is left.
				currentCost -= (int)(stock * cost);
				uniqueTotalLimit -= stock;
			}

			// remove given index
			pricePerItem.RemoveAt(index);
			producableItems.RemoveAt(index);
		}

		// one item ? add one no matter what cost
		if (result.Keys.Count < 2)
		{
			// Fewer than two priced items adds 2 herbal tea, or 2 vitamins when tea is already the
			// single entry, regardless of budget. An empty unlocked list returns earlier, so this
			// step is skipped.
			WarehouseItemType itemRandom = WarehouseItemType.Booster_HerbalTea;
			int maxValue = 2;

			if (result.ContainsKey(WarehouseItemType.Booster_HerbalTea))
			{
				itemRandom = WarehouseItemType.Booster_Vitamins;
			}

			result[itemRandom] = maxValue;
		}

		return result;
	}
}
