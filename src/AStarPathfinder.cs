/*
 * Finds walking routes and reachable areas on the building grid. GetPathToCell runs a best-first
 * search over a heap ordered by each entry's accumulated Cost, expands through EnqueueNeighbours,
 * and rebuilds the route from origin links in FollowPathBackwards. ReachableNeighbourhood floods
 * outward layer by layer instead. Both searches decide each step with CanCrossBetweenCells. The
 * heap and the visited array are static and shared by every path search, so each call clears them
 * first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Gamelogic.Extensions.Internal.BinaryHeap;

public class AStarPathfinder {
    /// <summary>
    /// The comparer forwards to PathfinderCell.CompareTo, so the heap ranks entries by Cost alone.
    /// </summary>
    static BinaryHeap<PathfinderCell> customHeap = new BinaryHeap<PathfinderCell>((PathfinderCell cell1, PathfinderCell cell2) => { return cell1.CompareTo(cell2); });

    /// <summary>
    /// Search node linking a grid cell to the node it was reached from. GetPathToCell gives the
    /// origin Depth 1, so Depth equals the cell count of the path ending here, which
    /// FollowPathBackwards uses as the list capacity.
    /// </summary>
    private class PathfinderCell : System.IComparable {
        public GridCell cell;
        public PathfinderCell originCell;
        public int Cost;
        public int Depth;

        public PathfinderCell(GridCell cell, PathfinderCell origin, int cost) {
            this.cell = cell;
            this.originCell = origin;
            this.Cost = cost;
            if (origin != null) {
                this.Depth = origin.Depth + 1;
            }
        }

        public int CompareTo(object obj) {
            if (obj is PathfinderCell) {
                PathfinderCell other = (PathfinderCell)obj;
                return Cost.CompareTo(other.Cost);
            }

            return -1;
        }
    }

    static bool[,] visitedCells;

    /// <summary>
    /// Reuses the array by clearing it, and allocates a new one only when it is missing or its
    /// dimensions differ from the grid width and height. It is indexed by GridX, then GridY.
    /// </summary>
    static void InitVisitedCells() {
        if (visitedCells == null || visitedCells.GetLength(0) != GridManager.Instance.TotalGridWidth || visitedCells.GetLength(1) != GridManager.Instance.TotalGridHeight) {
            visitedCells = new bool[GridManager.Instance.TotalGridWidth, GridManager.Instance.TotalGridHeight];
        } else {
            Array.Clear(visitedCells, 0, visitedCells.Length);
        }
    }

    // Returns the best path of cells from origin to destination, or null if there isn't one (In which case this method should never be called)
    public static List<GridCell> GetPathToCell(GridCell origin, GridCell destination) {
        if (destination == null || origin == null) {
            CrashManager.LogException("Returned path null", "No destination or origin");
            return null;
        }

        if (origin == destination) {
            return new List<GridCell>();
        }

        BinaryHeap<PathfinderCell> heap = customHeap;
        heap.Clear();

        heap.Add(new PathfinderCell(origin, null, 0) { Depth = 1 });

        InitVisitedCells();
        while (heap.Count > 0) {
            PathfinderCell currentCell = heap.Remove();
            if (currentCell == null) {
                continue;
            }
            // Cells are marked visited when enqueued, so the destination is enqueued once, by the
            // first neighbour that discovers it.
            if (currentCell.cell == destination) {
                List<GridCell> pathCells = FollowPathBackwards(currentCell);
                if (pathCells != null) {
                    //This list is from here to destination, but its better to have it from destination to here!
                    pathCells.Reverse();
                    return pathCells;
                }
                CrashManager.LogException("Error creating a path", "FollowPathBackwards returned null");
                return null;
            }

            EnqueueNeighbours(currentCell, destination, heap, visitedCells);
        }

        CrashManager.LogException("Returned path null", "End of method GetPathToCell");
        return null;
    }

    static void EnqueueNeighbours(PathfinderCell current, GridCell destination, BinaryHeap<PathfinderCell> queue, bool[,] visitedCells) {
        if (current == null || queue == null || visitedCells == null) {
            return;
        }

        List<GridCell> neighbours = current.cell.GetCellNeighbours(false);
        for (int i = 0; i < neighbours.Count; i++) {
            //Evitar problemas y proteger porque el grafo a veces esta roto
            if (neighbours[i] == null) {
                continue;
            }
            if (IsCellVisited(neighbours[i], visitedCells)) {
                continue;
            }
            if (!CanCrossBetweenCells(current.cell, neighbours[i])) {
                continue;
            }

            // Cost adds the neighbour's grid distance to the destination onto the parent's Cost.
            // For example, a parent at 5 and a neighbour 3 cells from the destination gives 8.
            int cost = GetCellHeuristicCost(neighbours[i], destination);
            int accumulatedCost = current.Cost + cost;

            queue.Add(new PathfinderCell(neighbours[i], current, accumulatedCost));
            // Marking on enqueue rather than on removal means the first node to reach a cell fixes
            // its origin link, and later nodes skip that cell.
            MarkCellAsVisited(neighbours[i], visitedCells);
        }
    }

    static bool IsCellVisited(GridCell cell, bool[,] visitedCells) {
        int x = cell.GridX;
        int y = cell.GridY;

        return visitedCells[x, y];
    }

    public static void MarkCellAsVisited(GridCell cell, bool[,] visitedCells) {
        if (cell == null) {
            return;
        }

        int x = cell.GridX;
        int y = cell.GridY;

        visitedCells[x, y] = true;
    }

    //Retorna todas las celdas alcanzables a maxDistance o menos pasos del origen ("mancha azul")
    public static List<GridCell> ReachableNeighbourhood(GridCell origin, int maxDistance) {
        if (origin == null || maxDistance < 0) {
            return null;
        }

        if (maxDistance == 0) {
            return new List<GridCell>() { origin };
        }

        List<GridCell> neighbourhood = new List<GridCell>();

        Queue<PathfinderCell> activePlaceholder = new Queue<PathfinderCell>();
        Queue<PathfinderCell> waitingPlaceholder = new Queue<PathfinderCell>();

        // Tracks cells by CellId in a set created for this call, so this flood never touches the
        // shared array used by GetPathToCell.
        HashSet<int> visitedCells = new HashSet<int>();
        visitedCells.Add(origin.CellId);

        activePlaceholder.Enqueue(new PathfinderCell(origin, null, 0));

        int distance = 0;

        // The active queue holds cells at the current distance and the waiting queue holds newly
        // found ones. When the active queue empties, the waiting cells move over and distance
        // grows by one. With maxDistance 1, the origin is added at 0 and its crossable neighbours
        // are added at 1, then both queues are empty and the loop ends.
        while (distance <= maxDistance) {
            if (activePlaceholder.Count == 0) {
                if (waitingPlaceholder.Count == 0) {
                    break;
                }
                while (waitingPlaceholder.Count > 0) {
                    activePlaceholder.Enqueue(waitingPlaceholder.Dequeue());
                }
                distance++;
                continue;
            }

            PathfinderCell poppedCell = activePlaceholder.Dequeue();
            //Evitar problemas y proteger por las dudas
            if (poppedCell == null) {
                continue;
            }

            neighbourhood.Add(poppedCell.cell);

            List<GridCell> neighbours = poppedCell.cell.GetCellNeighbours(false);

            // Cells at the last allowed distance are still included, but their neighbours are not
            // queued.
            if (distance == maxDistance) {
                continue;
            }

            for (int i = 0; i < neighbours.Count; i++) {
                if (neighbours[i] == null) {
                    continue;
                }

                if (visitedCells.Contains(neighbours[i].CellId)) {
                    continue;
                }

                if (!CanCrossBetweenCells(poppedCell.cell, neighbours[i])) {
                    continue;
                }

                visitedCells.Add(neighbours[i].CellId);
                int movementPoints = GetCellHeuristicCost(poppedCell.cell, neighbours[i]);

                waitingPlaceholder.Enqueue(new PathfinderCell(neighbours[i], poppedCell, movementPoints));
            }
        }

        return neighbourhood;
    }

    public static bool CanCrossBetweenCells(GridCell cell1, GridCell cell2) {
        // Between different rooms only the entrance test decides: crossing is allowed when either
        // cell is an entrance, and the walkability check below is not reached.
        if (cell1.OwningRoomId != cell2.OwningRoomId) {
            return cell1.IsRoomEntrance || cell2.IsRoomEntrance;
        }

        if (!IsCellWalkable(cell2)) {
            return false;
        }

        // Elevator neighbours count as the same elevation. The return reduces to sameElevation or
        // ElevatorsDisabled. For example, cells at elevations 0 and 1 that are not elevator
        // neighbours can be crossed only while HossimSettings.ElevatorsDisabled is true.
        bool sameElevation = cell1.Elevation == cell2.Elevation || cell1.ElevatorNeighbour == cell2;
        return !sameElevation && HossimSettings.ElevatorsDisabled || sameElevation;
    }

    public static bool IsCellWalkable(GridCell cell) {
        // A cell is walkable when it exists, is not forbidden, and either holds no prop or holds a
        // placed prop marked walkable.
        return cell != null && !cell.IsWalkForbidden && (cell.IsPropFree || (cell.PlacedProp != null && cell.PlacedProp.IsWalkable));
    }

    public static int GetCellHeuristicCost(GridCell cell, GridCell destination) {
        if (cell == null || destination == null) {
            return 12345678;
        }

        if (cell == destination) {
            return 0;
        }

        return cell.GridDistance(destination);
    }

    /// <summary>
    /// Walks origin links from the destination node, adding each cell, until it reaches the node
    /// with no origin, and then adds that origin cell too. The list runs from destination to
    /// origin, and GetPathToCell reverses it so the origin comes first.
    /// </summary>
    static List<GridCell> FollowPathBackwards(PathfinderCell destination) {
        if (destination == null) {
            return null;
        }

        List<GridCell> path = new List<GridCell>(destination.Depth);
        PathfinderCell current = destination;
        while (current != null) {
            if (current.originCell == null) {
                break;
            }

            path.Add(current.cell);

            current = current.originCell;
        }
        path.Add(current.cell);

        return path;
    }
}
