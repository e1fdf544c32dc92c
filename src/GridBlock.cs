/*
 * Models a rectangular block of grid cells that is either closed (at lobby elevation, cells
 * outside) or open (at its own elevation, cells inside and reachable). The constructor fixes the
 * bounds and centre, gets a scene object attached through BlockManager, positions it, then creates
 * the cells and registers them in GridManager's global cell array. Assigning IsOpen runs
 * ToggleCells and UpdateBlockPosition. Opening also notifies BlockManager, while closing forgets
 * the neighbour sides. The block also answers info-panel queries.
 */
using UnityEngine;
using System.Collections.Generic;

public class GridBlock : IInfoObject {

	private int blockId = -1; 
	/// <summary>
	/// -1 means the region has not been looked up yet; see BlockRegion.
	/// </summary>
	private int blockRegion = -1;

	public List<GridCell> Cells;

	public int MinX;
	public int MinY;
	/// <summary>
	/// Max bounds are exclusive: cells run from MinX to MaxX - 1 and from MinY to MaxY - 1.
	/// </summary>
	public int MaxX;
	public int MaxY;
	public int Elevation;

	private Vector3 blockCenter;
	private bool isOpen;

	public IGridBlockObject BlockGameObject;

	/// <summary>
	/// Maps a neighbouring block id to the side its wall and corridor face; cleared on close and
	/// trimmed by DestroyNeighbouringCorridor.
	/// </summary>
	private Dictionary<int, ItemRotation> NeighbouringBlocks;

	public GridBlock(int id, int minX, int minY, int maxX, int maxY)
	{
		MinX = minX;
		MinY = minY;
		MaxX = maxX;
		MaxY = maxY;
		blockId = id;
         
		Elevation = 0;

		// The midpoint is integer-divided before scaling, so an odd span rounds down: MinX 0 and
		// MaxX 5 give 2 * PhysicalCellWidth. UpdateBlockPosition replaces this y, so it only shows
		// through GetPosition.
		BlockCenter = GridManager.GridBottomLeft + new Vector3((MinX + MaxX) / 2 * GridManager.PhysicalCellWidth, -0.05f, (MinY + MaxY) / 2 * GridManager.PhysicalCellHeight);

		// UpdateBlockPosition dereferences BlockGameObject, so the object must be attached first.
		BlockManager.Instance.AttachBlockObject(this);

        UpdateBlockPosition();

		InitCells();
        // isOpen is already false here, so the setter returns early and neither OpenBlock nor
        // CloseBlock runs.
        IsOpen = false;
	}

    public int BlockId
    {
        get { return blockId; }
    }
	public int BlockRegion
	{
		get	{
			// Cached after the first lookup, but a lookup that itself yields -1 is repeated on
			// every read.
			if(blockRegion == -1 )
			{
				blockRegion = BlockManager.GetBlockRegionIdForBlockId(this.BlockId);
			}
			return blockRegion;
		}
	}

	public Vector3 BlockCenter {
		get { return blockCenter; }
		set { blockCenter = value; }
	}

	public bool IsOpen
	{
		get { return isOpen; }
		set
		{
			// Only a real change runs OpenBlock or CloseBlock, so repeated assignments don't
			// notify BlockManager again.
			if(isOpen == value)
				return;

			isOpen = value;

			if(isOpen) 
				OpenBlock();
			else
				CloseBlock();
		}
	}

	public void UpdateBlockPosition()
    {
        // Only y depends on state; x and z come from BlockCenter.
        Vector3 position = this.BlockCenter;
        if (isOpen)
        {
            position.y = Elevation;
        }
        else
        {
            position.y = HossimSettings.LobbyBlockElevation;
        }

        BlockGameObject.UpdateModelPosition(position);
	}

	public void InitCells()
	{
		// With exclusive max bounds, MinX 0, MaxX 4, MinY 0 and MaxY 3 give 4 * 3 = 12 cells.
		int numofCells = (MaxX - MinX) * (MaxY - MinY);

		Cells = new List<GridCell>(numofCells);

		// x is the outer loop, so each column's cells sit together in Cells.
		for(int i = MinX; i < MaxX; ++i)
		{
			for(int j = MinY; j < MaxY; ++j)
			{
				Vector3 physicalCoordinates = GridManager.GetGridCellPhysicalCoordinates(i, j);

				GridCell cell = new GridCell();

				physicalCoordinates.y = Elevation;

				cell.Init(physicalCoordinates, i, j, this);
				// Overwrites whatever the global grid held at this coordinate.
				GridManager.Instance.Cells[i,j] = cell;
				cell.IsOutside = true;
				cell.IsOpen = false;

				Cells.Add(cell);
			}
		}
	}

