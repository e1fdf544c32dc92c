/*
 * Equipment slot for a timed global booster, which can be equipped only while the slot is idle.
 * ActivateItem spends one, starts a timer for its research-level duration and marks the slot
 * active. UpdateStep later unequips it once the timer finishes, and HospitalGlobalEffects is
 * notified at both start and end.
 */
using AlleTro.Analytics;
using System.Collections.Generic;

public class GlobalTimedBoosterSlot : IEquipmentSlot
{
	private WarehouseItemType currentBooster;

	public TimeObject BoosterTimer;

	public bool IsActive;

	public GlobalTimedBoosterSlot()
	{
		// The timer starts with equal start and end times, a zero-length span.
		BoosterTimer = new TimeObject(TimeManager.Now, TimeManager.Now);
	}

	public bool CanEquip(WarehouseItemType itemType)
	{
		return GlobalBoosterDefinition.IsItemTimedBooster(itemType);
	}

	public bool EquipItem(WarehouseItemType itemType)
	{
		// While active (CanBeUsed false), nothing can be equipped, so a running booster can't be
		// swapped.
		if (!CanEquip(itemType) || !CanBeUsed())
		{
			return false;
		}
		currentBooster = itemType;
		return true;
	}

	public bool ActivateItem()
	{
		if (!HasEquipment())
		{
			return false;
		}
		// The timer runs from now to TimeManager.GetFutureDateTime of the level's duration.
		// IsActive is set before HospitalGlobalEffects is told the booster started.
		int boosterLevel = ResearchCraftManager.Instance.GetBoosterLevel(currentBooster);
		Warehouse.PlayerWarehouse.RemoveItem(currentBooster, 1);
		float timedBoosterDuration = GlobalBoosterDefinition.GetTimedBoosterDuration(currentBooster, boosterLevel);
		BoosterTimer.InitTimer(TimeManager.Now, TimeManager.GetFutureDateTime(timedBoosterDuration));
		IsActive = true;
		HospitalGlobalEffects.Instance.BoosterStarted(currentBooster);
		string eventValue = currentBooster.ToString();
		AnalyticsManager.SendOnlineAnalytics("GlobalBoosterTimedStarted", AnalyticsManager.CreateGlobalBoosterUsedDictionary(eventValue));
		string[] warehouseItemParams = EventDefinitions.GetWarehouseItemParams(new Dictionary<WarehouseItemType, int>
		{
			{ currentBooster, 1 }
		});
		Dictionary<string, Dictionary<string, string>> analyticsObject = EventDefinitions.CreatePurchaseParams("Boosters", "TimedGlobalBoosterUsed", currentBooster.ToString(), warehouseItemParams);
		AnalyticsManager.SendAlleTroBalanceChangeEvent(analyticsObject);
		return true;
	}

	public void Clear()
	{
		// The timer is reset to zero length first, so that UnequipItem's finished check can pass.
		BoosterTimer.InitTimer(TimeManager.Now, TimeManager.Now);
		UnequipItem();
	}

	public void UpdateStep()
	{
		// Each call ends an active booster once its timer has finished; idle slots are left alone.
		if (IsActive && BoosterTimer.HasFinished)
		{
			UnequipItem();
		}
	}

	public void EquipmentUsed()
	{
	}

	public WarehouseItemType GetCurrentEquipment()
	{
		return currentBooster;
	}

	public EquipmentSlotType GetSlotType()
	{
		return EquipmentSlotType.GlobalBooster;
	}

	public bool HasEquipment()
	{
		return currentBooster != WarehouseItemType.NONE;
	}

	public void Init(EquipmentSlotType slotType)
	{
	}

	public bool CanBeUsed()
	{
		return !IsActive;
	}

	public bool UnequipItem()
	{
		// Unequipping is refused (returns false) while the timer is still running, so an active
		// booster stays until it expires. On success, the slot goes idle and BoosterEnded receives
		// the old type.
		if (BoosterTimer != null && BoosterTimer.HasFinished)
		{
			WarehouseItemType warehouseItemType = currentBooster;
			currentBooster = WarehouseItemType.NONE;
			IsActive = false;
			HospitalGlobalEffects.Instance.BoosterEnded(warehouseItemType);
			return true;
		}
		return false;
	}

	public string GetName()
	{
		return LocalizationManager.GetText("UI_GLOBAL_TIMED_BOOSTERS_TITLE");
	}

	public int GetDurability()
	{
		return 0;
	}

	public int GetMaxDurability()
	{
		return 0;
	}

	public bool CanLoseDurability()
	{
		return false;
	}

	public void DeleteItem()
	{
	}

	public bool IsBrokenDown()
	{
		return false;
	}

	public void SetDurability(int value)
	{
	}
}
