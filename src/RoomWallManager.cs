/*
 * Builds the wall pieces around rooms on the grid and keeps track of them. For each room,
 * GetRoomWallGroups walks the four edges and collects a 2×2 cell window at each boundary grid
 * point. MapGridMatrix relabels a window's owning rooms into a small pattern, RoomWallCase finds
 * the matching piece, and CreateWall takes that piece from a per-type pool and places it.
 * CreatedWalls, keyed by a hash of the window's cells, keeps a point shared by two rooms from
 * getting two pieces. WallsPerRoom records which pieces each room took, so they can go back to
 * their pools. Init must run before any other call, and after ClearRoomWalls empties the pools
 * Init is needed again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Gamelogic.Extensions;
using Gamelogic.Extensions.Internal.HashFunctions;

public class RoomWallManager
{
    #region global

    public RoomWallManager()
    {
    }

    /// <summary>
    /// Returns null and logs an error when Init has not registered a pool for the type.
    /// </summary>
    private static WallCorner GetWallFromPool(WallType wallType)
    {
        if (WallObjectPools.ContainsKey(wallType))
        {
            return WallObjectPools[wallType].GetObjectFromPool();
        }

        Debug.LogError("No mono pool for wall type: " + wallType);
        return null;
    }

    #endregion

    #region internal

    /// <summary>
    /// Sets up the hasher, one pool per wall type and empty tracking dictionaries, replacing any
    /// earlier state. The hasher is seeded from the current game time, so keys from an earlier Init
    /// are not comparable with new ones.
    /// </summary>
    public static void Init()
    {
        hasher = new MurmurHash((int)Time.time);

        // Given to every pool along with the action below: one hides a piece and the other shows
        // it, both ignoring null.
        Action<WallCorner> defaultFunction = delegate (WallCorner target)
        {
            if (target != null)
            {
                target.gameObject.SetActive(false);
            }
        };

        Action<WallCorner> confirmFunction = delegate (WallCorner target)
        {
            if (target != null)
            {
                target.gameObject.SetActive(true);
            }
        };

        // The enum comparer compares by value and hashes to the underlying integer.
        WallObjectPools = new Dictionary<WallType, MonoPoolWrapper<WallCorner>>(new WallTypeComparer());

        string wallParentName = "Walls";

        // Straight panels and outer corners get a starting size of 10 and junction pieces 2. Door
        // pieces use the same pool type.
        WallCorner wallPrefabLU = Resources.Load<WallCorner>("Prefabs/Walls/RoundedPanelLU");
        WallCorner wallPrefabRD = Resources.Load<WallCorner>("Prefabs/Walls/RoundedPanelRD");
        WallObjectPools[WallType.RegularLU] = new MonoPoolWrapper<WallCorner>(wallPrefabLU, 10, defaultFunction, confirmFunction, wallParentName);
        WallObjectPools[WallType.RegularRD] = new MonoPoolWrapper<WallCorner>(wallPrefabRD, 10, defaultFunction, confirmFunction, wallParentName);

        WallCorner wallPrefabLR = Resources.Load<WallCorner>("Prefabs/Walls/RoundedCornerLR");
        WallCorner wallPrefabUD = Resources.Load<WallCorner>("Prefabs/Walls/RoundedCornerUD");
        WallObjectPools[WallType.CornerLR] = new MonoPoolWrapper<WallCorner>(wallPrefabLR, 10, defaultFunction, confirmFunction, wallParentName);
        WallObjectPools[WallType.CornerUD] = new MonoPoolWrapper<WallCorner>(wallPrefabUD, 10, defaultFunction, confirmFunction, wallParentName);

        WallCorner wallPrefabT = Resources.Load<WallCorner>("Prefabs/Walls/TInter");
        WallCorner wallPrefabTFlip = Resources.Load<WallCorner>("Prefabs/Walls/TInterFlip");
        WallCorner wallPrefabTDark = Resources.Load<WallCorner>("Prefabs/Walls/TInterDark");
        WallCorner wallPrefabTDarkFlip = Resources.Load<WallCorner>("Prefabs/Walls/TInterDarkFlip");
        WallObjectPools[WallType.T] = new MonoPoolWrapper<WallCorner>(wallPrefabT, 2, defaultFunction, confirmFunction, wallParentName);
        WallObjectPools[WallType.TFlip] = new MonoPoolWrapper<WallCorner>(wallPrefabTFlip, 2, defaultFunction, confirmFunction, wallParentName);
        WallObjectPools[WallType.TDark] = new MonoPoolWrapper<WallCorner>(wallPrefabTDark, 2, defaultFunction, confirmFunction, wallParentName);
        WallObjectPools[WallType.TDarkFlip] = new MonoPoolWrapper<WallCorner>(wallPrefabTDarkFlip, 2, defaultFunction, confirmFunction, wallParentName);

        WallCorner wallPrefabCross = Resources.Load<WallCorner>("Prefabs/Walls/Cross");
        WallCorner wallPrefabCrossDark = Resources.Load<WallCorner>("Prefabs/Walls/CrossDark");
        WallObjectPools[WallType.Cross] = new MonoPoolWrapper<WallCorner>(wallPrefabCross, 2, defaultFunction, confirmFunction, wallParentName);
        WallObjectPools[WallType.CrossDark] = new MonoPoolWrapper<WallCorner>(wallPrefabCrossDark, 2, defaultFunction, confirmFunction, wallParentName);

        WallCorner wallPrefabDoor = Resources.Load<WallCorner>("Prefabs/Walls/Door");
        WallObjectPools[WallType.Door] = new MonoPoolWrapper<WallCorner>(wallPrefabDoor, 10, defaultFunction, confirmFunction, wallParentName);

        // Cleared on every Init, so no piece from an earlier session can block a point.
        CreatedWalls = new Dictionary<uint, WallCorner>();
        WallsPerRoom = new Dictionary<long, List<WallCorner>>();
    }

    /// <summary>
    /// Forgets all tracked pieces. Outside testing it also clears every pool and drops the pool
    /// dictionary, so GetWallFromPool will fail until Init runs again.
    /// </summary>
    public static void ClearRoomWalls()
    {
        if (CreatedWalls != null)
        {
            CreatedWalls.Clear();
        }

        if (WallsPerRoom != null)
        {
            WallsPerRoom.Clear();
        }

        if (!HossimSettings.IsTesting)
        {
            if (WallObjectPools != null)
            {
                foreach (WallType key in WallObjectPools.Keys)
                {
                    MonoPoolWrapper<WallCorner> pool = WallObjectPools[key];
                    if (pool == null)
                    {
                        return;
                    }
                    
                    pool.ClearPool();
                }
                WallObjectPools.Clear();
            }
        }
    }

    /// <summary>
    /// Rebuilds walls for the given rooms in two passes. The first pass removes the CreatedWalls
    /// entry for every boundary point of every listed room. Without it, HandleGridMatrix would skip
    /// those points as already built. Only after all keys are cleared does the second pass rebuild,
    /// so two neighbouring rooms in the same list both see their shared points as free.
    /// </summary>
    public static void RebuildRoomWalls(List<Room> roomsToModify)
    {
        if (!ShouldBuildRoomWalls())
        {
            return;
        }

        if (roomsToModify == null || roomsToModify.Count == 0)
        {
            return;
        }

        for (int i = 0; i < roomsToModify.Count; i++)
        {
            List<GridCellWrapper[,]> wallGroups = GetRoomWallGroups(roomsToModify[i]);
            if (wallGroups != null)
            {
                for (int j = 0; j < wallGroups.Count; j++)
                {
                    if (wallGroups[j] != null)
                    {
                        uint key = GetWallDictKey(wallGroups[j]);
                        CreatedWalls.Remove(key);
                    }
                }
            }
        }

        for (int i = 0; i < roomsToModify.Count; i++)
        {
            // The door is placed after the walls because HandleRoomDoor appends to the list that
            // HandleRoomWalls creates for the room.
            HandleRoomWalls(roomsToModify[i]);
            HandleRoomDoor(roomsToModify[i]);
        }
    }

    /// <summary>
    /// Returns the room's current pieces to their pools and then builds a piece for each boundary
    /// window. If a shared point was already built by a neighbouring room, HandleGridMatrix returns
    /// null and null is added to the list; DestroyRoomWalls skips those null entries.
    /// </summary>
    public static void HandleRoomWalls(Room room)
    {
        if (room == null)
        {
            return;
        }

        DestroyRoomWalls(room);

        if (!WallsPerRoom.ContainsKey(room.ItemId))
        {
            WallsPerRoom[room.ItemId] = new List<WallCorner>();
        }

        List<GridCellWrapper[,]> wallGroups = GetRoomWallGroups(room);

        if (wallGroups == null)
        {
            return;
        }

        for (int i = 0; i < wallGroups.Count; i++)
        {
            if (wallGroups[i] != null)
            {
                WallCorner wall = HandleGridMatrix(wallGroups[i]);
                WallsPerRoom[room.ItemId].Add(wall);
            }
        }
    }

    /// <summary>
    /// Moves a room's piece list to a new id. The list is copied into a fresh list, any list
    /// already under newId is replaced, and nothing happens if oldId is not tracked.
    /// </summary>
    public static void UpdateRoomId(long oldId, long newId)
    {
        if (WallsPerRoom != null)
        {
            if (WallsPerRoom.ContainsKey(oldId))
            {
                WallsPerRoom[newId] = new List<WallCorner>();
                WallsPerRoom[newId].AddRange(WallsPerRoom[oldId]);
                WallsPerRoom.Remove(oldId);
            }
        }
    }

    /// <summary>
    /// Returns every non-null piece the room holds to its pool and empties its list but keeps the
    /// key. The CreatedWalls entries for those points are left as they are.
    /// </summary>
    public static void DestroyRoomWalls(Room room)
    {
        if (!ShouldBuildRoomWalls())
        {
            return;
        }

        if (room == null)
        {
            return;
        }

        if (!WallsPerRoom.ContainsKey(room.ItemId))
        {
            return;
        }

        List<WallCorner> oldWalls = WallsPerRoom[room.ItemId];
        for (int i = 0; i < oldWalls.Count; i++)
        {
            if (oldWalls[i] != null)
            {
                oldWalls[i].ReturnToPool();
            }
        }

        WallsPerRoom[room.ItemId].Clear();
    }

    /// <summary>
    /// Places one door piece between the room's entrance and exit cells. Reception rooms and rooms
    /// without both cells get no door. The room must already have a WallsPerRoom entry, which
    /// HandleRoomWalls creates.
    /// </summary>
    public static void HandleRoomDoor(Room room)
    {
        if (room == null || room.RoomEntrance == null || room.RoomExit == null || room.RoomType == RoomType.Reception)
        {
            return;
        }

        Vector3 doorPos = GridManager.Instance.MidpointBetweenCells(room.RoomEntrance, room.RoomExit);

        WallCorner createdDoor = GetWallFromPool(WallType.Door);

        if (createdDoor == null)
        {
            return;
        }

        createdDoor.Init(WallType.Door);

        createdDoor.transform.position = doorPos;

        // The Y rotation follows the room's facing: 90 for UP, 180 for RIGHT, -90 for DOWN and 0
        // for LEFT. Only DOWN shows the dark door panel.
        switch (room.CurrentItemRotation)
        {
            case ItemRotation.UP:
                createdDoor.transform.rotation = Quaternion.Euler(0.0f, 90.0f, 0.0f);
                ToggleDarkDoorPanel(createdDoor, false);
                break;
            case ItemRotation.RIGHT:
                createdDoor.transform.rotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
                ToggleDarkDoorPanel(createdDoor, false);
                break;
            case ItemRotation.DOWN:
                createdDoor.transform.rotation = Quaternion.Euler(0.0f, -90.0f, 0.0f);
                ToggleDarkDoorPanel(createdDoor, true);
                break;
            case ItemRotation.LEFT:
                createdDoor.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
                ToggleDarkDoorPanel(createdDoor, false);
                break;
        }

        WallsPerRoom[room.ItemId].Add(createdDoor.GetComponent<WallCorner>());

        room.SetDoor(createdDoor.gameObject);
    }

    /// <summary>
    /// Looks anywhere below the door for children named "door panel" and "door panel dark" and
    /// shows exactly one of them; a child that is not found is skipped.
    /// </summary>
    private static void ToggleDarkDoorPanel(MonoBehaviour door, bool isDark)
    {
        if (door == null)
        {
            return;
        }

        Transform panel = door.transform.FindDeepChild("door panel");
        Transform panelDark = door.transform.FindDeepChild("door panel dark");

        if (panel != null)
        {
            panel.gameObject.SetActive(!isDark);
        }

        if (panelDark != null)
        {
            panelDark.gameObject.SetActive(isDark);
        }
    }

    /// <summary>
    /// Lists one 2×2 window for each grid point on the room's outline, going top, right, bottom and
    /// left. The span is CellWidth/2 and CellHeight/2 on each side of the centre cell. For a 3×3
    /// room centred at (5,5), columns and rows run from 4 to 6, and the four loops give 3 windows
    /// each: top windows start at (4..6, 4), right at (6, 5..7), bottom at (3..5, 7) and left at
    /// (3, 4..6). That makes 12 windows, one per outline point. Windows touching an entrance cell
    /// are removed afterwards.
    /// </summary>
    private static List<GridCellWrapper[,]> GetRoomWallGroups(Room room)
    {
        if (room == null)
        {
            return null;
        }
        
        List<GridCellWrapper[,]> regularCells = new List<GridCellWrapper[,]>();

        int leftmostColumn = room.CenterCell.GridX - (room.CellWidth / 2);
        int rightmostColumn = room.CenterCell.GridX + (room.CellWidth / 2);

        int topmostRow = room.CenterCell.GridY - (room.CellHeight / 2);
        int bottommostRow = room.CenterCell.GridY + (room.CellHeight / 2);

        for (int i = leftmostColumn; i < (rightmostColumn + 1); i++)
        {
            Vector2 upRight = new Vector2(i, topmostRow);

            GridCellWrapper[,] group = GetGridCellGroupWrapper(upRight);

            regularCells.Add(group);
        }

        for (int i = topmostRow; i < (bottommostRow + 1); i++)
        {
            Vector2 upRight = new Vector2(rightmostColumn, i + 1);

            GridCellWrapper[,] group = GetGridCellGroupWrapper(upRight);

            regularCells.Add(group);
        }

        for (int i = leftmostColumn - 1; i < rightmostColumn; i++)
        {
            Vector2 upRight = new Vector2(i, bottommostRow + 1);

            GridCellWrapper[,] group = GetGridCellGroupWrapper(upRight);

            regularCells.Add(group);
        }

        for (int i = topmostRow - 1; i < bottommostRow; i++)
        {
            Vector2 upRight = new Vector2(leftmostColumn - 1, i + 1);

            GridCellWrapper[,] group = GetGridCellGroupWrapper(upRight);

            regularCells.Add(group);
        }
        
        RemoveEntranceGroups(regularCells);

        return regularCells;
    }

    /// <summary>
    /// Builds a window from the given coordinate: [0,0] is that cell, [0,1] is one column to the
    /// right, [1,0] is one row lower in y, and [1,1] is diagonal. Cells are looked up lazily
    /// through GridCellWrapper.
    /// </summary>
    public static GridCellWrapper[,] GetGridCellGroupWrapper(Vector2 upperRight)
    {
        GridCellWrapper[,] group = new GridCellWrapper[2, 2];

        group[0, 0] = new GridCellWrapper(upperRight);
        group[0, 1] = new GridCellWrapper(upperRight + new Vector2(1, 0));
        group[1, 0] = new GridCellWrapper(upperRight + new Vector2(0, -1));
        group[1, 1] = new GridCellWrapper(upperRight + new Vector2(1, -1));

        return group;
    }

    /// <summary>
    /// Walks the list backwards so RemoveAt does not shift unvisited entries. A window is removed
    /// as soon as any of its four cells is a room entrance, which leaves a gap in the wall for the
    /// door.
    /// </summary>
    private static void RemoveEntranceGroups(List<GridCellWrapper[,]> regularCells)
    {
        for (int k = regularCells.Count - 1; k >= 0; k--)
        {
            for (int i = 0; i < 2; i++)
            {
                bool shouldBreak = false;
                for (int j = 0; j < 2; j++)
                {
                    if (regularCells[k][i, j].IsRoomEntrance())
                    {
                        regularCells.RemoveAt(k);
                        shouldBreak = true;
                        break;
                    }
                }
                if (shouldBreak)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Creates the piece for one window unless a live piece already exists at the same key. It
    /// returns the new piece, or null when the window is already built or matches no case. The
    /// position is the midpoint between the window's opposite corner cells.
    /// </summary>
    private static WallCorner HandleGridMatrix(GridCellWrapper[,] cells)
    {
        if (cells == null)
        {
            return null;
        }

        int[,] mappedGroup = MapGridMatrix(cells);

        Vector3 cornerPos = GridManager.Instance.MidpointBetweenCells(cells[0, 0].GridCoords, cells[1, 1].GridCoords);

        uint key = GetWallDictKey(cells);

        if (CreatedWalls.ContainsKey(key) && CreatedWalls[key] != null)
        {
            return null;
        }

        WallCorner result = HandleMappedGroup(mappedGroup, cornerPos);

        if (result != null)
        {
            CreatedWalls[key] = result;
        }

        return result;
    }

    /// <summary>
    /// Turns owning room ids into first-seen labels, reading [0,0], [0,1], [1,0], [1,1] in order;
    /// unowned cells become 0. For example, owners 42, 42, none, 17 give {{1,1},{0,2}}, which
    /// matches "Two-room corner #1b" in RoomWallCase.
    /// </summary>
    private static int[,] MapGridMatrix(GridCellWrapper[,] cells)
    {
        if (cells == null)
        {
            return null;
        }

        List<long> ids = new List<long>(4);

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                GridCell cell = cells[i, j].Cell;
                if (cell != null && IsCellOwned(cell))
                {
                    if (!ids.Contains(cell.OwningRoomId))
                    {
                        ids.Add(cell.OwningRoomId);
                    }
                }
            }
        }

        int[,] mapped = new int[2, 2];

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                GridCell cell = cells[i, j].Cell;
                if (IsCellOwned(cell))
                {
                    mapped[i, j] = ids.IndexOf(cell.OwningRoomId) + 1;
                }
                else
                {
                    mapped[i, j] = 0;
                }
            }
        }

        return mapped;
    }

    /// <summary>
    /// A cell counts as owned when it is flagged as owned and its room is not a Reception. If the
    /// id is not found among rooms, the room currently held by GameController is used when its id
    /// matches. Otherwise the method logs an error and still treats the cell as owned.
    /// </summary>
    private static bool IsCellOwned(GridCell cell)
    {
        if (cell == null || !cell.IsRoomOwned)
        {
            return false;
        }

        Room room = RoomManager.GetRoomById(cell.OwningRoomId, true);

        if (room == null)
        {
            if (GameController.Instance.CurrentRoom == null || GameController.Instance.CurrentRoom.ItemId != cell.OwningRoomId)
            {
                Debug.LogError("Cell is owned, but its owning room couldn't be found! Room id: " + cell.OwningRoomId);
                return true;
            }

            room = GameController.Instance.CurrentRoom;
        }

        return (room.RoomType != RoomType.Reception);
    }

    /// <summary>
    /// Returns null when the pattern has no case, so no piece is drawn for it.
    /// </summary>
    public static WallCorner HandleMappedGroup(int[,] mappedGroup, Vector3 cornerPos)
    {
        RoomWallCase wallCase = RoomWallCase.GetWallCaseFromCellGroup(mappedGroup);
        if (wallCase == null)
        {
            return null;
        }

        return CreateWall(wallCase, cornerPos);
    }

    /// <summary>
    /// Takes a pooled piece of the case's type and places it at the point with the case's rotation.
    /// It is parented under GameController's wall parent when one exists, and shifted by the
    /// lowering offset when that setting is on.
    /// </summary>
    private static WallCorner CreateWall(RoomWallCase wallCase, Vector3 cornerPos)
    {
        if (wallCase == null)
        {
            return null;
        }

        WallCorner createdWall = GetWallFromPool(wallCase.WallType);

        if (createdWall == null)
        {
            return null;
        }

        createdWall.Init(wallCase.WallType);

        createdWall.transform.position = cornerPos;
        createdWall.transform.rotation = Quaternion.Euler(wallCase.PrefabRotation);

        if (createdWall != null)
        {
            if (GameController.Instance.WallParent != null)
            {
                createdWall.transform.parent = GameController.Instance.WallParent.transform;
            }
        }

        if (HossimSettings.ShouldLowerWalls)
        {
            createdWall.transform.position += HossimSettings.WallLowerOffset;
        }

        return createdWall;
    }

    /// <summary>
    /// Hashes the four cells in index order, so the same window always gets the same key within one
    /// Init. A null window gives 0, and a cell missing from the grid adds 0 to the hash.
    /// </summary>
    public static uint GetWallDictKey(GridCellWrapper[,] cells)
    {
        if (cells == null)
        {
            return 0;
        }

        return hasher.GetHash(cells[0, 0].GetHashCode(), cells[0, 1].GetHashCode(), cells[1, 0].GetHashCode(), cells[1, 1].GetHashCode());
    }

    /// <summary>
    /// Walls are built only outside testing and while the game loop is allowed to update.
    /// </summary>
    public static bool ShouldBuildRoomWalls()
    {
        return !HossimSettings.IsTesting && GameLoopController.ShouldRunUpdate();
    }
    #endregion
    #region vars

    /// <summary>
    /// Maps a window key to the piece built there; it tells HandleGridMatrix which shared points
    /// already have a piece.
    /// </summary>
    public static Dictionary<uint, WallCorner> CreatedWalls;
    private static MurmurHash hasher;

    /// <summary>
    /// The pieces each room took, keyed by room ItemId, including any null entries and the door.
    /// </summary>
    public static Dictionary<long, List<WallCorner>> WallsPerRoom;
    private static Dictionary<WallType, MonoPoolWrapper<WallCorner>> WallObjectPools;

    #endregion

    #region helper classes

    private class WallTypeComparer : IEqualityComparer<WallType>
    {
        public WallTypeComparer()
        {
        }

        public bool Equals(WallType x, WallType y)
        {
            return x == y;
        }

        public int GetHashCode(WallType obj)
        {
            return (int)obj;
        }
    }

    /// <summary>
    /// One grid coordinate whose GridCell is fetched from GridManager on first access and kept. A
    /// lookup that returns null is tried again on the next access.
    /// </summary>
    public class GridCellWrapper
    {
        public GridCellWrapper(Vector2 coords)
        {
            GridCoords = coords;
        }

        public Vector2 GridCoords;
        private GridCell cell;
        public GridCell Cell
        {
            get
            {
                if (cell == null)
                {
                    cell = GridManager.Instance.GetGridCell(GridCoords);
                }

                return cell;
            }
        }

        /// <summary>
        /// Uses the underlying cell's hash, so two wrappers for the same cell give the same key
        /// part; a missing cell gives 0.
        /// </summary>
        public override int GetHashCode()
        {
            if (Cell != null)
                return Cell.GetHashCode();

            return 0;
        }

        public bool IsRoomEntrance()
        {
            return Cell != null && Cell.IsRoomEntrance;
        }
    }

    #endregion
}
