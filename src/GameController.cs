using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hospital scene's controller of selection and placement. It holds the selected room, prop
/// or person and the scene objects that parent the hospital's objects, and drives the game states
/// of GameStateManager: tapping an item selects it (RoomDetails, PropDetails, PersonDetails);
/// buying a room or prop starts placing it (RoomPlacement, PropPlacement), holding a placed one
/// starts moving it (RoomMovement, PropMovement); confirming places it, cancelling reverts it, and
/// deleting stores a moved room or sells a moved prop. Callers refresh the UI afterwards through
/// UIController.UpdateUIState.
/// </summary>
public class GameController : MonoBehaviour
{
    private static GameController instance;

    // how far from the screen center a new item looks for a free place to start at
    private const float PlacementSearchRange = 8f;

    public GameObject GridParent;
    public GameObject RoomParent;
    public GameObject PropParent;
    public GameObject StaffParent;
    public GameObject PatientParent;
    public GameObject WallParent;
    public GameObject FilthParent;
    public GameObject ThoughtBubblesParent;

    private Room currentRoom;
    private Prop currentProp;
    private Person currentPerson;

    // the item being placed or moved, and whether it is a new purchase
    private GridItem movingItem;
    private bool isNewItem;

    public static GameController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<GameController>();
            }
            return instance;
        }
    }

    public Room CurrentRoom
    {
        get { return currentRoom; }
    }

    public Prop CurrentProp
    {
        get { return currentProp; }
    }

    public Person CurrentPerson
    {
        get { return currentPerson; }
        set { currentPerson = value; }
    }

    private static GameState CurrentState
    {
        get { return GameStateManager.Instance.CurrentGameState; }
        set { GameStateManager.Instance.CurrentGameState = value; }
    }

    /// <summary>
    /// Creates the scene objects that the hospital's rooms, props, people, walls, filth stains,
    /// thought bubbles and grid blocks are parented under, where they are missing.
    /// </summary>
    public void CreateGameObjectParents()
    {
        GridParent = GetOrCreateParent(GridParent, "Grid");
        RoomParent = GetOrCreateParent(RoomParent, "Rooms");
        PropParent = GetOrCreateParent(PropParent, "Props");
        StaffParent = GetOrCreateParent(StaffParent, "Staff");
        PatientParent = GetOrCreateParent(PatientParent, "Patients");
        WallParent = GetOrCreateParent(WallParent, "Walls");
        FilthParent = GetOrCreateParent(FilthParent, "Filth");
        ThoughtBubblesParent = GetOrCreateParent(ThoughtBubblesParent, "ThoughtBubbles");
    }

    private GameObject GetOrCreateParent(GameObject parent, string parentName)
    {
        if (parent != null)
        {
            return parent;
        }

        GameObject newParent = new GameObject(parentName);
        newParent.transform.SetParent(transform, false);
        return newParent;
    }

    #region Selection

    /// <summary>
    /// Selects the tapped room, prop or person; what is selected depends on what the item's
    /// DetailsSelected answers (e.g. a room with money waiting only pays out). Ignored while an
    /// item is being placed or moved.
    /// </summary>
    public void DetailsTapped(IInfoObject person)
    {
        if (person == null || IsPlacingOrMovingItem())
        {
            return;
        }

        GridItem gridItem = person.GetGridItem();
        Person tappedPerson = person.GetPerson();

        DeselectCurrentItem();

        Room room = gridItem as Room;
        Prop prop = gridItem as Prop;
        if (room != null)
        {
            if (room.DetailsSelected())
            {
                currentRoom = room;
                CurrentState = GameState.RoomDetails;
                return;
            }
        }
        else if (prop != null)
        {
            if (prop.DetailsSelected())
            {
                currentProp = prop;
                CurrentState = GameState.PropDetails;
                return;
            }
        }
        else if (tappedPerson != null)
        {
            if (tappedPerson.DetailsSelected())
            {
                currentPerson = tappedPerson;
                CurrentState = GameState.PersonDetails;
                return;
            }
        }

        CurrentState = GameState.Idle;
    }

    /// <summary>
    /// Drops the selection; an item still being placed or moved is put back first.
    /// </summary>
    public void DeselectCurrentItem()
    {
        if (movingItem != null)
        {
            EndItemMovement(false);
        }

        if (currentRoom != null)
        {
            currentRoom.DetailsDeselected();
            currentRoom = null;
        }

        if (currentProp != null)
        {
            currentProp.DetailsDeselected();
            currentProp = null;
        }

        if (currentPerson != null)
        {
            currentPerson.DetailsDeselected();
            currentPerson = null;
        }
    }

    /// <summary>
    /// Back to the idle state: a placement or move in progress is cancelled and the selection
    /// dropped.
    /// </summary>
    public void RevertToIdle()
    {
        DeselectCurrentItem();
        CurrentState = GameState.Idle;
    }

    #endregion

    #region Buying

    /// <summary>
    /// Starts placing a new room of the type (a stored one is placed for free); it is paid for
    /// when placed.
    /// </summary>
    public bool BuyNewRoom(RoomType roomType)
    {
        if (GameStateManager.IsVisitingHospital || !RoomManager.CanPurchaseRoom(roomType))
        {
            return false;
        }

        RevertToIdle();

        Room room = RoomManager.CreateNewRoom(roomType);
        StartNewItemPlacement(room, GameState.RoomPlacement, GetScreenCenterCell());
        currentRoom = room;

        TutorialActionManager.RoomPlacementStarted(room);
        return true;
    }

    /// <summary>
    /// Starts placing a new prop of the type and variation; it is paid for when placed.
    /// </summary>
    public bool BuyNewProp(PropType propType, int variation)
    {
        if (GameStateManager.IsVisitingHospital || !PropManager.CanPurchaseProp(propType, variation))
        {
            return false;
        }

        RevertToIdle();

        Prop prop = PropManager.CreateNewProp(propType, variation);
        StartNewItemPlacement(prop, GameState.PropPlacement, GetScreenCenterCell());
        currentProp = prop;

        TutorialActionManager.PropPlacementStarted(prop);
        return true;
    }

    private void StartNewItemPlacement(GridItem item, GameState state, GridCell around)
    {
        movingItem = item;
        isNewItem = true;
        CurrentState = state;

        GridCell cell = FindPlacementCell(item, around);
        if (cell != null)
        {
            item.MoveToCell(cell, true);
        }
        item.SetLayer((int)LayerManager.GetDraggableObjectsLayer(), false);
    }

    /// <summary>
    /// The cell in the middle of the screen, or the hospital entrance.
    /// </summary>
    private GridCell GetScreenCenterCell()
    {
        GridCell cell = null;
        Camera camera = Camera.main;
        if (camera != null && CameraManager.Instance != null)
        {
            Ray ray = camera.ScreenPointToRay(CameraManager.Instance.GetScreenCenter());
            if (ray.direction.y < 0f)
            {
                // where the ray meets the ground
                float distance = -ray.origin.y / ray.direction.y;
                cell = GridManager.Instance.SnapToGrid(ray.origin + ray.direction * distance);
            }
        }

        if (cell == null && Hospital.Instance != null)
        {
            cell = Hospital.Instance.HospitalEntrance;
        }

        return cell;
    }

    /// <summary>
    /// The cell nearest to the given one where the item may be placed; a cell where it at least
    /// fits when no such cell is close by.
    /// </summary>
    private static GridCell FindPlacementCell(GridItem item, GridCell around)
    {
        if (around == null)
        {
            return null;
        }

        List<GridCell> cells = GridManager.Instance.GetCellsInRange(around, PlacementSearchRange);
        cells.Sort((c1, c2) => c1.GridDistance(around).CompareTo(c2.GridDistance(around)));
        for (int i = 0; i < cells.Count; i++)
        {
            GridCell cell = cells[i];
            if (!item.CanFitOntoCell(cell))
            {
                continue;
            }

            item.SetItemPosition(cell);
            if (item.IsPositionValid)
            {
                return cell;
            }
        }

        return item.GetNearestValidCell(around.Position) ?? around;
    }

    #endregion

    #region Moving

    public bool IsPlacingOrMovingItem()
    {
        return GameStateManager.Instance.IsMovingGridItem();
    }

    public bool CanBeginRelocatingItem(GridItem item)
    {
        return item != null && !IsPlacingOrMovingItem() && !GameStateManager.IsVisitingHospital && item.CanBeMoved();
    }

    /// <summary>
    /// Lifts a placed room or prop off the grid so it can be moved.
    /// </summary>
    public void BeginRelocatingItem(GridItem item)
    {
        if (!CanBeginRelocatingItem(item))
        {
            return;
        }

        DeselectCurrentItem();

        Room room = item as Room;
        Prop prop = item as Prop;
        if (room != null)
        {
            currentRoom = room;
            CurrentState = GameState.RoomMovement;
        }
        else if (prop != null)
        {
            currentProp = prop;
            CurrentState = GameState.PropMovement;
        }
        else
        {
            return;
        }

        movingItem = item;
        isNewItem = false;
        item.BeginRelocation();
    }

    public bool CanItemFitOntoCell(GridItem item, GridCell cell)
    {
        return item != null && item.CanFitOntoCell(cell);
    }

    public void MoveGridItemToCell(GridItem item, GridCell cell, bool checkMapValidity)
    {
        if (item == null || cell == null)
        {
            return;
        }

        item.MoveToCell(cell, checkMapValidity);
    }

    /// <summary>
    /// Turns the room or prop being placed or moved by one step.
    /// </summary>
    public void Rotate()
    {
        if (movingItem == null)
        {
            return;
        }

        Room room = movingItem as Room;
        Prop prop = movingItem as Prop;
        if (room != null)
        {
            room.RotateRoomOnce();
        }
        else if (prop != null && prop.IsRotatable)
        {
            prop.RotateOnce();
        }
    }

    /// <summary>
    /// Whether the item being placed or moved may stay where it is: the cells are free, no other
    /// item loses its access, and a new item can be paid for.
    /// </summary>
    public bool CanPlaceCurrentItem()
    {
        GridItem item = movingItem;
        if (item == null || item.CenterCell == null || !item.IsPositionValid)
        {
            return false;
        }

        GridManager.Instance.CheckMapValidity(item);
        if (!GridManager.Instance.IsMapValid)
        {
            return false;
        }

        if (isNewItem)
        {
            Room room = item as Room;
            Prop prop = item as Prop;
            if (room != null)
            {
                return RoomManager.GetFirstStoredRoom(room.RoomType) != null ||
                    PlayerProfile.CurrentPlayer.CanPay(RoomDefinition.GetRoomPrice(room.RoomType), Currency.Regular);
            }
            if (prop != null)
            {
                return PropManager.CanAffordProp(prop.PropType, prop.ModelVariation);
            }
        }

        return true;
    }

    /// <summary>
    /// Places the item being placed or moved where it is. A new room is paid for and starts its
    /// construction (a stored one opens at once); a new prop is paid for and, while another one
    /// can be bought, placing goes on with another prop of the same kind.
    /// </summary>
    public void TryToPlaceCurrentItem()
    {
        GridItem item = movingItem;
        if (item == null)
        {
            return;
        }

        if (!CanPlaceCurrentItem())
        {
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.InvalidPlacement);
            return;
        }

        Room room = item as Room;
        Prop prop = item as Prop;
        bool placed;
        if (room != null)
        {
            placed = isNewItem ? PlaceNewRoom(room) : PlaceMovedRoom(room);
        }
        else
        {
            placed = isNewItem ? PlaceNewProp(prop) : PlaceMovedProp(prop);
        }

        if (!placed)
        {
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.InvalidPlacement);
            return;
        }

        bool placeMore = prop != null && isNewItem && PropManager.CanPurchaseProp(prop.PropType, prop.ModelVariation);

        movingItem = null;
        isNewItem = false;
        currentRoom = null;
        currentProp = null;
        CurrentState = GameState.Idle;
        GridStateChanged(item);

        if (placeMore)
        {
            Prop nextProp = PropManager.CreateNewProp(prop.PropType, prop.ModelVariation);
            StartNewItemPlacement(nextProp, GameState.PropPlacement, prop.CenterCell);
            currentProp = nextProp;
        }
    }

    private bool PlaceNewRoom(Room room)
    {
        StoredRoomContainer storedRoom = RoomManager.GetFirstStoredRoom(room.RoomType);
        if (storedRoom != null)
        {
            RoomManager.RemoveStoredRoom(room.RoomType);
            room.Level = storedRoom.Level;
            room.FixPosition();

            // the stored gear goes back into the room
            List<WarehouseItemType> equipment = storedRoom.GetStoredEquipmentItems();
            for (int i = 0; i < equipment.Count; i++)
            {
                Warehouse.PlayerWarehouse.AddItem(equipment[i], 1);
            }
            room.AddEquipment(equipment);

            room.OpenConstructedRoom(true);
        }
        else
        {
            int price = RoomDefinition.GetRoomPrice(room.RoomType);
            if (!PlayerProfile.CurrentPlayer.Pay(price, Currency.Regular))
            {
                return false;
            }
            UIController.Instance.PlayerReceivedMoney(-price);

            room.FixPosition();
            room.InitConstruction();
            room.SetLayer((int)LayerManager.GetClickableObjectsLayer(), false);
        }

        AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.RoomPlacement, -1f, room.Position);
        TutorialActionManager.RoomPlaced(room);
        return true;
    }

    private bool PlaceMovedRoom(Room room)
    {
        room.FixPosition();
        room.FinishRoomPlacement();

        AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.RoomPlacement, -1f, room.Position);
        return true;
    }

    private bool PlaceNewProp(Prop prop)
    {
        Currency currency = PropDefinition.GetPropCurrency(prop.PropType, prop.ModelVariation);
        int price = PropDefinition.GetPropPrice(prop.PropType, prop.ModelVariation);
        if (!PlayerProfile.CurrentPlayer.Pay(price, currency))
        {
            return false;
        }

        if (currency == Currency.Regular)
        {
            UIController.Instance.PlayerReceivedMoney(-price);
        }
        else
        {
            UIController.Instance.PlayerReceivedPremiumMoney(-price);
        }

        prop.FixPosition();
        prop.SetLayer((int)LayerManager.GetClickableObjectsLayer(), false);
        prop.FinishPropPlacement();
        QuestManager.PropPlaced(prop);

        PlayPropPlacementSound(prop);
        return true;
    }

    private bool PlaceMovedProp(Prop prop)
    {
        prop.FixPosition();
        prop.SetLayer((int)LayerManager.GetClickableObjectsLayer(), false);

        PlayPropPlacementSound(prop);
        return true;
    }

    private static void PlayPropPlacementSound(Prop prop)
    {
        AudioManager.SoundFXType sound = prop.IsBench ? AudioManager.SoundFXType.BenchPlacement : AudioManager.SoundFXType.ItemAdd1;
        AudioManager.Instance.PlaySoundFX(sound, -1f, prop.Position);
    }

    /// <summary>
    /// Stops placing or moving: a new item is dropped, a moved one goes back to where it was.
    /// The guided tutorial may forbid it.
    /// </summary>
    public void CancelCurrentItemMovement()
    {
        if (movingItem == null)
        {
            return;
        }

        if (isNewItem ? !TutorialActionManager.CanCancelItemPlacement() : !TutorialActionManager.CanCancelItemMovement())
        {
            return;
        }

        EndItemMovement(false);
        CurrentState = GameState.Idle;
    }

    /// <summary>
    /// Removes the item being moved for good: a room goes into storage with its level and gear, a
    /// prop is sold. A new item is simply dropped.
    /// </summary>
    public void DeleteCurrentItem()
    {
        if (movingItem == null)
        {
            return;
        }

        Prop prop = movingItem as Prop;
        if (!isNewItem && prop != null && !prop.CanBeRemoved())
        {
            return;
        }

        EndItemMovement(true);
        CurrentState = GameState.Idle;
    }

    /// <summary>
    /// Ends the current placement or move without placing the item: with delete a moved item is
    /// stored or sold, otherwise it goes back to where it was; a new item is dropped either way.
    /// </summary>
    private void EndItemMovement(bool delete)
    {
        GridItem item = movingItem;
        bool newItem = isNewItem;
        movingItem = null;
        isNewItem = false;
        currentProp = null;

        if (item == null)
        {
            return;
        }

        if (newItem)
        {
            DestroyItem(item);
        }
        else if (delete)
        {
            Room room = item as Room;
            Prop prop = item as Prop;
            if (room != null)
            {
                List<WarehouseItemType> equipment = room.GetPermanentEquipmentItems().FindAll(itemType => itemType != WarehouseItemType.NONE);
                RoomManager.StoreRoom(room.RoomType, room.Level, equipment);
            }
            else if (prop != null)
            {
                prop.Refund();
            }

            DestroyItem(item);
        }
        else
        {
            item.CancelRelocation();

            // a prop gets its old shape back only after the base has placed it, so it is placed
            // again with that shape
            Prop prop = item as Prop;
            if (prop != null)
            {
                prop.RemoveItem();
                prop.SetItemPosition(prop.CenterCell);
                prop.FixPosition();
            }
            item.SetLayer((int)LayerManager.GetClickableObjectsLayer(), false);
        }

        currentRoom = null;
        GridStateChanged(item);
    }

    private static void DestroyItem(GridItem item)
    {
        item.PaintItem(ItemPlacementState.Free);
        item.RemoveItem();
        item.ItemDeleted();
        if (item.GridItemController != null)
        {
            item.GridItemController.Destroy();
        }
    }

    /// <summary>
    /// After an item was placed or removed: reachability, people standing in the way, cached
    /// paths and the warnings of the placement check.
    /// </summary>
    private static void GridStateChanged(GridItem item)
    {
        GridManager.Instance.CheckMapValidity(null);
        GridManager.Instance.FindAllReachableCells();

        if (item.CenterCell != null && item.OverlappingCells != null && item.OverlappingCells.Count > 0)
        {
            PersonManager.ScatterPatientsAroundGridItem(item);
            StaffManager.Instance.ScatterPatientsAroundGridItem(item);
        }

        int region = item.CenterCell != null ? item.CenterCell.BlockRegion : -1;
        PathManager.Instance.GridStateChanged(region);
    }

    #endregion
}
