/*
 * Models one map grid cell as plain data with derived flags. Room, exit, prop, corridor, lobby and
 * outside state decide whether rooms or props may be placed and whether the cell can collect dirt.
 * Setting Filth clamps the value and, at threshold crossings, registers the cell with the filth
 * and patient-thought managers and takes or returns a pooled stain graphic. The comfort,
 * health-loss and filth modifiers accumulate unclamped and are clamped only when read. Neighbour
 * lists come from the grid manager and are cached on first use.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridCell
{
	/// <summary>
	/// Shared counter across all cells, so every AssignCellID call yields a new ID, including
	/// repeated Init calls on the same cell.
	/// </summary>
	public static int IdGenerator = 1;
	public Vector3 Position;
	public int GridX;
	public int GridY;
	
	private int cellId = -1;
	
	private bool isCurrentlyReachable;
	private bool isCorridor;
	private bool isOutside;
	public bool isLobby;
	private bool isWalkForbidden;
	private bool isBeingOverlapped;
	public GridCell ElevatorNeighbour;
	private bool isRoomCorner;

	/// <summary>
	/// -1000 is the "not yet computed" marker that the Elevation getter replaces.
	/// </summary>
	public int elevation = -1000;

	private int blockId;
	private GridBlock owningBlock;
	private long owningRoomId = -1L;
	private List<long> roomsExiting;
	private bool isRoomWideExit;
	private bool isRoomEntrance;

	private long propId = -1L;

	private int filth;
	public GridCellFilth FilthObject;
	private List<Prop> binsInRange;
	
	private int happinessModifier;
	private int healthLossModifier;
	private int filthModifier;
	public float FilthProtectedTime;
	
	private List<GridCell> neighbours;
	private List<GridCell> diagonalNeighbours;
	
	#region public methods

	public int CellId
	{
		get { return cellId; }
	}
	
	public void AssignCellID()
	{
		cellId = IdGenerator++;
	}

	// used by lists, hashsets, etc.
	public override int GetHashCode()
	{
		return CellId;
	}

	public override bool Equals(object obj)
	{
		return obj is GridCell && CellId == (obj as GridCell).CellId;
	}

	public bool IsCurrentlyReachable
	{
		get
		{
			return isCurrentlyReachable;
		}

		set
		{
			isCurrentlyReachable = value;
		}
	}

	public bool IsCorridor
	{
		get
		{
			return isCorridor;
		}

		set
		{
			isCorridor = value;
		}
	}

	public bool IsOutside
	{
		get
		{
			return isOutside;
		}

		set
		{
			isOutside = value;
		}
	}

	public bool IsLobby
	{
		get
		{
			return isLobby;
		}

		set
		{
			isLobby = value;
		}
	}

	public bool IsOpen 
	{ 
		get; set;
	}

	public int Elevation
	{
		get
		{
			// The value is computed once and cached. A lobby cell takes the lobby elevation, a
			// cell in a block takes the block's elevation, and any other cell gets 0. A later
			// change of block or lobby state is not picked up unless the setter writes -1000 back.
			if (elevation == -1000) {
				if (IsLobby) {
					elevation = (int) HossimSettings.LobbyBlockElevation;
				} else if (OwningBlock != null) {
					elevation = OwningBlock.Elevation;
				} else {
					elevation = 0;
				}
			}
			return elevation;
		}

		set
		{
			elevation = value;
		}
	}

	public bool IsWalkForbidden
	{
		get
		{
			return isWalkForbidden;
		}

		set
		{
			isWalkForbidden = value;
		}
	}

	public bool IsBeingOverlapped
	{
		get
		{
			return isBeingOverlapped;
		}

		set
		{
			isBeingOverlapped = value;
		}
	}

	public bool IsElevator
	{
		get
		{
			return ElevatorNeighbour != null;
		}
	}

	public bool IsRoomAvailable
	{
		get
		{
			// A room may cover an entrance cell but not an exit or wide exit. A prop, by contrast,
			// may sit in an owned cell but not on an entrance.
			return !IsRoomOwned && IsPropFree && !IsRoomExit && !IsRoomWideExit && !IsCorridor && IsOpen && !IsLobby && !IsOutside;
		}
	}

	public bool IsPropAvailable
	{
		get
		{
			return IsPropFree && !IsRoomExit && !IsRoomEntrance && !IsCorridor && IsOpen && !IsLobby && !IsOutside;
		}
	}

	public long OwningRoomId
	{
		get
		{
			return owningRoomId;
		}

		set
		{
			owningRoomId = value;
		}
	}

	public bool IsRoomOwned
	{
		get
		{
			return owningRoomId != -1L;
		}
	}

	public void FreeFromRoomOwnership()
	{
		// Exit lists are left untouched here; they are cleared only through RemoveRoomExit.
		OwningRoomId = -1L;
		IsRoomCorner = false;
		IsRoomEntrance = false;
	}

	public bool IsRoomCorner
	{
		get
		{
			return isRoomCorner;
		}

		set
		{
			isRoomCorner = value;
		}
	}
	
	public bool CanGetFilthy {
			get {
				return !IsRoomOwned && !IsCorridor && !IsOutside && !IsLobby && IsPropFree;
			}
		}
	

	public int BlockId
	{
		// The getter reads from the owning block, so a cell with no block reports -1.
		get
		{
			if (owningBlock != null) {
				return owningBlock.BlockId;
			}
			return -1;
		}

		set
		{
			blockId = value;
		}
	}

	public GridBlock OwningBlock
	{
		get
		{
			return owningBlock;
		}

		set
		{
			owningBlock = value;
		}
	}

	public int BlockRegion
	{
		get
		{
			if (OwningBlock != null) {
				return OwningBlock.BlockRegion;
			}
			return -1;
		}
	}

	public long PropId
	{
		get
		{
			return propId;
		}
		set
		{
			propId = value;
			// Setting the ID also looks up the prop object. IsPropFree depends on that looked-up
			// object, not on the ID.
			PlacedProp = PropManager.GetPropById(propId);
		}
	}

	public bool IsPropFree
	{
		get
		{
			return (PlacedProp == null);
		}
	}

	public void FreeFromProp()
	{
		PropId = -1L;
		// Cleared explicitly so the cell reads as prop-free whatever the lookup for -1 returned.
		PlacedProp = null;
	}

	public Prop PlacedProp
	{
		get; set;
	}

	public List<long> RoomsExiting
	{
		get
		{
			// Stays null until the first AddRoomExit, so callers must handle null.
			return roomsExiting;
		}
	}

	public bool IsRoomExit 
	{ 
		get
		{	
			return roomsExiting != null && roomsExiting.Count > 0;		
		}
	}

	public bool IsRoomWideExit
	{
		get
		{
			return isRoomWideExit;
		}

		set
		{
			isRoomWideExit = value;
		}
	}

	public void AddRoomExit(long roomId)
	{
		// Allocated lazily with room for two exits. A room ID already in the list is ignored.
		if (roomsExiting == null) {
			roomsExiting = new List<long>(2);
		}
		if (!roomsExiting.Contains(roomId)) {
			roomsExiting.Add(roomId);
		}
	}

	public void RemoveRoomExit(long roomId)
	{
		if (roomsExiting == null) {
			return;
		}
		roomsExiting.Remove(roomId);
	}

	public bool IsRoomEntrance
	{
		get
		{
			return isRoomEntrance;
		}

		set
		{
			isRoomEntrance = value;
		}
	}
	
	public int Filth
	{
		get
		{
			return filth;
		}
		set
		{
			// Clamping runs before UpdateFilth, so a value beyond either bound acts as that bound
			// and can still trigger the cleaned path.
			filth = Mathf.Clamp(value, HossimSettings.MinCellFilth, HossimSettings.MaxCellFilth);
			UpdateFilth();
		}
	}

	private void UpdateFilth()
	{
		// cell became filthy
		if (filth >= HossimSettings.MediumCellFilth)
		{
			// This branch runs on every set at or above the medium threshold, not only when the
			// threshold is first crossed. Values between the minimum and the medium threshold do
			// nothing, so an existing stain stays until filth reaches the minimum again.
			FilthManager.CellBecameFilthy(this);
			CreateFilthGraphic();
			if (FilthObject != null)
			{
				FilthObject.SetFilth(filth);
			}
		}
		// cell was just cleaned
		else if (filth == HossimSettings.MinCellFilth)
		{
			FilthManager.CellCleaned(this);
			PatientThoughtManager.Instance.CellCleaned(this);
			DestroyFilthGraphic();
		}
	}

	private void CreateFilthGraphic()
	{
		// No graphic is taken while testing. The pool may also run dry, leaving FilthObject null.
		if (FilthObject == null && !HossimSettings.IsTesting)
		{
			FilthObject = FilthManager.GetFilthFromPool();
			if (FilthObject != null)
			{
				FilthObject.Init(this);
			}
		}
	}

	private void DestroyFilthGraphic()
	{
		if (FilthObject != null && !HossimSettings.IsTesting)
		{
			FilthObject.ReturnToPool();
			FilthObject = null;
		}
	}

	public bool IsReallyFilthy
	{
		get
		{
			return (filth >= HossimSettings.MediumCellFilth);
		}
	}

	private void CheckBinsList()
	{
		if (binsInRange == null)
		{
			binsInRange = new List<Prop>();
		}
	}

	public void AddBinInRange(Prop bin)
	{
		CheckBinsList();
		if (binsInRange.Contains(bin))
		{
			return;
		}
		binsInRange.Add(bin);
	}

	public void RemoveBinInRange(Prop bin)
	{
		CheckBinsList();
		if (!binsInRange.Contains(bin))
		{
			return;
		}
		binsInRange.Remove(bin);
	}

	public bool AddFilthToBin(int amount)
	{
		// The bin with the most empty space wins, and on a tie the earlier one keeps it. For
		// spaces 3 and 7, the second bin is chosen. The full amount is then added even if it
		// exceeds that space. With no bins, or no bin with space, the method returns false.
		int mostFreeSpace = -1;
		int mostFreeSpaceIndex = -1;

		CheckBinsList();
		for (int i = 0; i < binsInRange.Count; i++)
		{
			if (binsInRange[i].EmptySpace() > mostFreeSpace)
			{
				mostFreeSpace = binsInRange[i].EmptySpace();
				mostFreeSpaceIndex = i;
			}
		}

		if (mostFreeSpaceIndex >= 0 && mostFreeSpace > 0)
		{
			binsInRange[mostFreeSpaceIndex].StoredFilth += amount;
			return true;
		}
		return false;
	}

	public int HappinessModifier
	{
		get
		{
			// The raw sum is unclamped, so the excess must be undone first. If the maximum were
			// 10, a raw 15 reads as 10, and a later change of -3 still reads as 10.
			return Mathf.Clamp(happinessModifier, HossimSettings.MinCellHappinessModifier, HossimSettings.MaxCellHappinessModifier);
		}
	}

	public void SetHappinessModifier(int newValue)
	{
		happinessModifier = newValue;
	}
	
	public void ChangeHappinessModifier(int delta)
	{
		happinessModifier += delta;
	}

	public int HealthLossModifier
	{
		get
		{
			return Mathf.Clamp(healthLossModifier, HossimSettings.MinCellHealthLossReductionModifier, HossimSettings.MaxCellHealthLossReductionModifier);
		}
	}

	public void SetHealthLossModifier(int newValue)
	{
		healthLossModifier = newValue;
	}
	
	public void ChangeHealthLossModifier(int delta)
	{
		healthLossModifier += delta;
	}

	public int FilthModifier
	{
		get
		{
			return Mathf.Clamp(filthModifier, HossimSettings.MinCellFilthModifier, HossimSettings.MaxCellFilthModifier);
		}
	}

	public void SetFilthModifier(int newValue)
	{
		filthModifier = newValue;
	}
	
	public void IncreaseFilthModifier(int increaseValue)
	{
		filthModifier += increaseValue;
	}

	public void WalkedOver(PersonType personType)
	{
		if (personType == PersonType.Handyman)
		{
			// Only a handyman cleans. Setting the minimum runs the cleaned path, and the
			// protection time is counted from now.
			Filth = HossimSettings.MinCellFilth;
			FilthProtectedTime = Time.time + HossimSettings.CellFilthProtectionTime;
		}
	}

	public void Init(Vector3 cellPos, int x, int y, GridBlock block)
	{
		Position = cellPos;
		GridX = x;
		GridY = y;
		OwningBlock = block;
		IsCurrentlyReachable = false;
		AssignCellID();
	}

	public List<GridCell> GetCellNeighbours(bool diagonal = false)
	{
		if (diagonal)
		{
			// Each list is built once and then returned by reference, so a caller that edits it
			// changes the cache. An ElevatorNeighbour assigned after caching is never included.
			if (diagonalNeighbours == null)
			{
				diagonalNeighbours = GridManager.Instance.GetCellNeighbours(this, diagonal);
				if (IsElevator)
				{
					diagonalNeighbours.Add(ElevatorNeighbour);
				}
			}
			return diagonalNeighbours;
		}

		if (neighbours == null)
		{
			neighbours = GridManager.Instance.GetCellNeighbours(this, diagonal);
			if (IsElevator)
			{
				neighbours.Add(ElevatorNeighbour);
			}
		}
		return neighbours;
	}

	public List<GridCell> GetOuterHospitalCellNeighbours()
	{
		// Returns null for a cell without a room. Otherwise it keeps the orthogonal neighbours
		// owned by another room or by none.
		if (OwningRoomId == -1L)
		{
			return null;
		}
		var cellNeighbours = GetCellNeighbours(false);
		if (cellNeighbours == null)
		{
			return null;
		}
		var outerCells = new List<GridCell>();
		for (int i = 0; i < cellNeighbours.Count; i++)
		{
			if (cellNeighbours[i] != null && cellNeighbours[i].OwningRoomId != OwningRoomId)
			{
				outerCells.Add(cellNeighbours[i]);
			}
		}
		return outerCells;
	}

	/// <summary>
	/// Calculate the distance between two cells.
	/// </summary>
	/// <returns>How many cells away the other cell is</returns>
	/// <param name="other">Other.</param>
	public int GridDistance(GridCell other)
	{
		return GridManager.Instance.GridDistance(this, other);
	}

	/// <summary>
	/// Calculates the euclidean distance between two cells
	/// </summary>
	/// <returns>The euclidean distance between.</returns>
	/// <param name="other">Other.</param>
	public float EuclideanDistance(GridCell other)
	{
		return GridManager.Instance.EuclideanDistance(this, other);
	}

	#endregion

	public override string ToString()
	{
		return "GridCell #" + CellId + " (" + GridX + "," + GridY + ")";
	}
}
