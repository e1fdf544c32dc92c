using UnityEngine;

public class ProductionSlotVideoActionButton : RewardVideoActionButton
{
    private WarehouseProductionSlotUIItem productionSlotUI;

    /// <summary>
    /// Returns the speedup value in seconds.
    /// </summary>
    public int GetSpeedUpSeconds()
    {
        if (productionSlotUI == null)
        {
            return 0;
        }

        WarehouseItemType item = productionSlotUI.ItemInProduction;
        // uh oh our production slot as no item in production, return 0
        if (item == WarehouseItemType.NONE)
        {
            return 0;
        }

        // find the item's production time value
        float productionDuration = WarehouseItemDefinition.GetItemProductionTime(item);
        return WarehouseProductionSlot.GetInstantDiamondTimeValue(productionDuration, 2);
    }

    public override void FixedUpdate() 
    {
        if (!GameLoopController.ShouldRunUpdate())
        {
            return;
        }

        base.FixedUpdate();
        RefreshButtonLabel();
    }

    protected override void Start()
    {
        base.Start();

        // find the production item we belong to so we can speedup its production
        productionSlotUI = transform.GetComponentInParent<WarehouseProductionSlotUIItem>();
        if (productionSlotUI == null)
        {
            Debug.LogError("Could not find production slot ui item for reward video button!");
        }
    }

    protected override string GetButtonLabelText()
    {
        string speedupTime = StringUtil.GetTimeString(GetSpeedUpSeconds());
        return "-" + speedupTime + " " + UIUtil.GetInlineIcon(UIUtil.IconType.PlayVideo);
    }

    protected override void OnVideoComplete()
    {
        if (productionSlotUI == null)
        {
            return;
        }

        int speedupSeconds = GetSpeedUpSeconds();
        productionSlotUI.SpeedUpProduction(speedupSeconds);
        AnalyticsManager.SendAlleTroRVEvent("Crafting", "ProductionSlotSpeedup", "Time", speedupSeconds.ToString());
    }
}
