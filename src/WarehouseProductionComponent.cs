/*
 * Manages the production slots for one production type and the rules for adding slots and starting
 * production in them. It starts with initialSlots empty slots. More slots, up to maxSlots in
 * total, are bought with premium currency at a price that depends on how many slots were already
 * bought. TryToProduce checks the price (regular production only), the player's level and the
 * tutorial, then charges the player and starts the item in the first free slot. The production
 * type also decides which items can be made here, the unlock level, and the name and description
 * text.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarehouseProductionComponent 
{
	/// <summary>
	/// This list is public. WarehouseProductionContainer.InitCrafting can add slots to it when
	/// loading. Most loops here skip null entries.
	/// </summary>
	public List<WarehouseProductionSlot> ProductionSlots;
    public WarehouseProductionType ProductionType;

    private int initialSlots;
    private int maxSlots;
    /// <summary>
    /// Entry i is the price of the slot added when the list holds initialSlots + i slots. For
    /// example, with 2 initial slots and costs {10, 20}, the third slot costs 10 and the fourth
    /// costs 20.
    /// </summary>
    private int[] slotUnlockCosts;

    //*****

    public WarehouseProductionComponent(WarehouseProductionType productionType, int initialSlots, int maxSlots, int[] slotUnlockCosts)
    {
        this.ProductionType = productionType;
        this.initialSlots = initialSlots;
        this.maxSlots = maxSlots;
        this.slotUnlockCosts = slotUnlockCosts;

        this.ProductionSlots = new List<WarehouseProductionSlot>(initialSlots);
        for (int i = 0; i < initialSlots; i++)
        {
            WarehouseProductionSlot slot = new WarehouseProductionSlot();
            this.ProductionSlots.Add(slot);
        }
    }

    public void Clear()
    {
        for(int i = 0; i < ProductionSlots.Count; i++)
        {
            WarehouseProductionSlot slot = ProductionSlots[i];
            if (slot != null)
            {
                slot.Clear();
            }
        }
        // After Clear the list is empty. The unlock price index then goes negative, so the price
        // lookup logs an error and returns 0 until slots are added again.
        ProductionSlots.Clear();
    }

    //*****

    public bool TryUnlockNewProductionSlot()
    {
        if (CanUnlockNewProductionSlot() == false)
        {
            return false;
        }

        // The price must be read before the new slot is added, because the price index comes from
        // the current slot count.
        int price = GetProductionSlotUnlockPrice();
        // A slot is added and the UI is updated only when Pay returns true.
        if (PlayerProfile.CurrentPlayer.Pay(price, Currency.Premium) == true)
        {
            WarehouseProductionSlot newProductionSlot = new WarehouseProductionSlot();
            this.ProductionSlots.Add(newProductionSlot);

            UIController.Instance.PlayerReceivedPremiumMoney(-price);

            // Runs after the slot is added, so the slot index sent is the new count. For example,
            // buying the third slot sends 3.
            LogAnalytics(price);

            return true;
        }

        return false;
    }

    private void LogAnalytics(int price)
    {
        string eventName = null;
        if (ProductionType == WarehouseProductionType.InstantBoosters)
        {
            eventName = "D_CraftingInstantProductionSlotUnlocked";
        }
        else if (ProductionType == WarehouseProductionType.TimedBoosters)
        {
            eventName = "D_CraftingTimedProductionSlotUnlocked";
        }
        else
        {
            eventName = "D_WarehouseProductionSlotUnlocked";
        }
        AnalyticsManager.SendOnlineAnalytics(eventName,
            AnalyticsManager.DiamondCostAndSlotIndexDictionary(price, ProductionSlots.Count));

        Dictionary<string, Dictionary<string, string>> fields =
            AlleTro.Analytics.EventDefinitions.CreatePurchaseParams("Crafting", "ProductionSlotPurchase", ProductionType.ToString(), AlleTro.Analytics.EventDefinitions.GetDiamondParams(price));
        AnalyticsManager.SendAlleTroBalanceChangeEvent(fields);

    }

    public bool CanUnlockNewProductionSlot()
    {
        int productionSlots = this.ProductionSlots.Count;

        // maxSlots counts every slot, including the initial ones.
        bool slotCountPredicate = productionSlots < maxSlots;

        return slotCountPredicate;
    }

    public int GetProductionSlotUnlockPrice()
    {
        int productionSlots = this.ProductionSlots.Count;
        // Counts the slots already bought. For example, 3 slots with 2 initial gives index 1.
        int idx = productionSlots - this.initialSlots;

        if (slotUnlockCosts != null && idx < this.slotUnlockCosts.Length && idx >= 0)
        {
            return this.slotUnlockCosts[idx];
        }

        // If the costs are missing or the index is out of range, an error is logged and the price
        // becomes 0.
        Debug.LogError("There are more production slots than defined slot costs! " + productionSlots + " " + this.initialSlots);

        return 0;
    }

    public int GetMaxSlots()
    {
        return maxSlots;
    }

    public WarehouseProductionSlot GetSlot(int index)
    {
        // An index outside the list returns null instead of throwing.
        if (index < 0 || index >= ProductionSlots.Count)
            return null;

        return ProductionSlots[index];
    }

    public bool TryToProduce(WarehouseItemType itemType)
    {
        // The item price is truncated to an int before any checks.
        int price = (int)WarehouseItemDefinition.GetItemPrice(itemType);
        bool checkItemPrice = ShouldCheckItemPrice(itemType);
        if (checkItemPrice == true)
        {
            // Affordability is only checked here. The money is taken later, and only after the
            // level and tutorial checks pass and a free slot is found.
            if (PlayerProfile.CurrentPlayer.CanPay(price, Currency.Regular) == false)
                return false;
        }

        int requiredProductionLevel = WarehouseItemDefinition.GetItemProductionLevel(itemType);
        if (PlayerProfile.CurrentPlayer.Level < requiredProductionLevel)
        {
            return false;
        }

        if (TutorialActionManager.CanProduceItem(itemType) == false)
        {
            return false;
        }

        // Production goes into the first free slot in list order.
        for (int i=0; i < ProductionSlots.Count; i++)
		{
			if (ProductionSlots[i] != null && ProductionSlots[i].IsAvailable == true)
			{
                if (checkItemPrice == true)
                {
                    // The result of Pay is not checked here. It depends on the CanPay check made
                    // earlier in this method.
                    PlayerProfile.CurrentPlayer.Pay(price, Currency.Regular);
                    UIController.Instance.PlayerReceivedMoney(-price);

                    Dictionary<string, Dictionary<string, string>> fields =
                        AlleTro.Analytics.EventDefinitions.CreatePurchaseParams("Crafting", "MedicalSuppliesOrdered", itemType.ToString(), AlleTro.Analytics.EventDefinitions.GetMoneyParams(price));
                    AnalyticsManager.SendAlleTroBalanceChangeEvent(fields);
                }

                ProductionSlots[i].BeginProduction(itemType);
				return true;
			}
		}

		return false;
    }

    public bool IsFreeProductionSlotAvailable()
    {
        for (int i=0; i < ProductionSlots.Count; i++)
        {
            if (ProductionSlots[i] != null && ProductionSlots[i].IsAvailable == true)
            {
                return true;
            }
        }

        return false;
    }

    private bool ShouldCheckItemPrice(WarehouseItemType itemType)
    {
        // The answer depends only on the production type. Only Regular production costs regular
        // currency.
        return this.ProductionType == WarehouseProductionType.Regular;
    }

    //*****

    public bool CanProduceItem(WarehouseItemType itemType)
    {
        // Instant boosters can only be made in InstantBoosters production, timed boosters only in
        // TimedBoosters, and other items only in Regular production if they are listed in
        // ProducableItems.
        return 
            ((GlobalBoosterDefinition.IsItemInstantBooster(itemType) == true && this.ProductionType == WarehouseProductionType.InstantBoosters) ||
            (GlobalBoosterDefinition.IsItemTimedBooster(itemType) == true && this.ProductionType == WarehouseProductionType.TimedBoosters) ||
            (this.ProductionType == WarehouseProductionType.Regular && WarehouseItemDefinition.ProducableItems.Contains(itemType)));
    }

    //*****

    public bool IsAnySlotReadyToClaim()
    {
        for(int i=0; i < this.ProductionSlots.Count; i++)
        {
            if (this.ProductionSlots[i].CanClaimItem() == true)
            {
                return true;
            }
        }
        return false;
    }

    public int GetUnlockLevel()
    {
        // Returns a fixed unlock level for each booster type. Regular production returns 0.
        if (ProductionType == WarehouseProductionType.InstantBoosters)
        {
            return 12;
        }
        else if (ProductionType == WarehouseProductionType.TimedBoosters)
        {
            return 15;
        }

        return 0;
    }

    public string GetName()
    {
        if (ProductionType == WarehouseProductionType.TimedBoosters)
        {
            return LocalizationManager.GetText("UI_CRAFTING_BOOSTER_LAB_TITLE_TEXT");
        }
        else if (ProductionType == WarehouseProductionType.InstantBoosters)
        {
            return LocalizationManager.GetText("UI_CRAFTING_PHARMA_FACTORY_TITLE_TEXT");
        }

        // Regular production has no name text and returns an empty string. GetDescription does the
        // same.
        return string.Empty;  
    }

    public string GetDescription()
    {
        if (ProductionType == WarehouseProductionType.TimedBoosters)
        {
            return LocalizationManager.GetText("UI_CRAFTING_BOOSTER_LAB_INFO_TEXT");
        }
        else if (ProductionType == WarehouseProductionType.InstantBoosters)
        {
            return LocalizationManager.GetText("UI_CRAFTING_PHARMA_FACTORY_INFO_TEXT");
        }

        return string.Empty;
    }
}
