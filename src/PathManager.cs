/*
 * Finds walking routes between grid cells and caches them, and keeps per-room caches of nearby
 * reachable cells and benches, plus per-block staff wandering targets. GetPath checks the path
 * cache first, then picks a strategy from the person type and how much game time is being
 * simulated, and caches only A* results. GridStateChanged is the entry point after any layout
 * change: it empties the path and wandering caches and rebuilds the room caches. The
 * neighbourhood, bench and wandering lookups also fill themselves lazily on first request.
 * PathwayDefinition holds the fixed walkway runs of the main grid.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Random = UnityEngine.Random;

public class PathManager {

  /// <summary>
  /// Created on first read of Instance; Init must still be called before the dictionaries are used,
  /// since the constructor leaves them null.
  /// </summary>
  private static PathManager instance;

  /// <summary>
  /// Keyed by SavedPath.GetHashCode(origin, destination).
  /// </summary>
  public Dictionary<long, SavedPath> SavedPaths;
  /// <summary>
  /// Keyed by room ItemId; values never include room-owned cells.
  /// </summary>
  public Dictionary<long, List<GridCell>> RoomReachableNeighbourhoods;
  /// <summary>
  /// Keyed by room ItemId; an empty list is stored when no bench is close, so the lookup is not
  /// repeated.
  /// </summary>
  public Dictionary<long, List<Prop>> BenchesNearRooms;
  /// <summary>
  /// Keyed by block id; emptied by ClearSavedPaths and refilled one block at a time by
  /// CalculateWanderingTargets.
  /// </summary>
  public Dictionary<int, List<GridCell>> AvailableStaffWanderingTargets;

  public static PathManager Instance
  {
    get
    {
      if (instance == null)
      {
        instance = new PathManager();
      }

      return instance;
    }
    set => instance = value;
  }

  /// <summary>
  /// Initialises the path, neighbourhood, bench and wandering caches.
  /// </summary>
  public void Init()
  {
    RoomReachableNeighbourhoods = new Dictionary<long, List<GridCell>>();
    BenchesNearRooms = new Dictionary<long, List<Prop>>();
    SavedPaths = new Dictionary<long, SavedPath>();
    AvailableStaffWanderingTargets = new Dictionary<int, List<GridCell>>();
  }

  /// <summary>
  /// Called everytime the Grid State has changed, i.e. rooms deconstructed or furniture added/moved/removed.
  /// </summary>
  public void GridStateChanged( int regionId = -1 )
  {
    // Every saved path is dropped even when only one region changed, because a changed region can
    // alter routes that pass through it.
    ClearSavedPaths();

    var rooms = RoomManager.PlacedRooms;
    if ( regionId != -1 )
    {
      // With a region id, only that region's rooms get fresh neighbourhoods and benches; cached
      // entries for other rooms keep their previous values.
      rooms = RoomManager.GetPlacedRoomsInRegion( regionId, true );
    }
    // Neighbourhoods are rebuilt before benches, though the bench search reads only room exits and
    // prop cells.
    UpdateReachableNeighbourhoodForRoomList( rooms ); 
    UpdateBenchesForRoomList( rooms );
  }

  /// <summary>
  /// Clears the saved paths and the staff wandering targets.
  /// </summary>
  public void ClearSavedPaths()
  {
    SavedPaths.Clear();

    // Wandering targets depend on reachability and walkability, so they go stale together with the
    // paths and are rebuilt lazily per block by GetWanderingDestinationCell.
    AvailableStaffWanderingTargets.Clear();
    List<Room> handyWanderingRooms = RoomManager.GetPlacedRoomsOfType( RoomType.HandymanCloset );
    for ( int i = 0; i < handyWanderingRooms.Count; ++i )
    {
      if ( handyWanderingRooms[ i ] is HandymanCloset handyCloset )
      {
        handyCloset.ClearWanderingCells();
      }
    }
  }

  /// <summary>
  /// Returns the route as a list of cells, or null when either end is null. A cached route wins
  /// over any strategy, so a path cached earlier is reused even while Instant would be picked.
  /// </summary>
  public List<GridCell> GetPath( GridCell origin, GridCell destination, PersonType personType, PathfinderStrategy strategy = PathfinderStrategy.Auto )
  {
    if ( origin == null || destination == null )
    {
      return null;
    }

    var savedPath = GetSavedPath( origin, destination );
    if ( savedPath != null )
    {
      return savedPath.Path;
    }

    if ( strategy == PathfinderStrategy.Auto ) // The pathfinding version hasn't been defined yet -> use best option.
    {
      // Auto is resolved per call, so the same pair can get a straight jump while simulating and a
      // full route later.
      strategy = GetBestPathfinderStrategy( origin, destination, personType );
    }

    List<GridCell> path;
    if ( strategy == PathfinderStrategy.Instant ) // We have a priority of getting the simulation completed as fast as possible -> just return the destination cell.
    {
      // Instant is just the two end cells, and it is not cached, so a later non-simulated call
      // still runs A*.
      path = new List<GridCell> { origin, destination };
    }
    else // We don't care about the speed of the simulation -> get the most accurate path.
    {
      path = AStarPathfinder.GetPathToCell( origin, destination );
      // GetPath only gets here after a cache miss, so the key is new; SavePath ignores null or
      // empty results, so an unreachable pair is searched again on each call.
      SavePath( origin, destination, path );
    }

    return path;
  }

  /// <summary>
  /// Try to predict the required accuracy and therefore determine the best pathfinding strategy to use for the specified cells.
  /// </summary>
  public static PathfinderStrategy GetBestPathfinderStrategy( GridCell origin, GridCell destination, PersonType personType )
  {
    if ( origin == null || destination == null )
    {
      // With a null end there is nothing to search, so the cheap option is chosen.
      return PathfinderStrategy.Instant;
    }

    if ( !GameStateManager.IsSimulatingTime ) // We're not simulating time -> get the most accurate path.
    {
      return PathfinderStrategy.AStar;
    }

    float simTimeThreshold;
    if ( personType == PersonType.Patient ) // Short patient paths -> instant, longer ones always use the main pathfinder.
    {
      // Patients closer than three cells jump instantly while simulating: a distance of 2 gives
      // Instant, a distance of 3 falls through.
      var gridDistance = origin.GridDistance( destination );
      var patientThreshold = 3;
      if ( gridDistance < patientThreshold )
      {
        return PathfinderStrategy.Instant;
      }

      // A patient three or more cells away is compared against float.MaxValue, so a simulated span
      // of 7200 seconds still gives AStar.
      simTimeThreshold = float.MaxValue; // Maximum threshold means we always use the A star even when hyper-speeding 
    }
    else if ( personType == PersonType.Handyman )
    {
      // Handy movements are always short -> always instant while simulating time
      simTimeThreshold = 0f;
    }
    else
    {
      // For other people, simulating 7200 seconds at once meets 3600 and gives Instant, while 1800
      // seconds gives AStar. Handymen use a threshold of 0, so any span of zero or more seconds
      // gives Instant.
      simTimeThreshold = 3600f; // Instant pathfinding only when we're simulating more than 1 game hours at a time.
    }

    var simSeconds = HospitalTimeSimulator.GetSecondsToSimulate();
    if ( simSeconds >= simTimeThreshold ) // We're simulating a lot of time at a time -> get a semi-accurate path to save computing time.
    {
      return PathfinderStrategy.Instant;
    }

    return PathfinderStrategy.AStar;
  }

  /// <summary>
  /// Saves a path that has been calculated to destination cell. Use when you want to re-use same paths.
  /// </summary>
  private void SavePath( GridCell origin, GridCell destination, List<GridCell> path )
  {
    // Null ends or an empty path are not stored, which also keeps the cache free of failed
    // searches.
    if ( origin == null || destination == null || path == null || path.IsEmpty() )
    {
      return;
    }

    var savedPath = new SavedPath( origin, destination, path );
    // Dictionary.Add throws on an existing key, so this relies on GetPath checking the cache
    // before searching.
    SavedPaths.Add( savedPath.GetPathHashCode(), savedPath );
  }

  /// <summary>
  /// Returns a saved path, if it exists.
  /// </summary>
  private SavedPath GetSavedPath( GridCell origin, GridCell destination )
  {
    if ( origin == null || destination == null )
    {
      return null;
    }

    // Uses the same key function as SavePath, so a lookup with the same origin and destination
    // hits the stored entry.
    var hashCode = SavedPath.GetHashCode( origin, destination );
    if ( SavedPaths.ContainsKey( hashCode ) )
    {
      return SavedPaths[ hashCode ];
    }

    return null;
  }

  /// <summary>
  /// Answers from the cache only and never starts a search; null ends give false.
  /// </summary>
  public bool SavedPathExists( GridCell origin, GridCell destination )
  {
    if ( origin == null || destination == null )
    {
      return false;
    }

    var hashCode = SavedPath.GetHashCode( origin, destination );
    return SavedPaths.ContainsKey( hashCode );
  }

  /* - - - Reachable neighbourhoods - - - */

  /// <summary>
  /// Find the list of adjacent cells that patients can reach and stay idle at.
  /// </summary>
  public void UpdateReachableNeighbourhoodForRoomList( List<Room> rooms )
  {
    // Null or empty input is a no-op, leaving existing entries unchanged.
    if( rooms == null || rooms.IsEmpty() )
    {
      return;
    }

    for ( int i = 0; i < rooms.Count; i++ )
    {
      UpdateRoomReachableNeighbourhood( rooms[ i ] );
    }
  }

  /// <summary>
  /// Find the neighbourhood cells of a singular exit cell and calculate it's reachability neighbourhood and safe distance.
  /// </summary>
  public void UpdateRoomReachableNeighbourhood( Room room )
  {
    if( room == null )
    {
      return;
    }

    // The search radius is 8 for most rooms; reception uses a configured wait distance instead.
    var roomDistance = GetRoomNeighbourhoodSize( room.RoomType );
    // Searches outward from the room exit cell within that radius.
    var list = AStarPathfinder.ReachableNeighbourhood( room.RoomExit, roomDistance );
    if( list == null )
    {
      // A null search result leaves any earlier entry for this room in place.
      return;
    }

    // Do not include the cells that are owned by the room already
    list.RemoveAll( cell => cell.IsRoomOwned );

    // Save the list of reachable cells for the room. We can discard the actual neighbourhoods since that information isn't required at any point.
    if ( RoomReachableNeighbourhoods.ContainsKey( room.ItemId ) )
    {
      // Removing first makes the Add below a replace, since Add would throw on an existing key.
      RoomReachableNeighbourhoods.Remove( room.ItemId );
    }

    RoomReachableNeighbourhoods.Add( room.ItemId, list );
  }

  /// <summary>
  /// Returns the neighbourhood size that a room should have.
  /// </summary>
  private static int GetRoomNeighbourhoodSize( RoomType roomType )
  {
    if( roomType == RoomType.Reception )
    {
      return HossimSettings.PatientReceptionWaitDistance;
    }

    // Default neighbourhood radius for every room type except reception.
    return 8;
  }

  /// <summary>
  /// Returns the specified room's neighbourhoods that can be reached by pathfinding.
  /// </summary>
  public List<GridCell> GetRoomReachableNeighbourhood( Room room )
  {
    if ( room == null )
    {
      return null;
    }

    if ( !RoomReachableNeighbourhoods.ContainsKey( room.ItemId ) )
    {
      // Computes on first request; if that computation yields null, nothing is stored and the next
      // call tries again.
      UpdateRoomReachableNeighbourhood( room );
    }

    if ( RoomReachableNeighbourhoods.ContainsKey( room.ItemId ) )
    {
      return RoomReachableNeighbourhoods[ room.ItemId ];
    }

    return null;
  }

  /* - - - Neighbouring benches - - - */

  /// <summary>
  /// Find neighbouring benches for each furnished room.
  /// </summary>
  public void UpdateBenchesForRoomList( List<Room> rooms )
  {
    if ( rooms == null || rooms.IsEmpty() )
    {
      return;
    }

    for ( int i = 0; i < rooms.Count; i++ )
    {
      // Each call overwrites the room's entry, so the list is rebuilt rather than appended to.
      FindBenchesNearRoom( rooms[ i ] );
    }
  }

  /// <summary>
  /// Returns a list of reachable bench props that the specified room is near to.
  /// </summary>
  public List<Prop> GetBenchesNearRoom( Room room )
  {
    if ( room == null )
    {
      return null;
    }

    if ( !BenchesNearRooms.ContainsKey( room.ItemId ) )
    {
      // A room never searched yet is searched now; FindBenchesNearRoom always stores a list, so
      // the second lookup finds it.
      FindBenchesNearRoom( room );
    }

    if ( BenchesNearRooms.ContainsKey( room.ItemId ) )
    {
      return BenchesNearRooms[ room.ItemId ];
    }

    return null;
  }

  /// <summary>
  /// Find benches that are near the specified room.
  /// </summary>
  public void FindBenchesNearRoom( Room room )
  {
    if (room == null)
    {
      return;
    }

    var list = new List<Prop>();
    // Scans every corridor prop and keeps benches whose interaction cell is within grid distance 8
    // of the room exit. For example, a bench at distance 8 is kept and one at distance 9 is not.
    for ( int i = 0; i < PropManager.GetCorridorProps().Count; i++ )
    {
      var prop = PropManager.GetCorridorProps()[ i ];
      if ( prop == null || !prop.IsBench )
      {
        continue;
      }

      var gridDistance = GridManager.Instance.GridDistance( prop.CurrentInteractionCell, room.RoomExit );
      if ( gridDistance <= 8 )
      {
        list.Add( prop );
      }
    }

    // The indexer replaces any older list for this room, and stores an empty list when no bench
    // qualifies.
    BenchesNearRooms[ room.ItemId ] = list;
  }

  /* - - - Handyman / Janitor wandering - - - */

  /// <summary>
  /// Returns the next wandering destination to use for a staff person, or null if none could be found.
  /// </summary>
  public GridCell GetWanderingDestinationCell( int blockId )
  {
    // The first request for a block after a clear builds its target list.
    if ( !AvailableStaffWanderingTargets.ContainsKey( blockId ) )
    {
      CalculateWanderingTargets( blockId );
    }

    var targetsList = AvailableStaffWanderingTargets[ blockId ];

    // No valid wandering targets in the block -> no destination.
    if ( targetsList.IsEmpty() )
    {
      return null;
    }

    // Picks one entry from the block's valid cells; the list itself is left unchanged.
    return targetsList.Choose();
  }

  /// <summary>
  /// Recalculates the wandering targets for the specified block.
  /// </summary>
  private void CalculateWanderingTargets( int blockId )
  {
    // An unknown block id leaves no entry, so the lookup by the caller has nothing stored for it.
    var block = BlockManager.Instance.GetBlockById( blockId );
    if ( block == null )
    {
      return;
    }

    // Capacity is set to the block's cell count, the largest the result can be.
    var targetsList = new List<GridCell>( block.Cells.Count );
    for ( var i = 0; i < block.Cells.Count; i++ )
    {
      var cell = block.Cells[ i ];
      if ( cell == null )
      {
        continue;
      }

      var isCellValidWanderingTarget = IsCellValidWanderingTarget( cell );
      if ( isCellValidWanderingTarget )
      {
        targetsList.Add( cell );
      }
    }

    // An empty list is still stored, so a block with no valid cells is not rescanned until the
    // next clear.
    AvailableStaffWanderingTargets[ blockId ] = targetsList;
  }

  /// <summary>
  /// Returns whether the cell is a valid target for staff wandering.
  /// </summary>
  public static bool IsCellValidWanderingTarget( GridCell cell )
  {
    // A target must be reachable now, open, walkable, indoors and not owned by a room, so staff
    // wander only in open indoor corridor space.
    return cell != null
           && cell.IsCurrentlyReachable
           && !cell.IsRoomOwned
           && cell.IsOpen
           && AStarPathfinder.IsCellWalkable( cell )
           && !cell.IsOutside;
  }

  /* - - - Inner classes - - - */

  public class SavedPath
  {
    public GridCell Origin;
    public GridCell Destination;
    public List<GridCell> Path;

    /// <summary>
    /// Stores the route for one ordered origin and destination pair.
    /// </summary>
    public SavedPath( GridCell origin, GridCell destination, List<GridCell> path )
    {
      Origin = origin;
      Destination = destination;

      if ( path == null )
      {
        // A null path becomes an empty list, so Path is never null.
        path = new List<GridCell>();
      }

      Path = path;
    }

    public override bool Equals( object obj )
    {
      if ( obj is SavedPath path )
      {
        var savedPath = path;
        // Two saved paths are equal when their ends match; the cell lists are not compared.
        return savedPath.Origin.Equals( Origin ) && savedPath.Destination.Equals( Destination );
      }

      return base.Equals( obj );
    }

    public long GetPathHashCode()
    {
      // Gives the cache key for this path's own ends, matching what the static overload gives for
      // a lookup.
      return GetHashCode( Origin, Destination );
    }

    public static long GetHashCode( GridCell origin, GridCell destination )
    {
      // All cells are hashed and cached in advance -> we can make the identifier blazingly fast and still have a very unique identifier as a result.
      int x = origin.GetHashCode();
      int y = destination.GetHashCode();
      // The two cell hash codes are combined into one long that serves as the SavedPaths key.
      return MathUtil.PerfectHash( x, y );
    }
  }
}

