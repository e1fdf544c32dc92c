/*
 * Holds the single running research: ResearchType None marks the slot free. BeginResearch sets a
 * timer from the recipe's upgrade time at its current upgrade level, and the remaining time drives
 * both IsResearchFinished and the diamond price for finishing at once.
 */
using UnityEngine;
using System;

public class ResearchSlot
{
    public ResearchCraftType ResearchType;
    private TimeObject timer;

    public ResearchSlot()
    {
        Clear();
    }

    /// <summary>
    /// A slot is free exactly when ResearchType is None; BeginResearch, IsResearchFinished and
    /// GetInstantPrice all test this.
    /// </summary>
    public bool IsAvailable
    {
        get { return ResearchType == ResearchCraftType.None; }
    }

    public void Clear()
    {
        ResearchType = ResearchCraftType.None;
        // The timer's start and end are both set to now, so a cleared slot has no time remaining.
        timer = new TimeObject(TimeManager.Now, TimeManager.Now);
    }

    public void BeginResearch(ResearchCraftType itemType)
    {
        // A busy slot ignores new requests, so a running research is never replaced.
        if (!IsAvailable) { return; }

        ResearchType = itemType;
        int bosterUpgradeLevel = ResearchCraftManager.Instance.GetBoosterUpgradeLevel(itemType);
        // Duration comes from the recipe's current upgrade level; GetDuration recomputes it the
        // same way instead of storing it.
        float duration = CraftingDefinition.GetRecipeUpgradeTime(ResearchType, bosterUpgradeLevel);

        InitTimer(TimeManager.GetFutureDateTime(duration));
    }

    public float GetRemainingTime()
    {
        return timer.TimeRemaining;
    }

    public float GetDuration()
    {
        int bosterUpgradeLevel = ResearchCraftManager.Instance.GetBoosterUpgradeLevel(ResearchType);
        return CraftingDefinition.GetRecipeUpgradeTime(ResearchType, bosterUpgradeLevel);
    }

    public DateTime GetEndTime()
    {
        return timer.EndTime;
    }

    public void InitTimer(DateTime endTime)
    {
        timer.InitTimer(TimeManager.Now, endTime);
    }

    public bool IsResearchFinished()
    {
        // Requires an occupied slot, so a free slot whose timer has already passed never counts as
        // finished.
        return !IsAvailable && timer.HasFinished;
    }

    public int GetInstantPrice()
    {
        // If player doesn't have research in progress or tutorial based free price, skip
        if (IsAvailable) { return 0; }
        if (TutorialActionManager.ShouldInstantResearchBeFree()) { return 0; }

        return WarehouseProductionSlot.GetInstantDiamondPrice(GetRemainingTime());
    }
}
