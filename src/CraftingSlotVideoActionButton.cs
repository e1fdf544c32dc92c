/*
 * Reward-video button on a crafting production slot. It finds the parent slot UI on Start, labels
 * itself with the time a video would save, and after a completed video speeds up that slot by the
 * same amount and sends an analytics event.
 */
using TMPro;

public class CraftingSlotVideoActionButton : RewardVideoActionButton {

    WarehouseProductionSlotUIItem productionSlotUI;

    /// <summary>
    /// Returns 0 when no parent slot was found or the slot is producing nothing; otherwise it
    /// derives seconds from the item's production time through the slot class helper.
    /// </summary>
    public int GetSpeedUpSeconds() {
        if (productionSlotUI == null) {
            return 0;
        }

        WarehouseItemType item = productionSlotUI.ItemInProduction;
        if (item == WarehouseItemType.NONE) {
            return 0;
        }

        float productionTimeSec = WarehouseItemDefinition.GetItemProductionTime(item);
        int speedupTime = WarehouseProductionSlot.GetInstantDiamondTimeValue(productionTimeSec, 2);
        return speedupTime;
    }

    /// <summary>
    /// Skips both the base update and the label refresh whenever the game loop says updates should
    /// not run.
    /// </summary>
    public override void FixedUpdate() {
        if (!GameLoopController.ShouldRunUpdate()) {
            return;
        }

        base.FixedUpdate();
        RefreshButtonLabel();
    }

    protected override void Start() {
        base.Start();
        // Looks up the parent slot once; if it is missing, GetSpeedUpSeconds stays 0 and
        // OnVideoComplete does nothing.
        productionSlotUI = this.transform.GetComponentInParent<WarehouseProductionSlotUIItem>();
        if (productionSlotUI == null) {
            UnityEngine.Debug.LogError("Could not find production slot ui item for reward video button!");
        }
    }

    /// <summary>
    /// The label shows the saving as a negative time, such as a minus sign before the formatted
    /// duration.
    /// </summary>
    protected override string GetButtonLabelText() {
        string reduce = StringUtil.GetTimeString(GetSpeedUpSeconds());
        return "-" + reduce;
    }

    /// <summary>
    /// The speed-up is recomputed when the video completes, so it matches the item in production at
    /// that moment rather than when the video started.
    /// </summary>
    protected override void OnVideoComplete() {
        if (productionSlotUI == null) {
            return;
        }

        int speedupSeconds = GetSpeedUpSeconds();

        productionSlotUI.SpeedUpProduction(speedupSeconds);

        AnalyticsManager.SendAlleTroRVEvent("Crafting", "ProductionSlotSpeedup", "Time", speedupSeconds.ToString());
    }
}