/// <summary>
/// One straight walkway run on the grid: a start cell, a direction, and a number of cells. A
/// horizontal run of length 5 from (1,25) covers x from 1 to 5 on row 25; a vertical run of length
/// 13 from (1,25) covers y from 25 to 37 in column 1.
/// </summary>
public class PathwayDefinition {

  /// <summary>
  /// Direction of the pathway.
  /// </summary>
  public PathwayType PathwayType;

  /// <summary>
  /// Where the pathway starts.
  /// </summary>
  public Vector2 StartCell;

  /// <summary>
  /// How long the pathway is.
  /// </summary>
  public int Length;

  public PathwayDefinition( PathwayType pathType, Vector2 startCell, int length )
  {
    PathwayType = pathType;
    this.StartCell = startCell;
    this.Length = length;
  }

  /// <summary>
  /// Draws the grid pathwalks of the main grid.
  /// </summary>
  public static List<PathwayDefinition> MainGridPathways = new List<PathwayDefinition>
  {
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 1,25 ), 5 ),
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 1,24 ), 5),
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 1,25 ), 13 ),
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 1,37 ), 24 ),
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 1,12 ), 13 ),
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 1,12 ), 24 ),
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 17,12 ), 3 ),  
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 16,12 ), 3 ),   
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 16,35 ), 3 ),  
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 17,35 ), 3 ), 
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 18,37 ), 3 ),  
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 19,37 ), 3 ), 
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 22,25 ), 2),
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 22,24 ), 10),
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 24,11 ) , 27), 
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 23,11 ) , 2),
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 23,10 ) , 2), 
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 41,15 ) , 2),
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 42,15 ), 2),
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 46,17 ) , 3),
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 47,17 ), 3),
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 40,33 ), 5),
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 40,34 ), 5),
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 31,17 ), 47), 
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 31,27 ) ,11), 
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 30,17 ) ,11), 
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 40,17 ) ,10), 
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 42,27 ) ,24), 
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 42,50 ), 27),
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 58,27 ), 3), 
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 58,26 ) ,15), 
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 60,17 ) ,19), 
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 62,33 ) ,12), 
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 60,43 ) ,8), 
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 60,35 ), 3), 
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 60,43 ) ,3),
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 63,43 ) ,3),
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 63,33 ) ,3),
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 68,50 ) ,6), 
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 68,55 ), 10),
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 78,17 ), 39), 
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 76,40 ), 3),
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 76,39 ), 3), 
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 72,23 ), 7), 
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 72,17 ) ,10), 
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 49,1 ), 17),
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 50,6 ), 2),
    new PathwayDefinition( PathwayType.Horizontal, new Vector2( 50,5 ), 2),
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 56,15 ) ,3),
    new PathwayDefinition( PathwayType.Vertical, new Vector2( 57,15 ), 3)
  };
}