	public void OpenCorridors()
	{
		for(int i = 0; i < Cells.Count; ++i)
		{
			var c = Cells[i];
			// Returns at the first null cell, leaving any later cells unchanged.
			if(c == null)
				return;
			
			c.IsCorridor = false;
		}
	}

	void ToggleCells()
	{
        // Cells take the block's state, and every non-null cell is marked reachable whether
        // opening or closing.
        BlockGameObject.SetOpen(IsOpen);
        for (int i =0; i < Cells.Count; ++i)
        {            
            if(Cells[i] != null)
			{
				Cells[i].IsOpen = IsOpen;
				Cells[i].IsOutside = !IsOpen;
                Cells[i].IsCurrentlyReachable = true;
            }
        }
    }

    void OpenBlock()
    {
        ToggleCells();

        UpdateBlockPosition();

		// BlockManager is told only after the cells and the model reflect the open state.
		BlockManager.Instance.GridBlockOpened(this);
    }

    public void CloseBlock()
    {
        ToggleCells();

        UpdateBlockPosition();

        // The map may never have been created, hence the null check.
        if(NeighbouringBlocks != null)
            NeighbouringBlocks.Clear();
    }

    public void ClearAllCellReachability()
    {
        for (int i = 0; i < Cells.Count; ++i)
        {
            if (Cells[i] != null)
                Cells[i].IsCurrentlyReachable = false;
        }
    }
	public void DestroyNeighbouringCorridor(int neighbourBlockId)
	{
		// Unknown ids are ignored. Otherwise the recorded side's wall and corridor are hidden and
		// the entry is dropped, so a second call does nothing.
		if(NeighbouringBlocks != null && NeighbouringBlocks.ContainsKey(neighbourBlockId))
		{
			var pos = NeighbouringBlocks[neighbourBlockId];
			if(BlockGameObject != null)
			{
				BlockGameObject.ToggleWall(pos, false);
				BlockGameObject.ToggleCorridor(pos, false);
			}

			NeighbouringBlocks.Remove(neighbourBlockId);
		}
	}

	public bool IsPointInBlock(Vector3 point)
	{
		GridCell minCell = GridManager.Instance.GetGridCell(MinX, MinY);
		GridCell maxCell = GridManager.Instance.GetGridCell(MaxX - 1, MaxY - 1);

		// If a corner cell is missing from the global grid, every point counts as outside.
		if(minCell == null || maxCell == null)
			return false;

		// Bounds are the outer edges of the corner cells, which are their centres pushed out by
		// half a cell. For example, a centre x of 0.5 with width 1 gives 0. Edges count as inside,
		// and height is not tested.
		Vector2 minPosition = new Vector2(minCell.Position.x - HossimSettings.PhysicalCellWidth / 2, minCell.Position.z - HossimSettings.PhysicalCellHeight / 2);
		Vector2 maxPosition = new Vector2(maxCell.Position.x + HossimSettings.PhysicalCellWidth / 2, maxCell.Position.z + HossimSettings.PhysicalCellHeight / 2);

		if(point.x < minPosition.x || point.x > maxPosition.x)
			return false;

		if(point.z < minPosition.y || point.z > maxPosition.y)
			return false;

		return true;
	}

	public GridCell SnapToGrid(Vector3 point)
	{
		// This is a linear scan by straight-line distance. Strict < keeps the earlier cell on
		// ties. Cells must be non-empty because of the Cells[0] start.
		float bestDist = 100000;
		GridCell bestCell = Cells[0];
		for(int i = 0; i < Cells.Count; ++i)
		{
			float distSq = (Cells[i].Position - point).magnitude;
			if(distSq < bestDist)
			{
				bestDist = distSq;
				bestCell = Cells[i];
			}
		}

		return bestCell;
	}

    #region InfoObject Implementation

    public int GetPrice()
    {
        // GetBlockPrice takes no argument, so every block reports the same price.
        return BlockManager.Instance.GetBlockPrice();
    }

    public string GetName()
    {
        return string.Format("Block #{0}", blockId);
    }

    public string GetShortName()
    {
        return GetName();
    }

    public string GetShortDescription()
    {
        return "Hospital expansion site.";
    }

    public string GetLongDescription()
    {
        return "Purchase this block to expand your hospital.";
    }

    public string GetDebugDesc()
    {
        // For example, id 3 spanning 0,0 to 4,3 gives "Block #3, (0, 0) -> (4,3)".
        return string.Format("Block #{0}, ({1}, {2}) -> ({3},{4})", blockId, MinX, MinY, MaxX, MaxY);
    }

    public override string ToString()
    {
		return this.GetDebugDesc();
    }

    public bool DetailsSelected()
    {
        return true;
    }

    public void DetailsDeselected()
    {

    }

    public Vector3 GetPosition()
    {
        return BlockCenter;
    }

    public GridItem GetGridItem()
    {
        return null;
    }

    public Person GetPerson()
    {
        return null;
    }

    #endregion
}
