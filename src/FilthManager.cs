using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps track of dirt in the hospital: the filthy floor cells of every block, the bins that need
/// emptying and which of them a handyman has taken on. Patients litter the floor as they walk
/// (part of it lands in bins within range), dying patients leave a mess, and handymen clean cells
/// by walking over them and empty bins.
/// </summary>
public static class FilthManager
{
    /// <summary>
    /// Filthy cells by block id.
    /// </summary>
    public static Dictionary<int, HashSet<GridCell>> FilthyCells = new Dictionary<int, HashSet<GridCell>>();

    private static List<Prop> filthyBins = new List<Prop>();
    private static HashSet<Prop> binsBeingCleaned = new HashSet<Prop>();

    private static MonoPoolWrapper<GridCellFilth> filthPool;
    private static float lastFilthCreationTime = float.MinValue;

    #region Cells

    public static void CellBecameFilthy(GridCell cell)
    {
        if (cell == null)
        {
            return;
        }

        HashSet<GridCell> blockCells;
        if (!FilthyCells.TryGetValue(cell.BlockId, out blockCells))
        {
            blockCells = new HashSet<GridCell>();
            FilthyCells[cell.BlockId] = blockCells;
        }

        blockCells.Add(cell);
    }

    public static void CellCleaned(GridCell cell)
    {
        if (cell == null)
        {
            return;
        }

        HashSet<GridCell> blockCells;
        if (FilthyCells.TryGetValue(cell.BlockId, out blockCells))
        {
            blockCells.Remove(cell);
        }
    }

    private static int GetFilthyCellsCountInRegion(int regionId)
    {
        int count = 0;
        foreach (HashSet<GridCell> blockCells in FilthyCells.Values)
        {
            foreach (GridCell cell in blockCells)
            {
                if (cell.BlockRegion == regionId)
                {
                    count++;
                }
            }
        }

        return count;
    }

    /// <summary>
    /// How many filthy cells a region may hold: none before the player reaches the filth level,
    /// then more for higher levels.
    /// </summary>
    private static int GetMaxFilthyCellsPerRegion()
    {
        int level = PlayerProfile.CurrentPlayer.Level;
        if (level < HossimSettings.LowPlayerLevelForFilth)
        {
            return 0;
        }

        if (level < HossimSettings.HighPlayerLevelForFilth)
        {
            return HossimSettings.LowMaxNumOfFilthyCellsPerRegion;
        }

        return HossimSettings.HighMaxNumOfFilthyCellsPerRegion;
    }

    /// <summary>
    /// A patient may drop litter on the cell. Bins within range may catch it; otherwise the cell
    /// gets filthy. Returns whether the cell was made filthy.
    /// </summary>
    public static bool PatientWalkedOverCell(Patient patient, GridCell cell)
    {
        if (patient == null || cell == null)
        {
            return false;
        }

        if (!TutorialActionManager.IsCellFilthEnabled())
        {
            return false;
        }

        if (!cell.CanGetFilthy || cell.IsReallyFilthy || Time.time < cell.FilthProtectedTime)
        {
            return false;
        }

        if (Time.time - lastFilthCreationTime < HossimSettings.FilthCreationInterval)
        {
            return false;
        }

        if (Random.value >= HossimSettings.PatientWalkFilthChance)
        {
            return false;
        }

        if (GetFilthyCellsCountInRegion(cell.BlockRegion) >= GetMaxFilthyCellsPerRegion())
        {
            return false;
        }

        lastFilthCreationTime = Time.time;

        // the bins around the cell catch litter in proportion to their modifier
        if (cell.FilthModifier > 0 && Random.Range(0, 100) < cell.FilthModifier
            && cell.AddFilthToBin(HossimSettings.PatientWalkFilthAmount))
        {
            return false;
        }

        cell.Filth += HossimSettings.PatientWalkFilthAmount;
        return true;
    }

    /// <summary>
    /// A patient died on the cell: it and some cells around it become fully filthy.
    /// </summary>
    public static void CreateDeathFilth(GridCell cell)
    {
        if (cell == null)
        {
            return;
        }

        int cellsLeft = HossimSettings.PatientDeathFilthyCells;
        if (cell.CanGetFilthy)
        {
            cell.Filth = HossimSettings.MaxCellFilth;
            cellsLeft--;
        }

        List<GridCell> neighbours = cell.GetCellNeighbours(true);
        neighbours.Shuffle();
        for (int i = 0; i < neighbours.Count && cellsLeft > 0; i++)
        {
            GridCell neighbour = neighbours[i];
            if (neighbour != null && neighbour.CanGetFilthy)
            {
                neighbour.Filth = HossimSettings.MaxCellFilth;
                cellsLeft--;
            }
        }
    }

    /// <summary>
    /// A stain object for a filthy cell, reused from earlier stains.
    /// </summary>
    public static GridCellFilth GetFilthFromPool()
    {
        if (filthPool == null)
        {
            GridCellFilth prefab = ResourcesManager.Instance.CellFilthPrefab;
            if (prefab == null)
            {
                return null;
            }

            filthPool = new MonoPoolWrapper<GridCellFilth>(prefab, 0, MonoPoolObject.DefaultSleepAction, MonoPoolObject.DefaultAwakeAction, "CellFilth");
        }

        return filthPool.GetObjectFromPool();
    }

    #endregion

    #region Bins

    public static void BinBecameFilthy(Prop bin)
    {
        if (bin == null || filthyBins.Contains(bin))
        {
            return;
        }

        filthyBins.Add(bin);
    }

    /// <summary>
    /// A handyman takes on the bin. Returns false when another handyman already has it.
    /// </summary>
    public static bool BinIsBeingCleaned(Prop bin)
    {
        if (bin == null || binsBeingCleaned.Contains(bin))
        {
            return false;
        }

        binsBeingCleaned.Add(bin);
        return true;
    }

    /// <summary>
    /// The handyman who took on the bin gave it up (it moved, or he was called away); another
    /// handyman may take it.
    /// </summary>
    public static void InteractingBinMovedOrActionCancelled(int regionId, Prop bin)
    {
        if (bin == null)
        {
            return;
        }

        binsBeingCleaned.Remove(bin);
        if (bin.ShouldBeEmptied())
        {
            BinBecameFilthy(bin);
        }
    }

    public static void BinCleaned(Prop bin)
    {
        if (bin == null)
        {
            return;
        }

        binsBeingCleaned.Remove(bin);
        filthyBins.Remove(bin);
    }

    /// <summary>
    /// The placed bin of the region that holds the most filth and that no handyman has taken on.
    /// </summary>
    public static Prop GetFilthiestBinInRegion(int regionId)
    {
        Prop filthiest = null;
        for (int i = filthyBins.Count - 1; i >= 0; i--)
        {
            Prop bin = filthyBins[i];
            if (bin == null || !bin.ShouldBeEmptied() || !PropManager.PlacedProps.Contains(bin))
            {
                filthyBins.RemoveAt(i);
                continue;
            }

            if (bin.CenterCell == null || bin.CenterCell.BlockRegion != regionId || binsBeingCleaned.Contains(bin))
            {
                continue;
            }

            if (filthiest == null || bin.StoredFilth > filthiest.StoredFilth)
            {
                filthiest = bin;
            }
        }

        return filthiest;
    }

    #endregion

    /// <summary>
    /// Forgets all filth of the hospital being cleared and destroys the stain objects.
    /// </summary>
    public static void Clear()
    {
        FilthyCells.Clear();
        filthyBins.Clear();
        binsBeingCleaned.Clear();

        if (filthPool != null)
        {
            filthPool.ClearPool();
        }
    }
}
