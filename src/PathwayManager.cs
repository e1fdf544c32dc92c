/*
 * Turns a grid definition's walkway runs into grid cells and keeps them in one static list.
 * CreatePathways must run first: it allocates the list, reuses any cell the grid already has at
 * each coordinate, and otherwise creates an open outdoor corridor cell at lobby elevation and
 * writes it into the grid. UpdatePathways later marks every listed cell as a corridor again.
 */
using System.Collections.Generic;

using UnityEngine;

public class PathwayManager {

  /// <summary>
  /// The list of outside / corridor cells.
  /// Should be a list of ordered corridor cell chains to make it faster to iterate the array and draw the pathways on the grid.
  /// </summary>
  public static List<GridCell> HospitalPathwayCells;

  /// <summary>
  /// Re-inits the list of outside cells and creates the cells of each pathway of the grid definition.
  /// To be called whenever modifying the main grid.
  /// </summary>
  public static void CreatePathways( GridDefinition gridDef )
  {
    // The list is replaced on each call, so a grid definition without pathways ends with an empty
    // list rather than the old cells.
    HospitalPathwayCells = new List<GridCell>();

    if ( gridDef.Pathways == null )
    {
      return;
    }

    // Draw each pathway to the main grid.
    var gridPathways = gridDef.Pathways;
    for ( var i = 0; i < gridPathways.Count; i++ )
    {
      var pathDef = gridPathways[ i ];

      List<GridCell> pathCells;
      if( pathDef.PathwayType == PathwayType.Horizontal )
      {
        pathCells = CreateHorizontalPathway( pathDef.StartCell, pathDef.Length );
      }
      else
      {
        pathCells = CreateVerticalPathway( pathDef.StartCell, pathDef.Length );
      }

      // Overlapping runs add the same cell more than once; the flagging in UpdatePathways sets the
      // same value twice, which has no further effect.
      HospitalPathwayCells.AddRange( pathCells );
    }
  }

  /// <summary>
  /// Update the pathways by marking every pathway cell as a corridor.
  /// </summary>
  public static void UpdatePathways()
  {
    for ( int i = 0; i < HospitalPathwayCells.Count; i++ )
    {
      var pathwayCell = HospitalPathwayCells[ i ];
      if( pathwayCell == null )
      {
        continue;
      }

      // Cells that already existed before CreatePathways first get the corridor flag here.
      pathwayCell.IsCorridor = true;
    }
  }

  /// <summary>
  /// Create a horizontal outside corridor of the specified length.
  /// </summary>
  private static List<GridCell> CreateHorizontalPathway( Vector2 start, int length )
  {
    // Coordinates are cast to int, so the start vector is expected to hold whole cell numbers.
    var row = (int)start.y;

    var corridorCells = new List<GridCell>();
    for ( var colOffset = 0; colOffset < length; colOffset++)
    {
      var x = (int)start.x + colOffset;

      var cell = CreateGridCell( x, row );
      corridorCells.Add( cell );
    }

    return corridorCells;
  }

  /// <summary>
  /// Create a vertical outside corridor of the specified length.
  /// </summary>
  private static List<GridCell> CreateVerticalPathway( Vector2 start, int length )
  {
    var col = (int)start.x;

    var corridorCells = new List<GridCell>();
    for ( var rowOffset = 0; rowOffset < length; rowOffset++)
    {
      var y = (int)start.y + rowOffset;

      var cell = CreateGridCell( col, y );
      corridorCells.Add( cell );
    }

    return corridorCells;
  }

  /// <summary>
  /// Creates a new pathway cell instance, defines it's variables and gets it's world coordinates.
  /// </summary>
  private static GridCell CreateGridCell( int x, int y )
  {
    // A cell already present at this coordinate is returned as it is, without any of the outdoor
    // flags set below.
    var gridCell = GridManager.Instance.GetGridCell( x, y );
    if ( gridCell != null ) // i.e. we updated an already existing cell instead of create a new one -> skip duplicate.
    {
      return gridCell;
    }

    var position = GridManager.GetGridCellPhysicalCoordinates( x, y );

    gridCell = new GridCell();
    // New walkway cells are placed at lobby elevation, whatever height the physical coordinates
    // gave.
    position.y = HossimSettings.LobbyBlockElevation;
    gridCell.Init( position, x, y, null );
    // The new cell is stored in the grid array, so later GetGridCell calls and other runs find it
    // instead of creating another.
    GridManager.Instance.Cells[ x, y ] = gridCell; // Hack because we're adding cells outside GridManager. Should re-write this so new cells are created in the grid manager.

    // Leave the 'IsOutside' set as true in all of the new outside cells.
    gridCell.IsOutside = true;
    gridCell.IsCorridor = true;
    gridCell.IsOpen = true;

    return gridCell;
  }
}
