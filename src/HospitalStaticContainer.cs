/*
 * Saves the hospital's fixed layout (rooms, stored rooms, corridor props, opened grid blocks and
 * filthy cells) and rebuilds it on load. Saving gathers rooms, then props, then grid state from
 * their managers. Loading restores the grid first, then rooms, then props, and the grid step ends
 * by asking the grid manager to update block corridors. Filth is kept as two parallel coordinate
 * lists whose matching indexes form one cell.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Container for Rooms, Props and Grid
/// </summary>
public class HospitalStaticContainer
{
    [JsonProperty("blocks")]
    public List<int> UnlockedBlocks;

    /// <summary>
    /// Holds placed rooms followed by construction sites, both stored as RoomContainer.
    /// </summary>
    [JsonProperty("rooms")]
    public List<RoomContainer> Rooms;

    [JsonProperty("props")]
    public List<PropContainer> Props;

    [JsonProperty("stored_rooms")]
    public List<StoredRoomContainer> StoredRooms;

    /// <summary>
    /// Entry i here pairs with entry i of FilthyCellsY to give one cell's grid coordinates.
    /// </summary>
    [JsonProperty("filthy_cells_x")]
    public List<int> FilthyCellsX;
    [JsonProperty("filthy_cells_y")]
    public List<int> FilthyCellsY;

    public HospitalStaticContainer() { }

    public static HospitalStaticContainer GetHospitalStaticContainer()
    {
        HospitalStaticContainer staticContainer = new HospitalStaticContainer();

        staticContainer.SaveRooms();
        staticContainer.SaveProps();
        staticContainer.SaveGrid();

        return staticContainer;
    }

    private void SaveRooms()
    {
        Rooms = new List<RoomContainer>();
        for (var i = 0; i < RoomManager.PlacedRooms.Count; i++)
        {
            RoomContainer container = new RoomContainer(RoomManager.PlacedRooms[i]);
            container.PrepareContainerForSave();

            Rooms.Add(container);
        }
        for (var i = 0; i < RoomManager.ConstructionSites.Count; i++)
        {
            RoomContainer container = new RoomContainer(RoomManager.ConstructionSites[i]);
            container.PrepareContainerForSave();

            Rooms.Add(container);
        }

        StoredRooms = new List<StoredRoomContainer>();
        // The containers from RoomManager are prepared in place and added as the same objects, not
        // as copies.
        foreach (StoredRoomContainer container in RoomManager.StoredRooms)
        {
            container.PrepareContainerForSave();

            StoredRooms.Add(container);
        }
    }

    private void SaveProps()
    {
        List<Prop> corridorProps = PropManager.GetCorridorProps();
        int count = corridorProps.Count;
        Props = new List<PropContainer>();
        for (int i = 0; i < count; i++)
        {
            PropContainer container = new PropContainer(corridorProps[i]);
            container.PrepareContainerForSave();
            Props.Add(container);
        }
    }

    private void SaveGrid()
    {
        // save unlocked corridor blocks
        List<GridBlock> blocksToSave = BlockManager.Instance.GridBlocks.FindAll(block =>
        {
            // Null blocks and closed blocks are left out, so only the ids of open blocks are
            // saved.
            return block != null && block.IsOpen;
        });

        UnlockedBlocks = new List<int>();
        for (var i = 0; i < blocksToSave.Count; i++)
        {
            UnlockedBlocks.Add(blocksToSave[i].BlockId);
        }

        // save filth
        FilthyCellsX = new List<int>();
        FilthyCellsY = new List<int>();
        // Cells from every block go into one flat pair of lists; the block id is not kept.
        foreach(int blockId in FilthManager.FilthyCells.Keys)
        {
            foreach(GridCell cell in FilthManager.FilthyCells[blockId])
            {
                FilthyCellsX.Add(cell.GridX);
                FilthyCellsY.Add(cell.GridY);
            }
        }
    }

    /// <summary>
    /// Grid state is restored before rooms and props are recreated from their containers.
    /// </summary>
    public void LoadHospitalStatic()
    {
        LoadGrid();
        LoadRooms();
        LoadProps();
    }

    private void LoadRooms()
    {
        for (var i = 0; i < Rooms.Count; i++)
        {
            RoomContainer container = Rooms[i];
            if (container != null)
            {
                container.CreateRoomFromContainer();
            }
        }

        // Stored rooms are re-added through RoomManager.StoreRoom from their type, level and
        // equipment rather than from the container objects themselves.
        if(StoredRooms != null)
        {
            for (var i = 0; i < StoredRooms.Count; i++)
            {
                RoomManager.StoreRoom(StoredRooms[i].RoomType, StoredRooms[i].Level, StoredRooms[i].GetStoredEquipmentItems());
            }
        }
    }

    private void LoadProps()
    {
        for (var i = 0; i < Props.Count; i++)
        {
            PropContainer propContainer = Props[i];
            if (propContainer != null)
            {
                propContainer.UpdateLoadedContainer();
                propContainer.CreatePropFromContainer();
            }
        }
    }

    private void LoadGrid()
    {
        // blocks
        for (var i = 0; i < UnlockedBlocks.Count; i++)
        {
            GridBlock block = BlockManager.Instance.GetBlockById(UnlockedBlocks[i]);
            if (block != null)
            {
                block.IsOpen = true;
            }
        }

        // filthy cells
        if(FilthyCellsX != null && FilthyCellsY != null)
        {
            // The loop stops at the shorter of the two lists, so a count mismatch drops the
            // unmatched tail instead of indexing past the end.
            for(int cellCounter = 0; cellCounter < FilthyCellsX.Count && cellCounter < FilthyCellsY.Count; cellCounter++)
            {
                GridCell filthyCell = GridManager.Instance.GetGridCell(FilthyCellsX[cellCounter], FilthyCellsY[cellCounter]);
                if(filthyCell != null)
                {
                    FilthManager.CellBecameFilthy(filthyCell);
                    // Restored cells are set to the maximum filth value, so the saved data records
                    // only which cells are filthy, not how filthy they were.
                    filthyCell.Filth = HossimSettings.MaxCellFilth;
                }
            }
        }

        // Runs after blocks are opened so that corridors match the restored block state.
        GridManager.Instance.UpdateBlockCorridors();
    }
}
