/*
 * Keeps one shared grid of cells, builds its rectangular blocks and pathways, and answers queries
 * about cells by position, grid coordinates, id, distance and range. CreateGrid sets the
 * definition that every width and height lookup reads, and DestroyGrid clears the cell array so
 * the grid can be built again. Reachability works in two flood fills. FindAllReachableCells
 * spreads from the hospital entrance and flags every cell it reaches. CheckMapValidity blocks the
 * cells under a pending placement, floods from the corridor cells of that block's region, and
 * lists the rooms and props whose target cells are never reached. It then unblocks those cells.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// I Own The Grid.
/// Handles everything to do with the grid.
/// Make sure to call CreateGrid, OnRecycle/ResetGrid, and DestroyGrid from the gridbehaviour or wherever
/// </summary>
public class GridManager {
    /// <summary>
    /// Set once from HossimSettings when the type is first used. GetGridCellPhysicalCoordinates
    /// adds its offsets to this field, so reassigning it moves every computed position, while the
    /// cell sizes used there are read from HossimSettings on each call.
    /// </summary>
    public static Vector3 GridBottomLeft = HossimSettings.GridBottomLeft;
    public static float PhysicalCellWidth = HossimSettings.PhysicalCellWidth;
    public static float PhysicalCellHeight = HossimSettings.PhysicalCellHeight;

    /// <summary>
    /// Backing field for the lazily created singleton; the Instance setter can replace it.
    /// </summary>
    private static GridManager instance;
    private GridDefinition currentGridDefinition;
    private GridCell[,] cells;
    private bool isMapValid;
    /// <summary>
    /// Holds the items flagged by the most recent CheckMapValidity call, so the next call can reset
    /// their marks first. It stays null until that method has computed a list at least once.
    /// </summary>
    public List<GridItem> CurrentlyUnreachableItems;
    
    /// <summary>
    /// Orthogonal offsets in the order up, right, down, left, which is the order neighbours appear
    /// in GetCellNeighbours' result.
    /// </summary>
    private static readonly List<Vector2> neighbourOffsets = new List<Vector2> {
        new Vector2(0f, 1f),
        new Vector2(1f, 0f),
        new Vector2(0f, -1f),
        new Vector2(-1f, 0f)
    };
    
    /// <summary>
    /// Only appended when GetCellNeighbours is asked for diagonals; they follow the four orthogonal
    /// offsets.
    /// </summary>
    private static readonly List<Vector2> diagonalNeighbours = new List<Vector2> {
        new Vector2(1f, 1f),
        new Vector2(1f, -1f),
        new Vector2(-1f, 1f),
        new Vector2(-1f, -1f)
    }; 
    

    public GridManager() {}

    /// <summary>
    /// Creates an empty manager on first access; the grid itself stays unset until CreateGrid runs
    /// on that instance.
    /// </summary>
    public static GridManager Instance {
        get {
            if (instance == null) {
                instance = new GridManager();
            }
            return instance;
        }
        set { instance = value; }
    }


    /// <summary>
    /// Grid y maps to world z and world height is always 0. For example, x = 2 and y = 3 give
    /// GridBottomLeft + (2 * cell width, 0, 3 * cell height).
    /// </summary>
    public static Vector3 GetGridCellPhysicalCoordinates(int x, int y) {
        var originOffset = new Vector3(
            x * HossimSettings.PhysicalCellWidth,
            0f,
            y * HossimSettings.PhysicalCellHeight);

        var coordinates = GridBottomLeft + originOffset;

        return coordinates;
    }
    
    
    /// <summary>
    /// Same mapping without truncation, so fractional grid coordinates give positions between cell
    /// origins.
    /// </summary>
    public static Vector3 GetGridCellPhysicalCoordinates(Vector2 gridCoords) {
        var originOffset = new Vector3(
            gridCoords.x * HossimSettings.PhysicalCellWidth,
            0f,
            gridCoords.y * HossimSettings.PhysicalCellHeight);

        var coordinates = GridBottomLeft + originOffset;

        return coordinates;
    }
    

    /// <summary>
    /// Both dimensions read the current definition, so they throw until CreateGrid has stored a
    /// non-null one.
    /// </summary>
    public int TotalGridWidth => currentGridDefinition.GridWidth;
    public int TotalGridHeight => currentGridDefinition.GridHeight;
    
    public GridDefinition CurrentGridDefinition {
        get { return currentGridDefinition; }
        private set { currentGridDefinition = value; }
    }

    public GridCell[,] Cells {
        get { return cells; }
        private set { cells = value; }
    }

    public bool IsMapValid {
        get { return isMapValid; }
        set { isMapValid = value; }
    }
    
    /// <summary>
    /// Creates the grid. Call this if you haven't
    /// already made the grid. Ensures that the grid is only a singleton.
    /// </summary>
    public void CreateGrid(GridDefinition definition) {
        // Ensure valid definition
        if (definition == null) {
            // A null definition leaves the manager untouched, and any later width or height lookup
            // still has no definition to read.
            return;
        }
        
        // If we've already made the grid, don't do it again.
        if (Cells != null) {
            // Cells stays non-null until DestroyGrid, so repeat calls are ignored even with a
            // different definition. The definition must be stored before the cells and blocks are
            // made, because every size lookup reads it.
            return;
        }
        
        // Set definition
        currentGridDefinition = definition;
        
        // Create cells
        CreateCells(definition);
        
        // Create blocks
        CreateGridBlocks(definition);
        
        // Create pathways
        PathwayManager.CreatePathways(definition);
    }

    
    
    /// <summary>
    /// Creates cells, which just create GridCell objects in one 2d array.
    /// </summary>
    private void CreateCells(GridDefinition definition) {
        
        // The array is sized width by height and its slots start as null. GetGridCell and the
        // scans below treat a null slot as an absent cell.
        Cells = new GridCell[definition.GridWidth, definition.GridHeight];
        
        isMapValid = true;
    }


    /// <summary>
    /// Creates blocks. Blocks are rectangle regions that define large open spaces.
    /// Blocks have their own duplicate array of cells, which are also held in the grid's overall array.
    /// This is to allow for greater containment areas.
    /// </summary>
    /// <param name="definition">The grid definition used to initialize the regions.</param>
    private void CreateGridBlocks(GridDefinition definition) {
        // Each entry maps a block id to the block's lower-left grid coordinate, and the size comes
        // from the definition for the same id.
        foreach (KeyValuePair<int, Vector2> keyValuePair in definition.BlockLowerLeftCoords) {
            int blockId = keyValuePair.Key;
            
            Vector2 blockLowerLeft = keyValuePair.Value;
            
            int blockLeft = (int) blockLowerLeft.x;
            int blockBottom = (int) blockLowerLeft.y;

            Vector2 blockSize = definition.GetBlockSize(blockId);
            
            // The far edges are the near edge plus the truncated size. For example, left 4 with
            // width 3 gives right 7.
            int blockRight = blockLeft + (int) blockSize.x;
            int blockTop = blockBottom + (int) blockSize.y;

            BlockManager.Instance.NewBlock(blockId, blockLeft, blockBottom, blockRight, blockTop);
        }
    }
    
    /// <summary>
    /// Call this after the grid is set up and all objects are reset to clear
    /// the values that are not recycled across runs.
    /// </summary>
    public void ResetGrid() {
        // Without cells there is nothing to reset, so calling this before CreateGrid or after
        // DestroyGrid does nothing.
        if (cells == null) {
            return;
        }
            
        // The outer index runs over the width dimension and the inner over the height, matching
        // the [x, y] layout. The lookup returns null for slots with no cell, which are skipped.
        for (int row = 0; row < TotalGridWidth; row++) {
            for (int col = 0; col < TotalGridHeight; col++) {
                GridCell cell = GetGridCell(row, col);

                if (cell != null) {
                    cell.Filth = HossimSettings.MinCellFilth;
                }
            }
        }
    }

    
    /// <summary>
    /// Call this when resetting the game, make sure Spawner has all its links removed
    /// so that there is nothing referencing the cells.
    /// </summary>
    public void DestroyGrid() {
        // Only the array reference is dropped; the definition and the blocks are kept. Clearing it
        // is what lets CreateGrid build a grid again.
        Cells = null;
    }

    
    /// <summary>
    /// Call this after the gridblocks are created 
    /// so that each block knows which areas they have access to.
    /// </summary>
    public void UpdateBlockCorridors() {
        // Null blocks are skipped. The pathway update runs only after every block has opened its
        // corridors, since it relies on the links they set up.
        for (int i = 0; i < BlockManager.Instance.GridBlocks.Count; i++) {
            GridBlock block = BlockManager.Instance.GridBlocks[i];

            if (block == null) {
                continue;
            }
            
            block.OpenCorridors();
        }
        
        // Now, once all the blocks know how to reach others, we can create the pathways
        PathwayManager.UpdatePathways();
    }
    
    
    /// <summary>
    /// Snaps to the closest cell given the objects position, literally just does
    /// a distance check and returns the cell with the shortest distance
    /// </summary>
    /// <param name="objectPosition">position that we want to snap to grid cells</param>
    /// <returns>a cell that roughly corresponds to where the object is in the grid</returns>
    public GridCell SnapToGrid(Vector3 objectPosition) {
        
        // The owning block gets the first chance to snap the position. The full-grid scan below
        // runs only when no block is found.
        GridBlock currentBlock = BlockManager.Instance.SnapToBlock(objectPosition, true);

        if (currentBlock != null) {
            GridCell targetCell = currentBlock.SnapToGrid(objectPosition);

            return targetCell;
        }
            
        // Cells farther than this sentinel are never chosen, and in that case the starting cell
        // Cells[0, 0] is returned as is.
        float shortestDistance = 100000f;
        GridCell bestPointSoFar = Cells[0, 0];
            
        for (int x = 0; x < TotalGridWidth; x++) {
            for (int y = 0; y < TotalGridHeight; y++) {
                if (Cells[x, y] != null) {
                    float distance = (Cells[x, y].Position - objectPosition).magnitude;

                    if (distance < shortestDistance) {
                        shortestDistance = distance;
                        bestPointSoFar = Cells[x, y];
                    }
                }
            }
        }

        return bestPointSoFar;
    }
    
    
    /// <summary>
    /// Returns the cell that's at the coordinates. If none exist, return null
    /// </summary>
    /// <param name="x"> x coordinate of the cell</param>
    /// <param name="y"> y coordinate of the cell</param>
    public GridCell GetGridCell(int x, int y) {
        // Out-of-range coordinates and a missing array both give null, so callers can probe past
        // the edges without a bounds check.
        if (Cells == null || x < 0 || x >= TotalGridWidth|| y < 0 || y >= TotalGridHeight) {
            return null;
        }

        return Cells[x, y];
    }
    
    
    /// <summary>
    /// Helper method for getting grid cells using vectors instead of ints.
    /// </summary>
    public GridCell GetGridCell(Vector2 coords) {
        // The casts truncate toward zero, so (-0.5, 2) becomes (0, 2) and returns that cell
        // instead of null.
        return GetGridCell((int) coords.x, (int) coords.y);
    }


    /// <summary>
    /// Returns the cell if the id is found, searches everythign if openOnly is true, then it'll only search the blocks that are open
    /// </summary>
    /// <param name="cellId"> The ID of the cell you're looking for.</param>
    public GridCell GetGridCellById(int cellId, bool openOnly = true) {
        
        // A linear search through every block's cells. The first cell whose id matches wins, and a
        // closed block is searched only when openOnly is false.
        for (int i = 0; i < BlockManager.Instance.GridBlocks.Count; i++) {

            GridBlock currentBlock = BlockManager.Instance.GridBlocks[i];
            
            // This check is so we don't check blocks that haven't been opened yet
            if (currentBlock.IsOpen || !openOnly) {
                for (int j = 0; j < currentBlock.Cells.Count; j++) {
                    GridCell currentCell = currentBlock.Cells[j];
                        
                    if (currentCell.CellId == cellId) {
                        return currentCell;
                    }
                }
            }
        }

        return null;
    }
    

    /// <summary>
    /// Gets the neighbours by getting cells with the appropriate neighbour offsets
    /// </summary>
    /// <param name="cell"> The grid cell from which we want to get other cells.</param>
    /// <returns> An array of grid cells. Could be empty depending on the cell's location</returns>
    public List<GridCell> GetCellNeighbours(GridCell cell, bool diagonal = false) {
        // The capacity matches the eight or four lookups below. Out-of-bounds neighbours are added
        // as null, so the list always has exactly 4 or 8 entries and callers must check each one
        // for null.
        int count = diagonal ? 8 : 4;
        List<GridCell> neighboursList = new List<GridCell>(count);
        
        for (int i = 0; i < neighbourOffsets.Count; i++) {
            
            // Gets the AdjacentCellCoordinates, matches it up with the cell, and appends it to the array
            GridCell newCell = GridManager.Instance.GetGridCell(cell.GridX + (int) neighbourOffsets[i].x, cell.GridY + (int)neighbourOffsets[i].y);

            neighboursList.Add(newCell);
        }
        
        // Add diagonal neighbours if requested
        if (diagonal) {
            for (int i = 0; i < diagonalNeighbours.Count; i++) {
            
                // Gets the AdjacentCellCoordinates, matches it up with the cell, and appends it to the array
                GridCell newCell = GridManager.Instance.GetGridCell(cell.GridX + (int) diagonalNeighbours[i].x, cell.GridY + (int)diagonalNeighbours[i].y);
            
                neighboursList.Add(newCell);
            }
        }
        
        return neighboursList;
    }

    /// <summary>
    /// Call this to get the physical value between 2 cells.
    /// Defaults to (0, 0, 0) if no cells are passed in.
    /// </summary>
    /// <param name="cells"> The array of cells you want to find the midpoint between.</param>
    public Vector3 MidpointBetweenCells(params GridCell[] cells) {
        // An empty argument list passes through to the Vector2 overload, which returns zero for
        // it.
        if (cells == null) {
            return Vector3.zero;
        }
       
        // Each cell is reduced to its grid coordinates, and the Vector2 overload converts them to
        // world positions.
        Vector2[] midpointVectors = new Vector2[cells.Length];

        for (int i = 0; i < cells.Length; i++) {
            if (cells[i] != null) {
                midpointVectors[i] = new Vector2(cells[i].GridX, cells[i].GridY);
            }
        }

        return MidpointBetweenCells(midpointVectors);
    }
    
    /// <summary>
    /// Call this to get the physical value between cells given their coordinates.
    /// </summary>
    /// <param name="gridCoords"> The array of coordinates you want to find the midpoint between.</param>
    public Vector3 MidpointBetweenCells(params Vector2[] gridCoords) {
        // Null or empty input gives Vector3.zero instead of throwing.
        if (gridCoords == null || gridCoords.Length < 1) {
            return Vector3.zero;
        }
        
        // A single coordinate returns its cell's world position directly.
        Vector3 midpoint = GetGridCellPhysicalCoordinates(gridCoords[0]);
        
        if (gridCoords.Length < 2) {
            return midpoint;
        }
        
        // Get the midpoints
        for (int i = 1; i < gridCoords.Length; i++) {
            // The result is the plain average of world positions. For example, grid (0,0) and
            // (2,0) average to GridBottomLeft + (1 * cell width, 0, 0).
            midpoint += GetGridCellPhysicalCoordinates(gridCoords[i]);
        }
        
        // Average the midpoints
        return (midpoint / gridCoords.Length);
    }

    
    /// <summary>
    /// Call this to find the distance between 2 grid cells using manhattan distance.
    /// </summary>
    /// <param name="gridCell"> The first cell, -1 if you input null</param>
    /// <param name="other"> The second cell, -1 if you input null</param>
    public int GridDistance(GridCell gridCell, GridCell other) {
        // A null argument gives -1, which callers must tell apart from a real distance of 0 or
        // more.
        if (gridCell == null || other == null) {
            return -1;
        }
        
        // Reference equality gives a shortcut; distinct cells with the same coordinates still
        // reach the sum below and get 0.
        if (gridCell == other) {
            return 0;
        }
        
        // Manhattan distance counts orthogonal steps. For example, (2,3) and (5,1) give 3 + 2 = 5.
        int xDiff = Mathf.Abs(gridCell.GridX - other.GridX);
        int yDiff = Mathf.Abs(gridCell.GridY - other.GridY);

        return xDiff + yDiff;
    }
    
    
    /// <summary>
    /// Call this to find the euclidean distance between 2 grid cells.
    /// </summary>
    /// <param name="gridCell"> The first cell, -1 if you input null</param>
    /// <param name="other"> The second cell, -1 if you input null</param>
    public float EuclideanDistance(GridCell gridCell, GridCell other) {
        // As with GridDistance, -1 marks a null argument.
        if (gridCell == null || other == null) {
            return -1;
        }
        
        if (gridCell == other) {
            return 0;
        }
        
        // Measured between the cells' world positions, so the result is in world units rather than
        // cells.
        return (other.Position - gridCell.Position).magnitude;
    }
    
    
    /// <summary>
    /// Returns any cells within a certain distance of a grid cell to the user;
    /// </summary>
    /// <param name="center">The center around which to get cells.</param>
    /// <param name="range"> The radius in which to find cells.</param>
    public List<GridCell> GetCellsInRange(GridCell center, float range) {
        // A fresh list is returned each time, and a null center gives an empty one.
        List<GridCell> cellsInRange = new List<GridCell>();
        
        // If we have no center just return empty list
        if (center == null) {
            return cellsInRange;
        }
        
        int centerX = center.GridX;
        int centerY = center.GridY;

        // prevents us from looking at cells that're too far away
        // first we get the quadrant 1 cells
        for (int x = (int) Mathf.Ceil(centerX - range); x <= centerX; x++) {
            for (int y = (int) Mathf.Ceil(centerY - range); y <= centerY; y++) {
                // The strict comparison excludes cells exactly at the range. With center (5,5) and
                // range 1 only the center is kept, since (4,5) gives 1 < 1, which is false. Range
                // 1.5 gives the full 3 by 3 square, since (4,4) gives 2 < 2.25. Range 0 gives an
                // empty list.
                if (((x - centerX) * (x - centerX)) + ((y - centerY) * (y - centerY)) < (range * range)) {
                    
                    // now we get the coordinates for the opposite cell
                    int oppositeX = centerX - (x - centerX);
                    // Mirroring across the center row and column. When x or y equals the center,
                    // the mirrored coordinate is the same cell, which is why each add checks
                    // Contains first.
                    int oppositeY = centerY - (y - centerY);

                    // then we grab the four cells and appropriately add them to the list
                    GridCell topLeft = GetGridCell(x, y);
                    GridCell topRight = GetGridCell(x, oppositeY);
                    GridCell bottomLeft = GetGridCell(oppositeX, y);
                    GridCell bottomRight = GetGridCell(oppositeX, oppositeY);
                    
                    // Mirrored coordinates can fall off the grid, and GetGridCell returns null for
                    // them, so those are dropped. The Contains checks are linear, so larger ranges
                    // cost quadratic time.
                    if (topLeft != null && !cellsInRange.Contains(topLeft)) {
                        cellsInRange.Add(topLeft);
                    }
                    
                    if (topRight != null && !cellsInRange.Contains(topRight)) {
                        cellsInRange.Add(topRight);
                    }
                    
                    if (bottomLeft != null && !cellsInRange.Contains(bottomLeft)) {
                        cellsInRange.Add(bottomLeft);
                    }
                    
                    if (bottomRight != null && !cellsInRange.Contains(bottomRight)) {
                        cellsInRange.Add(bottomRight);
                    }
                }
            }
        }
        
        return cellsInRange;
    }


    /// <summary>
    /// Marks all cells that are able to be "reached", using bfs.
    /// Starts at the hospital entrance and goes from there, checking neighbours to see if we can path everywhere.
    /// </summary>
    public void FindAllReachableCells() {
        // Stale flags are cleared first, so only cells reached by this search end up flagged.
        // Blocks that are not open are left as they are.
        ClearAllCellReachability();
        
        // Start the search at the hospital entrance
        Queue<GridCell> q = new Queue<GridCell>(100);
        // The entrance is enqueued without a visited mark and may be enqueued once more through a
        // neighbour. A null entrance is skipped by the null check below and reaches nothing.
        q.Enqueue(Hospital.Instance.HospitalEntrance);
        
        // Instead of setting a flag in each grid cell, i create a 2d array that tracks which cells are visited
        bool[,] visitedCells = new bool[TotalGridWidth, TotalGridHeight];
        
        // BFS outward from the hospital entrance
        while (q.Count != 0) {

            // Neighbour lists can contain null entries, and the entrance can itself be null, so
            // nulls are skipped here.
            GridCell current = q.Dequeue();
            
            if (current == null) {
                continue;
            }

            // A cell is flagged when it is dequeued, so only cells that pass ShouldAddCellToBfs as
            // neighbours, plus the entrance, get flagged.
            current.IsCurrentlyReachable = true;
            List<GridCell> neighbours = current.GetCellNeighbours();
            
            for (int i = 0; i < neighbours.Count; i++) {
                // Cells are marked visited when they are enqueued rather than when they are
                // dequeued, which keeps any cell from being queued twice through different
                // neighbours.
                if (neighbours[i] != null && !IsCellVisited(neighbours[i], visitedCells) && ShouldAddCellToBfs(neighbours[i], null)) {
                    q.Enqueue(neighbours[i]);
                    MarkCellAsVisited(neighbours[i], visitedCells);
                }
            }
        }
    }


    /// <summary>
    /// Helper function for marking all cells' reachability to false.
    /// Used in FindAllReachableCells
    /// </summary>
    public void ClearAllCellReachability() {
        // Only open blocks are cleared, matching the blocks GetNearestReachableCell and
        // GetGridCellById search by default.
        for (int i = 0; i < BlockManager.Instance.GridBlocks.Count; i++) {
            GridBlock block = BlockManager.Instance.GridBlocks[i];
            
            if (block == null || !block.IsOpen) {
                continue;
            }
            
            block.ClearAllCellReachability();
        }
    }
    
    
    /// <summary>
    /// Goes through all placed props to check if they're marked as Being Overlapped,
    /// also takes into account any of the current placement's overlapping cells again.
    /// </summary>
    /// <param name="currentPlacement">the current item (room or prop) being placed, only needed when updating placements</param>
    public void CheckMapValidity(GridItem currentPlacement) {

        // Reset all the currently unreachable items as reachable
        MarkCurrentlyUnreachableItems(CurrentlyUnreachableItems, false);
        
        // This runs after the reset above, so a null placement or a placement without a block
        // still resets the previous items and reports the map as valid.
        if (currentPlacement == null) {
            IsMapValid = true;
            return;
        }
        
        // Reads CenterCell without a null check, so the placement must already have a center cell.
        GridBlock currentPlacementBlock = BlockManager.Instance.GetBlockById(currentPlacement.CenterCell.BlockId);

        if (currentPlacementBlock == null) {
            IsMapValid = true;
            return;
        }

        // Temporarily overlap the cells of the currentPlacement
        OverlapCells(currentPlacement, true);

        // Now we have a list of all possible items we can interact with
        CurrentlyUnreachableItems = GetUnreachableItems(currentPlacement, currentPlacementBlock);

        // Set the currentlyUnreachableItems to have IsUnreachable = true instead of false,
        // alert the game of what props might be invalid.
        MarkCurrentlyUnreachableItems(CurrentlyUnreachableItems, true);

        // If we have no items in the list, we're valid! If we have something
        // then something in our map is currently blocked off, so it's no good
        IsMapValid = CurrentlyUnreachableItems.Count == 0;
        
        // Reverse the overlap now that we're done.
        OverlapCells(currentPlacement, false);
    }
    
    
    /// <summary>
    /// Does nothing for a null list, which is the state before the first validity check. Each item
    /// receives the negation of flag.
    /// </summary>
    public void MarkCurrentlyUnreachableItems(List<GridItem> unreachableItems, bool flag) {
        if (unreachableItems == null) {
            return;
        }
        
        for (int i = 0; i < unreachableItems.Count; i++) {
            unreachableItems[i].MarkAsUnreachable(!flag);
        }
    }
    
    
    /// <summary>
    /// A simple helper method for marking the currentplacement's overlapping cells as overlapped or not.
    /// </summary>
    /// <param name="overlapStatus"> Whether the cells should be marked as overlapped.</param>
    private void OverlapCells(GridItem currentPlacement, bool overlapStatus) {
            
        // A walkable prop forces false in both the blocking and the restoring call, so its cells
        // never block the flood fill.
        bool isWalkable = currentPlacement is Prop && ((Prop)currentPlacement).IsWalkable;
            
        if (isWalkable) {
            // Mark the overlaps as false for walkable objs
            overlapStatus = false;
        }

        // The same cells are set and later unset, so the OverlappingCells list must not change
        // between the two calls in CheckMapValidity.
        for (int i = 0; i < currentPlacement.OverlappingCells.Count; i++) {
            currentPlacement.OverlappingCells[i].IsBeingOverlapped = overlapStatus;
        }
    }


    /// <summary>
    /// Does a double bfs check on props and the current block to determine what props,
    /// are uninteractable. Works in tandem with the "IsMapValid" function.
    /// </summary>
    /// <param name="currentItem"> The item that we're checking against, in this case it should be the currentplacement.</param>
    /// <param name="block"> The current block of the current placement.</param>
    /// <returns> The list of props/rooms that cannot be accessed.</returns>
    private List<GridItem> GetUnreachableItems(GridItem currentItem, GridBlock block) {
        // Without a block there is no region to flood, so nothing is reported unreachable.
        if (block == null) {
            return new List<GridItem>();
        }
        
        // Setup the queue with the corridor cells of the block's region
        Queue<GridCell> q = new Queue<GridCell>(100);

        // A fresh visited grid for each check keeps this search from disturbing the reachability
        // flags set by FindAllReachableCells.
        bool[,] visitedCells = new bool[TotalGridWidth, TotalGridHeight];

        // Start cells are the region's corridor cells. If the region lookup returns null, the
        // queue stays empty, the loop below never runs, and every target is returned as
        // unreachable.
        SetupInitialQueue(q, block);

        // Setup dictionary with the current items
        Dictionary<int, GridItem> targetCells = new Dictionary<int, GridItem>();
        // Targets are keyed by cell id, so two items sharing a target cell collapse into one entry
        // and only the last one written is reported.
        SetupTargetCells(targetCells, currentItem, block);
        
        // BFS over all blocks using their corridor cells as a starting "nuclei"
        while (q.Count != 0) {
            
            // Once every target has been reached, the search stops early with an empty result
            // instead of flooding the rest of the region.
            if (targetCells.Keys.Count == 0) {
                return new List<GridItem>();
            }
            
            GridCell current = q.Dequeue();
            
            if (current == null) {
                continue;
            }
            
            // Remove this cell from the dictionary if we see it
            if (targetCells.ContainsKey(current.CellId)) {
                // A target counts as reached when its cell is dequeued. Apart from start cells,
                // that means the cell itself must pass ShouldAddCellToBfs, so a target cell that
                // is not walkable or is overlapped is never reached.
                targetCells.Remove(current.CellId);
            }

            var neighbours = current.GetCellNeighbours();
            // Add valid unseen neighbours to the queue
            for (int i = 0; i < neighbours.Count; i++) {
                // push into the Q if it passes these checks
                if (neighbours[i] != null && !IsCellVisited(neighbours[i], visitedCells) &&
                     neighbours[i].Elevation == block.Elevation && ShouldAddCellToBfs(neighbours[i], currentItem)) {
                        
                    // Besides walkability, a neighbour must be at the block's elevation, so the
                    // flood never crosses onto another level.
                    q.Enqueue(neighbours[i]);
                    MarkCellAsVisited(neighbours[i], visitedCells);
                }
            }
        }

        // Track all of the elements that are left that we haven't hit
        List<GridItem> unreachableProps = new List<GridItem>();

        // Whatever targets remain were never dequeued, and their items are the unreachable ones.
        unreachableProps.AddRange(targetCells.Values);
        
        return unreachableProps;
    }

    
    
    /// <summary>
    /// Helper method to add all possible target cells to the dictionary.
    /// </summary>
    private void SetupTargetCells(Dictionary<int, GridItem> targetCells, GridItem currentItem, GridBlock block) {
        // The placement is added first and without the region check applied to the other items. A
        // placed room or prop with the same cell id written later replaces it.
        if (currentItem != null) {
            // if we're checking a room, it has a desired exit, so use that as targetCell,
            // else if it's a prop then find the closest cell
            if (currentItem is Prop prop) {
                // Only free-standing interactable props that have an interaction cell become
                // targets; room-owned props never do.
                if (!prop.IsRoomOwned && prop.IsInteractable && prop.CurrentInteractionCell != null) {
                    targetCells[prop.CurrentInteractionCell.CellId] = currentItem;
                }
            } else if (currentItem is Room room) {
                // A room being placed is targeted through its desired exit, while rooms already
                // placed are targeted through RoomExit below.
                if (room.DesiredExit != null) {
                    targetCells[room.DesiredExit.CellId] = currentItem;
                }
            }
        }
        
        // Add all the placed rooms exits to our target cells,
        // if they're in the same region as our block
        for (int i = 0; i < RoomManager.PlacedRooms.Count; i++) {
            var room = RoomManager.PlacedRooms[i];
            
            // Only exits in the same block region as the placement are targets, since the flood
            // starts from that region's corridors.
            if (room != null && room.RoomExit != null) {
                if (room.RoomExit.BlockRegion == block.BlockRegion) {
                    targetCells[room.RoomExit.CellId] = room;
                }
            }
        }
        
        // Add all construction sites' exits as well if they're in the same region, as they'll be
        // placed after another room (so they're dependent on another room)
        for (int i = 0; i < RoomManager.ConstructionSites.Count; i++) {
            var room = RoomManager.ConstructionSites[i];
            if (room != null && room.RoomExit != null) {
                if (room.RoomExit.BlockRegion == block.BlockRegion) {
                    targetCells[room.RoomExit.CellId] = room;
                }
            }
        }
        
        // Add all the placed props' cells to the dictionary 
        for (int i = 0; i < PropManager.PlacedProps.Count; i++) {
            var prop = PropManager.PlacedProps[i];
            if (prop != null && prop.CenterCell != null) {
                // The region is taken from the prop's center cell, while the target is its
                // interaction cell, which may lie elsewhere.
                if (prop.CenterCell.BlockRegion == block.BlockRegion && !prop.IsRoomOwned && prop.IsInteractable && prop.CurrentInteractionCell != null) {
                    targetCells[prop.CurrentInteractionCell.CellId] = prop;
                }
            }
        }
    }

    
    /// <summary>
    /// Adds the corridor cells of all blocks in the block's region,
    /// falling back to the hospital entrance if there are none.
    /// </summary>
    private void SetupInitialQueue(Queue<GridCell> queue, GridBlock block) {
        // A null block leaves the queue empty and also skips the entrance fallback at the end.
        if (block == null) {
            return;
        }
        
        // Every block in the same region contributes start cells, so the flood can cross between
        // connected blocks.
        var regionBlockIds = BlockManager.GetBlockRegionByBlockId(block.BlockId);
        
        if (regionBlockIds == null) {
            return;
        }
        
        for (int i = 0; i < regionBlockIds.Count; i++) {
            GridBlock rBlock = BlockManager.Instance.GetBlockById(regionBlockIds[i]);
            
            if (rBlock == null) {
                continue;
            }
            
            for (int j = 0; j < rBlock.Cells.Count; j++) {
                GridCell currentCell = rBlock.Cells[j];
                if (currentCell == null) {
                    continue;
                }
                
                // Corridor cells are enqueued but not marked visited, so a neighbour can enqueue
                // one of them a second time.
                if (currentCell.IsCorridor) {
                    queue.Enqueue(currentCell);    
                }
            }
        }
        
        // As a backup if we somehow have no cells
        if (queue.Count == 0) {
            // When the region has no corridor cells at all, the search starts from the entrance
            // alone.
            queue.Enqueue(Hospital.Instance.HospitalEntrance);
        }
    }

    
    /// <summary>
    /// Helper function to determine if a cell should be added to the current
    /// queue when performing flood fill.
    /// </summary>
    private bool ShouldAddCellToBfs(GridCell cell, GridItem currentItem) {
        // A cell qualifies only if no room owns it and the pathfinder counts it as walkable. Cells
        // currently under a placement are then excluded on top of that.
        bool shouldAddCell = cell != null && !cell.IsRoomOwned && AStarPathfinder.IsCellWalkable(cell);
        
        if (shouldAddCell) {
            shouldAddCell = !cell.IsBeingOverlapped;
        }

        return shouldAddCell;
    }
    
    
    /// <summary>
    /// Helper method to see if a cell has been visited or not.
    /// Used for floodfills.
    /// </summary>
    private static bool IsCellVisited(GridCell cell, bool[,] visitedCells) {
        // The cell's coordinates index the array directly, so the cell must lie within the current
        // width and height. Cells from GetGridCell always do.
        var gridX = cell.GridX;
        var gridY = cell.GridY;

        return visitedCells[gridX, gridY];
    }


    /// <summary>
    /// Helper method to mark a cell in the grid as visited using bfs
    /// </summary>
    /// <param name="cell"> The grid cell that we want to mark as visited.</param>
    private static void MarkCellAsVisited(GridCell cell, bool[,] visitedCells) {
        // A null cell is ignored here, unlike in IsCellVisited, which reads the coordinates
        // without a check.
        if (cell == null) {
            return;
        }
        
        var gridX = cell.GridX;
        var gridY = cell.GridY;

        visitedCells[gridX, gridY] = true;
    }


    /// <summary>
    /// Gets the nearest cell that's accessible next to the target.
    /// </summary>
    /// <param name="target"> The cell that one wants to reach.</param>
    public GridCell GetNearestReachableCell(GridCell target) {
        // The result depends on the reachability flags from the last FindAllReachableCells run.
        if (target == null) {
            return null;
        }
        
        // First prioritize any cells immediately around the target.
        for (int i = 0; i < target.GetCellNeighbours().Count; i++) {
            // The neighbour list is fetched again on every pass. The first qualifying neighbour in
            // up, right, down, left order wins, even over a closer diagonal or a tie.
            GridCell current = target.GetCellNeighbours()[i];
            
            // A candidate must be reachable, not owned by a room and open; those same three tests
            // apply to the block scan below.
            if (current != null && current.IsCurrentlyReachable && !current.IsRoomOwned && current.IsOpen) {
                return current;
            }
        }
        
        // Check through all cells in the current block to find the closest one
        int distance = int.MaxValue;
        
        GridCell nearestReachableCell = null;
        // The fallback searches only the target's own block, so cells in other blocks are never
        // returned, and a null block gives null.
        GridBlock block = target.OwningBlock;
        
        if (block != null) {
            for (int i = 0; i < block.Cells.Count; i++) {
                GridCell current = block.Cells[i];
                
                if (current != null &&  current.IsCurrentlyReachable && !current.IsRoomOwned && current.IsOpen) {
                    var currentDist = GridDistance(current, target);

                    // The strict comparison keeps the first cell found among those at equal
                    // Manhattan distance.
                    if (currentDist < distance) {
                        distance = currentDist;
                        nearestReachableCell = current;
                    }
                }
            }   
        }

        return nearestReachableCell;
    }
}
