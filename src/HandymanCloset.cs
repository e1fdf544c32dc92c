/*
 * Defines the area a handyman closet's staff work in and keeps it up to date. CellsInRange holds
 * either every cell of the closet's block region or the cells within a radius that grows with
 * level upgrades, and it is recomputed on init, placement, moves and upgrades. Wandering targets
 * are filtered from that list only when the cache is empty. When the closet moves, each assigned
 * handyman is told through CurrentRoomMoved.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandymanCloset : Room
{
    // handyman max range will be
    // 1. every cell of the closet's block region if HandymanRangeIsBlock is true
    // 2. BaseHandymanRange + RangeBonus otherwise (range offered by the closet and its level)
    public List<GridCell> CellsInRange;
    /// <summary>
    /// Filled lazily by GetWanderingCells and emptied only by ClearWanderingCells. Recomputing the
    /// range does not refresh it.
    /// </summary>
    private List<GridCell> wanderingCells;

    /// <summary>
    /// Adds up each upgrade's range increase. It is used only when the range is not the whole
    /// block.
    /// </summary>
    public int RangeBonus;

    public override void Init(RoomType roomType)
    {
        base.Init(roomType);

        CellsInRange = new List<GridCell>();
        UpdateCellsInRange();

        wanderingCells = new List<GridCell>(CellsInRange.Count);

        this.RangeBonus = 0;

        int numStaffSlots = HossimSettings.HandymanClosetStaffSlots;

        // Adds slots until the count reaches the configured number and keeps any slots that
        // already exist.
        while (StaffSlots.Count < numStaffSlots)
        {
            StaffSlots.Add(new RoomStaffSlot(this));
        }
    }

    public override void ApplyLevelUpgrade(RoomDefinition.RoomLevelDefinition newLevel)
    {
        base.ApplyLevelUpgrade(newLevel);

        if (newLevel == null)
        {
            return;
        }

        // wider range for wandering
        if (newLevel.RangeIncrease > 0)
        {
            RangeBonus += newLevel.RangeIncrease;
            UpdateCellsInRange();
        }
    }

    public override void ItemMoved()
    {
        base.ItemMoved();

        // recalculate the cells in range
        UpdateCellsInRange();

        // update every assigned handyman as well
        foreach (var staffSlot in StaffSlots)
        {
            if (staffSlot != null)
            {
                Handyman handyman = staffSlot.Staff as Handyman;
                if (handyman != null)
                {
                    handyman.CurrentRoomMoved();
                }
            }
        }
    }

    public override void FinishRoomPlacement()
    {
        base.FinishRoomPlacement();

        UpdateCellsInRange();
    }

    public void UpdateCellsInRange()
    {
        if (CellsInRange == null)
        {
            CellsInRange = new List<GridCell>();
        }
        else
        {
            CellsInRange.Clear();   
        }

        if (CenterCell == null)
        {
            return;
        }

        // block
        if (HossimSettings.HandymanRangeIsBlock)
        {
            // add all cells of all blocks in the region
            int region = CenterCell.BlockRegion;
            var allBlocks = BlockManager.Instance.GetBlocksInRegion(region);
            for (int blockIdx = 0; blockIdx < allBlocks.Count; ++blockIdx)
            {
                // Cells of every block in the region are appended in block order.
                CellsInRange.AddRange(allBlocks[blockIdx].Cells);
            }
        }
        else
        {
            // Replaces the list object, so outside code holding the old list will not see the
            // change. Example: a base range of 3 with a bonus of 2 gives 5.
            CellsInRange = GridManager.Instance.GetCellsInRange(CenterCell, GetTotalClosetRange());
        }
    }

    public void ClearWanderingCells()
    {
        if (wanderingCells != null)
        {
            wanderingCells.Clear();
        }
    }

    public List<GridCell> GetWanderingCells()
    {
        // The cache is rebuilt only when it is empty, keeping only the cells in range that
        // PathManager accepts as wandering targets.
        if (wanderingCells == null || wanderingCells.IsEmpty())
        {
            for (var cellIdx = 0; cellIdx < CellsInRange.Count; ++cellIdx)
            {
                // add clean cells to the wandering cells
                var currentCell = CellsInRange[cellIdx];
                bool cellIsValidWanderingCell = PathManager.IsCellValidWanderingTarget(currentCell);

                if (cellIsValidWanderingCell)
                {
                    wanderingCells.Add(currentCell);
                }
            }
        }

        return wanderingCells;
    }

    public int GetTotalClosetRange()
    {
        return HossimSettings.BaseHandymanRange + RangeBonus;
    }
}
