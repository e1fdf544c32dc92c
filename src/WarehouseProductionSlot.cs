/*
 * One production slot. It stores the item being made, where NONE means the slot is free, and a
 * timer that ends when production finishes. BeginProduction sets the item and the end time.
 * ClaimItem moves one finished item into the player's warehouse and frees the slot. Static helpers
 * turn remaining time into a diamond price and a diamond amount back into time.
 */
using UnityEngine;

public class WarehouseProductionSlot
{
    public WarehouseItemType ItemType;
    private TimeObject timer;

    //*****

    public WarehouseProductionSlot()
    {
        // Clear also creates the timer, so the timer is never null after construction.
        this.Clear();
    }

    public bool IsAvailable
    {
        get { return this.ItemType == WarehouseItemType.NONE; }
    }

    public void Clear()
    {
        this.ItemType = WarehouseItemType.NONE;
        // Start and end are both set to now, which gives a zero-length timer.
        this.timer = new TimeObject(TimeManager.Now, TimeManager.Now); //to prevent exceptions
    }

    public void BeginProduction(WarehouseItemType itemType)
    {
        // A busy slot ignores the call, so an item in production cannot be replaced.
        if (IsAvailable == false)
            return;

        this.ItemType = itemType;
        float productionTime = WarehouseItemDefinition.GetItemProductionTime(this.ItemType);
        InitTimer(TimeManager.GetFutureDateTime(productionTime));

        TutorialActionManager.WarehouseItemProductionBegun(this.ItemType);
    }

    public float GetRemainingTime()
    {
        return timer.TimeRemaining;
    }

    public float GetDuration()
    {
        return WarehouseItemDefinition.GetItemProductionTime(this.ItemType);
    }

    public System.DateTime GetEndTime()
    {
        return timer.EndTime;
    }

    public void InitTimer(System.DateTime endTime)
    {
        timer.InitTimer(TimeManager.Now, endTime);
    }

    public void SpeedUpProduction(int seconds)
    {
        if (IsAvailable == true)
            return;

        if (timer != null)
        {
            // Passing negative seconds moves the end time earlier by that many seconds.
            timer.IncreaseEndTime(-seconds);
        }
    }

    public bool CanClaimItem()
    {
        return (IsAvailable == false && timer.HasFinished);
    }

    public bool ClaimItem(bool instant = false)
    {
        if (instant == false)
        {
            // An instant claim skips the finished check. Every claim still needs room in the
            // warehouse.
            if (CanClaimItem() == false)
            {
                return false;
            }
        }

        if (Warehouse.PlayerWarehouse.CanAddItem(this.ItemType) == false)
        {
            return false;
        }

        Warehouse.PlayerWarehouse.AddItem(this.ItemType, 1);

        TutorialActionManager.WarehouseItemClaimed(this.ItemType);

        //clear the slot so a new production can begin
        this.ItemType = WarehouseItemType.NONE;

        return true;
    }

    //*****

    public int GetInstantPrice()
    {
        if (TutorialActionManager.ShouldInstantCuresBeFree() == true)
        {
            return 0;
        }

        if (IsAvailable == true)
        {
            return 0;
        }

        return GetInstantDiamondPrice(this.GetRemainingTime());
    }

    /// <summary>
    /// Prices are linear up to 1200 s; beyond that, the extra time is charged at the slope divided
    /// by 1.68. With slope s, 600 s costs 1.05 + 600s, and 1800 s costs 1.05 + 1200s + 600s/1.68.
    /// The cast drops the fraction, so 3.9 becomes 3.
    /// </summary>
    public static int GetInstantDiamondPrice(float time)
    {
        if (TutorialActionManager.ShouldInstantCuresBeFree() == true)
        {
            return 0;
        }
        else if (time <= HossimSettings.InstantTimerCostFreeTime)
        {
            return 0;
        }

        float slope = HossimSettings.WarehouseProductionCostPerSecond;

        float price;
        if (time <= 1200f)
        {
            price = 1.05f + slope * time;
        }
        else
        {
            //will pay for the first 20 minutes and then a little extra for the rest
            price = 1.05f + slope * 20 * 60;
            time -= 1200f;
            price += slope * time / 1.68f; 
        }

        return (int)(price);
    }

    public static int GetInstantDiamondTimeValue(float totalTime, int diamonds)
    {
        // This is the price of the whole totalTime, not a price per second.
        float pricePerSec = GetInstantDiamondPrice(totalTime);
        if (diamonds == 0)
        {
            return 0;
        }
        // The division is done in floats. A full price of 0 with nonzero diamonds gives infinity,
        // which returns totalTime.
        float factor = diamonds / pricePerSec;
        if (factor >= 1f)
        {
            return (int) totalTime;
        }

        // For example, totalTime 1000, price 7 and 3 diamonds give a factor of about 0.4286 and
        // 428 s, which is rounded down to 425 s, a multiple of 5.
        int newTime = (int) (totalTime * factor);
        int timeRemainder = newTime % 5;
        newTime -= timeRemainder;
        return newTime;
    }
}
