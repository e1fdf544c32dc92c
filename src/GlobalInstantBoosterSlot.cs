/*
 * Equipment slot holding one instant global booster; any instant booster type can be equipped at
 * any time. ActivateBooster spends one from the warehouse, applies it hospital-wide, reports
 * analytics and empties the slot. Durability members return zero or false, or do nothing.
 */
using AlleTro.Analytics;
using System.Collections.Generic;

public class GlobalInstantBoosterSlot : IEquipmentSlot
{
	private WarehouseItemType currentBooster;

	/// <summary>
	/// Always usable, so EquipItem depends only on CanEquip.
	/// </summary>
	public bool CanBeUsed()
	{
		return true;
	}

	public bool CanEquip(WarehouseItemType itemType)
	{
		return GlobalBoosterDefinition.IsItemInstantBooster(itemType);
	}

	public bool EquipItem(WarehouseItemType itemType)
	{
		if (!CanEquip(itemType) || !CanBeUsed())
		{
			return false;
		}
		currentBooster = itemType;
		return true;
	}

	public bool ActivateBooster()
	{
		// An empty slot (NONE) reports false, and nothing is spent.
		if (!HasEquipment())
		{
			return false;
		}
		string eventValue = currentBooster.ToString();
		// One unit is removed before the effect applies; for example, a stock of 3 drops to 2. The
		// slot then unequips, so a caller that wants to reuse the booster must equip it again.
		Warehouse.PlayerWarehouse.RemoveItem(currentBooster, 1);
		HospitalGlobalEffects.Instance.ApplyInstantBooster(currentBooster);
		AnalyticsManager.SendOnlineAnalytics("GlobalBoosterInstantUsed", AnalyticsManager.CreateGlobalBoosterUsedDictionary(eventValue));
		string[] warehouseItemParams = EventDefinitions.GetWarehouseItemParams(new Dictionary<WarehouseItemType, int>
		{
			{ currentBooster, 1 }
		});
		Dictionary<string, Dictionary<string, string>> analyticsObject = EventDefinitions.CreatePurchaseParams("Boosters", "InstantGlobalBoosterUsed", currentBooster.ToString(), warehouseItemParams);
		AnalyticsManager.SendAlleTroBalanceChangeEvent(analyticsObject);
		UnequipItem();
		return true;
	}

	public void Clear()
	{
		currentBooster = WarehouseItemType.NONE;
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

	/// <summary>
	/// Always succeeds, unlike the timed slot, since there is no timer to wait for.
	/// </summary>
	public bool UnequipItem()
	{
		currentBooster = WarehouseItemType.NONE;
		return true;
	}

	public string GetName()
	{
		return LocalizationManager.GetText("UI_GLOBAL_INSTANT_BOOSTERS_TITLE");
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
