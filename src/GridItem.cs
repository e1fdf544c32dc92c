using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Anything placed on the hospital grid: rooms and props. Holds the position (center cell and the
/// cells the item's shape covers), rotation, level, stored money, the queue of people waiting for
/// the item and the relocation state. The subclasses decide the shape, which cells are valid and
/// what placing or removing the item does to the cells.
/// </summary>
public abstract class GridItem : IInfoObject
{
    /// <summary>
    /// Unit step from the center towards the side the item faces (a room's door) for each
    /// rotation. Grid y grows upwards; NONE faces the same way as DOWN.
    /// </summary>
    public static readonly Dictionary<ItemRotation, Vector2> RotationDirectionVectors = new Dictionary<ItemRotation, Vector2>
    {
        { ItemRotation.UP, new Vector2(0f, 1f) },
        { ItemRotation.RIGHT, new Vector2(1f, 0f) },
        { ItemRotation.DOWN, new Vector2(0f, -1f) },
        { ItemRotation.LEFT, new Vector2(-1f, 0f) },
        { ItemRotation.NONE, new Vector2(0f, -1f) }
    };

    /// <summary>
    /// The four ways an item can face, in the order that one quarter turn clockwise (as
    /// Prop.RotateItem turns the shape) moves through them.
    /// </summary>
    public static readonly ItemRotation[] QuarterTurns = { ItemRotation.UP, ItemRotation.RIGHT, ItemRotation.DOWN, ItemRotation.LEFT };

    /// <summary>
    /// The place of the rotation in QuarterTurns; NONE (an item never turned) counts as DOWN.
    /// </summary>
    public static int GetQuarterTurnIndex(ItemRotation rotation)
    {
        return System.Array.IndexOf(QuarterTurns, rotation == ItemRotation.NONE ? ItemRotation.DOWN : rotation);
    }

    /// <summary>
    /// The rotation one quarter turn clockwise from the given one.
    /// </summary>
    public static ItemRotation NextQuarterTurn(ItemRotation rotation)
    {
        return QuarterTurns[(GetQuarterTurnIndex(rotation) + 1) % QuarterTurns.Length];
    }

    // how far from the cell under the finger GetNearestValidCell looks for a fitting cell
    private const float NearestValidCellRange = 6f;

    protected long itemId;
    protected List<GridCell> overlappingCells;
    protected bool positionValid;

    private GridCell centerCell;
    private Vector3 position;
    private int level;
    private int storedMoney;
    private bool isBeingRelocated;

    // where the item was last fixed; used to tell whether a relocation really moved it
    private GridCell fixedCenterCell;
    private ItemRotation fixedItemRotation;

    // where the item was when the relocation began; restored on cancel
    private GridCell relocationStartCell;
    private ItemRotation relocationStartRotation;

    public ItemRotation CurrentItemRotation;
    public List<Person> PersonQueue = new List<Person>();
    public float UpdateDeltaTime;

    public IGridItemController GridItemController { get; set; }
    public IGridItemUIController GridItemUIController { get; set; }

    protected GridItem()
    {
        itemId = Room.IdGenerator++;
    }

    #region Identity and state

    public long ItemId
    {
        get { return itemId; }
    }

    public virtual void ChangeItemId(long newVal)
    {
        itemId = newVal;
    }

    public GridCell CenterCell
    {
        get { return centerCell; }
    }

    public Vector3 Position
    {
        get { return position; }
    }

    public List<GridCell> OverlappingCells
    {
        get { return overlappingCells; }
    }

    public bool IsPositionValid
    {
        get { return positionValid; }
    }

    public int Level
    {
        get { return level; }
        set { level = value; }
    }

    public virtual void SetLevel(int level)
    {
        Level = level;
    }

    /// <summary>
    /// Money waiting to be collected, kept between 0 and GetMaxStoredMoney.
    /// </summary>
    public int StoredMoney
    {
        get { return storedMoney; }
        set { storedMoney = Mathf.Clamp(value, 0, GetMaxStoredMoney()); }
    }

    public bool IsBeingRelocated
    {
        get { return isBeingRelocated; }
    }

    public virtual void SetIsBeingRelocated(bool value)
    {
        isBeingRelocated = value;
    }

    public virtual void UpdateStep(float deltaTime)
    {
        UpdateDeltaTime = deltaTime;
    }

    #endregion

    #region Placement

    /// <summary>
    /// Puts the item's center on the cell and works out the covered cells and whether the
    /// position is valid; nothing is claimed on the grid until FixPosition.
    /// </summary>
    public virtual void SetItemPosition(GridCell cell)
    {
        if (cell == null)
        {
            return;
        }

        centerCell = cell;
        position = cell.Position;
        OverlapCells();

        if (GridItemController != null)
        {
            GridItemController.UpdateModelPosition(position);
        }
    }

    /// <summary>
    /// Moves the item while it is being placed or relocated and paints it as being placed (the
    /// controller shows whether the new position is valid). With checkMapValidity the grid also
    /// checks that the item blocks no other item's access.
    /// </summary>
    public virtual void MoveToCell(GridCell cell, bool checkMapValidity = false)
    {
        if (cell == null)
        {
            return;
        }

        PaintItem(ItemPlacementState.Free);
        SetItemPosition(cell);

        if (checkMapValidity)
        {
            GridManager.Instance.CheckMapValidity(this);
        }

        PaintItem(ItemPlacementState.ValidPlacement);
    }

    /// <summary>
    /// The cells the item's shape covers when centered on the given cell.
    /// </summary>
    public abstract List<GridCell> GetShapeOverlap(GridCell centerCell);

    protected virtual void OverlapCells()
    {
        overlappingCells = GetShapeOverlap(centerCell);

        positionValid = centerCell != null && CanFitOntoCell(centerCell);
        if (!positionValid)
        {
            return;
        }

        for (int i = 0; i < overlappingCells.Count; i++)
        {
            if (!IsGridCellValid(overlappingCells[i]))
            {
                positionValid = false;
                return;
            }
        }
    }

    public virtual bool CanFitOntoCell(GridCell cell)
    {
        return cell != null;
    }

    public virtual bool IsGridCellValid(GridCell cell)
    {
        return cell != null;
    }

    public virtual GridCell GetGridCellInDirectionForRotation(ItemRotation rotation)
    {
        if (centerCell == null)
        {
            return null;
        }

        Vector2 direction = RotationDirectionVectors[rotation];
        return GridManager.Instance.GetGridCell(centerCell.GridX + (int)direction.x, centerCell.GridY + (int)direction.y);
    }

    /// <summary>
    /// The cell nearest to the position onto which the item fits; the current center cell when
    /// none is found close by.
    /// </summary>
    public GridCell GetNearestValidCell(Vector3 worldPosition)
    {
        GridCell target = GridManager.Instance.SnapToGrid(worldPosition);
        if (target == null)
        {
            return centerCell;
        }

        if (CanFitOntoCell(target))
        {
            return target;
        }

        GridCell best = null;
        float bestDistance = float.MaxValue;
        List<GridCell> candidates = GridManager.Instance.GetCellsInRange(target, NearestValidCellRange);
        for (int i = 0; i < candidates.Count; i++)
        {
            GridCell candidate = candidates[i];
            if (candidate == null || !CanFitOntoCell(candidate))
            {
                continue;
            }

            float distance = (candidate.Position - worldPosition).sqrMagnitude;
            if (distance < bestDistance)
            {
                bestDistance = distance;
                best = candidate;
            }
        }

        return best ?? centerCell;
    }

    public virtual void PaintItem(ItemPlacementState state)
    {
        if (GridItemController != null)
        {
            GridItemController.PaintGridItem(state);
        }
    }

    /// <summary>
    /// Claims the current position: ends a relocation, tells the people using the item when it
    /// was moved and remembers the position.
    /// </summary>
    public virtual void FixPosition()
    {
        if (overlappingCells == null)
        {
            OverlapCells();
        }

        PaintItem(ItemPlacementState.Free);

        if (GridItemController != null)
        {
            GridItemController.UpdateModelPosition(position);
        }

        if (isBeingRelocated)
        {
            SetIsBeingRelocated(false);
            ItemMoved();
        }

        relocationStartCell = null;
        fixedCenterCell = centerCell;
        fixedItemRotation = CurrentItemRotation;
    }

    public bool HasBeenMoved()
    {
        return fixedCenterCell != null && (fixedCenterCell != centerCell || fixedItemRotation != CurrentItemRotation);
    }

    /// <summary>
    /// Frees the cells the item holds.
    /// </summary>
    public virtual void RemoveItem()
    {
        ClearOverlappedCells();
    }

    public virtual void ClearOverlappedCells()
    {
        if (overlappingCells != null)
        {
            overlappingCells.Clear();
        }
    }

    public virtual void ItemMoved()
    {
    }

    public virtual void ItemDeleted()
    {
    }

    public virtual bool CanBeMoved()
    {
        return true;
    }

    public virtual void BeginRelocation()
    {
        relocationStartCell = centerCell;
        relocationStartRotation = CurrentItemRotation;
        SetIsBeingRelocated(true);
        SetLayer((int)LayerManager.GetDraggableObjectsLayer(), false);
    }

    /// <summary>
    /// Puts the item back at the cell and rotation it had when the relocation began and fixes it
    /// there.
    /// </summary>
    public virtual void CancelRelocation()
    {
        if (relocationStartCell == null)
        {
            return;
        }

        CurrentItemRotation = relocationStartRotation;
        SetItemPosition(relocationStartCell);
        FixPosition();
    }

    public virtual bool CanRevertRelocation()
    {
        return relocationStartCell != null;
    }

    public virtual void SetLayer(int layer, bool force = false)
    {
        if (GridItemController != null)
        {
            GridItemController.SetColliderLayer(layer);
        }
    }

    /// <summary>
    /// Keeps the item off the draggable layer, so holding a finger on it cannot start a drag.
    /// </summary>
    public void DisableDrag()
    {
        SetLayer((int)LayerManager.GetClickableObjectsLayer(), false);
    }

    /// <summary>
    /// Called with false for items that the current placement cuts off, and with true when they
    /// can be reached again; shows or hides the item's warning.
    /// </summary>
    public void MarkAsUnreachable(bool reachable)
    {
        if (GridItemUIController != null)
        {
            GridItemUIController.ToggleUnreachableImage(!reachable);
        }
    }

    #endregion

    #region Queue

    public virtual bool CanEnqueuePerson(Person person)
    {
        return person != null && !PersonQueue.Contains(person);
    }

    /// <summary>
    /// Adds the person at the index, or at the end for a negative or too large index.
    /// </summary>
    public virtual void EnqueuePerson(Person person, int index = -1)
    {
        if (person == null || PersonQueue.Contains(person))
        {
            return;
        }

        if (index < 0 || index >= PersonQueue.Count)
        {
            PersonQueue.Add(person);
        }
        else
        {
            PersonQueue.Insert(index, person);
        }
    }

    public void DequeuePerson(Person person)
    {
        PersonQueue.Remove(person);
    }

    /// <summary>
    /// The person's place in the queue, from 0; -1 when not queued here.
    /// </summary>
    public int GetPersonQueuePosition(Person person)
    {
        return PersonQueue.IndexOf(person);
    }

    /// <summary>
    /// Swaps the places of two queued people; nothing happens unless both are queued here.
    /// </summary>
    public void SwapPeopleInQueue(Person first, Person second)
    {
        int firstIndex = PersonQueue.IndexOf(first);
        int secondIndex = PersonQueue.IndexOf(second);
        if (firstIndex < 0 || secondIndex < 0 || firstIndex == secondIndex)
        {
            return;
        }

        PersonQueue[firstIndex] = second;
        PersonQueue[secondIndex] = first;
    }

    public virtual bool ShouldHandleQueue()
    {
        return !isBeingRelocated && PersonQueue != null && PersonQueue.Count > 0;
    }

    public virtual bool HasQueueRoom()
    {
        return true;
    }

    #endregion

    #region Upgrades

    public virtual bool CanBeUpgraded()
    {
        return !IsMaxLevel();
    }

    public virtual bool Upgrade(bool payCosts = true)
    {
        if (!CanBeUpgraded())
        {
            return false;
        }

        UpgradeItemOneLevel();
        return true;
    }

    public virtual void UpgradeItemOneLevel()
    {
        SetLevel(Level + 1);
    }

    public virtual bool IsMaxLevel()
    {
        return false;
    }

    public virtual int GetUpgradeCost()
    {
        return 0;
    }

    #endregion

    #region Money

    public virtual int GetMaxStoredMoney()
    {
        return int.MaxValue;
    }

    public virtual bool CanCollectMoney()
    {
        return StoredMoney > 0;
    }

    public virtual bool ShouldDisplayMoneyNotification()
    {
        return CanCollectMoney();
    }

    /// <summary>
    /// Gives the stored money to the player and empties the store; returns the amount collected.
    /// </summary>
    public virtual int CollectMoney(bool createParticles = true)
    {
        if (!CanCollectMoney())
        {
            return 0;
        }

        int amount = StoredMoney;
        StoredMoney = 0;

        PlayerProfile.CurrentPlayer.ReceiveMoney(amount);

        if (createParticles)
        {
            VFXManager.Instance.CreateClaimParticles(Position, ClaimVFXType.Coin, amount, true);
            VFXManager.Instance.CreateWorldTextParticles(Position, WorldVFXType.WorldMoneyStringUp, amount, 0f, 1f, 0.5f);
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.CoinJingle, -1f, Position);
        }
        else
        {
            UIController.Instance.PlayerReceivedMoney(amount);
        }

        if (GridItemUIController != null)
        {
            GridItemUIController.ToggleMoneyImage(false);
        }

        return amount;
    }

    #endregion

    #region IInfoObject

    public abstract string GetName();

    public virtual string GetShortName()
    {
        return GetName();
    }

    public abstract string GetShortDescription();

    public abstract string GetLongDescription();

    public abstract string GetDebugDesc();

    public Vector3 GetPosition()
    {
        return Position;
    }

    public virtual bool DetailsSelected()
    {
        if (GridItemController != null)
        {
            GridItemController.HighlightObjectSelection();
        }

        return true;
    }

    public virtual void DetailsDeselected()
    {
    }

    public GridItem GetGridItem()
    {
        return this;
    }

    public Person GetPerson()
    {
        return null;
    }

    #endregion
}
