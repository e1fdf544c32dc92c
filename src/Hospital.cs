using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hospital being played, a component of the hospital scene. CreateHospital builds the grid
/// (blocks, cells, pathways) and the scene services that draw on it; InitHospital fills it from
/// DataContainer, the save remembered at login or the hospital being visited, or from the
/// starting layout for a hospital without a save. The static Create* methods place saved rooms and
/// props on the grid. ClearHospital empties the hospital so that another one can be loaded, and
/// DestroyHospital also drops the pooled scene objects when the hospital scene closes.
/// </summary>
public class Hospital : MonoBehaviour
{
    private static Hospital instance;

    /// <summary>
    /// The save the next InitHospital loads: the player's own hospital, or the one being visited.
    /// </summary>
    public static HospitalContainer DataContainer;

    /// <summary>
    /// The player's own hospital as it was when a visit to another hospital began; loaded again
    /// on return.
    /// </summary>
    private static HospitalContainer ownHospitalContainer;

    private GridCell hospitalEntrance;

    /// <summary>
    /// True from CreateHospital until the hospital is cleared: the grid and the scene services
    /// built on it exist.
    /// </summary>
    private static bool isHospitalCreated;

    public static Hospital Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<Hospital>();
            }
            return instance;
        }
    }

    /// <summary>
    /// The cell where people enter and leave the hospital.
    /// </summary>
    public GridCell HospitalEntrance
    {
        get { return hospitalEntrance; }
    }

    /// <summary>
    /// Makes the container the hospital that the next load shows. When it is a hospital to visit,
    /// the player's own hospital is kept first, so returning brings it back as it was.
    /// </summary>
    public static void RememberHospitalContainer(HospitalContainer container)
    {
        if (GameStateManager.IsVisitingHospital && ownHospitalContainer == null && Instance != null)
        {
            ownHospitalContainer = HospitalContainer.CompleteHospitalToContainer();
        }

        DataContainer = container;
    }

    #region Building

    /// <summary>
    /// Builds the grid of the current grid definition and the services placed on it.
    /// </summary>
    public void CreateHospital()
    {
        // what is left of a hospital that was not cleared goes first
        if (isHospitalCreated)
        {
            ClearHospital();
        }

        GridDefinition definition = GridDefinition.GetCurrentGridDefinition();
        GridManager.Instance.CreateGrid(definition);
        GridManager.Instance.ResetGrid();

        hospitalEntrance = GridManager.Instance.GetGridCell(definition.HospitalEntranceCoords);

        PathManager.Instance.Init();
        RoomWallManager.Init();
        PatientThoughtDisplayManager.Instance.Init();

        if (VFXManager.Instance != null)
        {
            VFXManager.Instance.Init();
        }

        isHospitalCreated = true;
    }

    /// <summary>
    /// Loads the remembered hospital onto the grid: rooms, props, people and the hospital's data.
    /// </summary>
    public void InitHospital()
    {
        if (!GameStateManager.IsVisitingHospital && ownHospitalContainer != null)
        {
            DataContainer = ownHospitalContainer;
            ownHospitalContainer = null;
        }

        HospitalContainer container = DataContainer;
        if (container == null)
        {
            container = CreateStartingHospitalContainer();
        }

        InitHospitalManagers();
        ReserveSavedItemIds(container);
        PrepareHiringLists(container);
        container.InitHospital(this);

        // a hospital without quest progress begins with the starting quests
        if (!GameStateManager.IsVisitingHospital && container.PlayerQuests == null)
        {
            QuestManager.InitStartingQuest();
        }

        GridManager.Instance.FindAllReachableCells();
        PathManager.Instance.GridStateChanged();

        // the illnesses that the loaded rooms can treat
        IllnessManager.UpdateHospitalCurableIllnesses();
    }

    /// <summary>
    /// Gives the warehouse and the managers of the hospital's staff, gifts, research, stores, paints, comments,
    /// quests, illnesses, statistics and special patient generators their starting state, which the save then fills.
    /// </summary>
    private static void InitHospitalManagers()
    {
        // the starting storage and production slots, which the saved warehouse then adds to
        Warehouse.PlayerWarehouse = new Warehouse();
        StaffManager.Instance.Init();
        GiftManager.Instance.Init();
        ResearchCraftManager.Instance.Init();
        WarehouseDailyStore.Instance.Init();
        BlueprintStore.Instance.Init();
        PaintShop.Instance.Init();
        PatientCommentManager.Instance.Init();
        PatientThoughtManager.Instance.Init();
        QuestManager.Init();
        TreatmentManager.Init();
        IllnessManager.Init();
        SpecialSymptomManager.Init();
        PlayerStatsManager.Init();
        SpecialPatientGenerator.InitGenerators();
    }

    /// <summary>
    /// Hiring lists kept in the save are loaded into empty lists; without saved lists new ones
    /// are drawn when first needed.
    /// </summary>
    private static void PrepareHiringLists(HospitalContainer container)
    {
        HospitalPeopleContainer people = container.People;
        if (people != null && (people.HiringListDoctors != null || people.HiringListHandymen != null))
        {
            StaffHiringManager.InitHiringManager();
        }
        else
        {
            StaffHiringManager.ClearHiringLists();
        }
    }

    /// <summary>
    /// Makes the ids given to new items (e.g. the props of the loaded rooms) and new persons start
    /// above every id in the save, so they cannot clash with those loaded later.
    /// </summary>
    private static void ReserveSavedItemIds(HospitalContainer container)
    {
        HospitalPeopleContainer people = container.People;
        if (people != null)
        {
            foreach (IEnumerable<PersonContainer> persons in new IEnumerable<PersonContainer>[] { people.Patients, people.Doctors, people.Handymen })
            {
                foreach (PersonContainer person in persons ?? new PersonContainer[0])
                {
                    if (person != null && person.ItemId >= Person.IdGenerator)
                    {
                        Person.IdGenerator = person.ItemId + 1;
                    }
                }
            }
        }

        if (container.StaticItems == null)
        {
            return;
        }

        long maxId = 0;
        if (container.StaticItems.Rooms != null)
        {
            for (int i = 0; i < container.StaticItems.Rooms.Count; i++)
            {
                if (container.StaticItems.Rooms[i] != null && container.StaticItems.Rooms[i].ItemId > maxId)
                {
                    maxId = container.StaticItems.Rooms[i].ItemId;
                }
            }
        }

        if (container.StaticItems.Props != null)
        {
            for (int i = 0; i < container.StaticItems.Props.Count; i++)
            {
                if (container.StaticItems.Props[i] != null && container.StaticItems.Props[i].ItemId > maxId)
                {
                    maxId = container.StaticItems.Props[i].ItemId;
                }
            }
        }

        if (maxId >= Room.IdGenerator)
        {
            Room.IdGenerator = (int)maxId + 1;
        }
    }

    /// <summary>
    /// A new hospital: the starting layout when the game ships one, otherwise an empty hospital
    /// with the initially opened region.
    /// </summary>
    private static HospitalContainer CreateStartingHospitalContainer()
    {
        TextAsset startingLayout = ResourcesManager.Instance.StartingLayoutAsset;
        if (startingLayout != null)
        {
            HospitalContainer layout = HospitalContainer.LoadHospitalDataFromString(startingLayout.text);
            if (layout != null)
            {
                return layout;
            }
        }

        GridDefinition definition = GridManager.Instance.CurrentGridDefinition;
        GridRegionDefinition region = definition.GetRegionById(definition.GetInitiallyOpenedRegion());

        HospitalStaticContainer staticItems = new HospitalStaticContainer();
        staticItems.UnlockedBlocks = region != null ? new List<int>(region.GridBlocks) : new List<int>();
        staticItems.Rooms = new List<RoomContainer>();
        staticItems.Props = new List<PropContainer>();
        staticItems.StoredRooms = new List<StoredRoomContainer>();

        HospitalContainer container = new HospitalContainer();
        container.StaticItems = staticItems;
        return container;
    }

    #endregion

    #region Clearing

    /// <summary>
    /// Empties the hospital: people, rooms, props, walls, filth, the grid and the hospital's data,
    /// so that CreateHospital and InitHospital can load another one.
    /// </summary>
    public static void ClearHospital()
    {
        if (GameController.Instance != null)
        {
            GameController.Instance.RevertToIdle();
        }

        PersonManager.ClearPatients();
        StaffManager.Instance.ClearStaff();
        RoomManager.ClearRooms();
        PropManager.ClearProps();
        RoomWallManager.ClearRoomWalls();
        FilthManager.Clear();

        PatientThoughtManager.Instance.ClearThoughts();
        PatientBlockerManager.Instance.ClearBlockers();
        HospitalAlertManager.Instance.ClearAlerts();
        PatientGenerator.Instance.ClearGenerator();
        CityPatientGroupManager.Instance.Clear();

        // gifts, research, stores and quests start anew in InitHospital
        Warehouse.PlayerWarehouse.ClearWarehouse();
        HospitalGlobalEffects.Instance.Clear();
        IllnessManager.Clear();
        PlayerStatsManager.Clear();
        PremiumSubManager.Clear();

        if (isHospitalCreated)
        {
            PatientThoughtDisplayManager.Instance.ClearThoughtBubbles();
            DestroyGrid();
            isHospitalCreated = false;
        }

        if (Instance != null)
        {
            Instance.hospitalEntrance = null;
        }
    }

    /// <summary>
    /// Clears the hospital and releases the pooled objects of the hospital scene; the player's own
    /// hospital kept for a visit is forgotten.
    /// </summary>
    public static void DestroyHospital()
    {
        bool wasCreated = isHospitalCreated;
        ClearHospital();

        if (wasCreated && !HossimSettings.IsTesting)
        {
            if (VFXManager.Instance != null)
            {
                VFXManager.Instance.Clear();
            }
            ResourcesManager.Instance.Clear();
        }

        ownHospitalContainer = null;
        instance = null;
    }

    private static void DestroyGrid()
    {
        List<GridBlock> blocks = BlockManager.Instance.GridBlocks;
        if (blocks != null)
        {
            for (int i = 0; i < blocks.Count; i++)
            {
                IGridBlockObject blockObject = blocks[i] != null ? blocks[i].BlockGameObject : null;
                if (blockObject is UnityEngine.Object sceneObject)
                {
                    // a scene object already destroyed with its scene is skipped
                    if (sceneObject != null)
                    {
                        blockObject.Destroy();
                    }
                }
                else if (blockObject != null)
                {
                    blockObject.Destroy();
                }
            }
        }

        GridManager.Instance.DestroyGrid();
        BlockManager.Instance = null;
        PathManager.Instance.Init();
    }

    #endregion

    #region Creating saved items

    /// <summary>
    /// Places a finished room from a save: open, with its props and at its level.
    /// </summary>
    public static Room CreateRoom(RoomType roomType, Vector2 gridCoords, ItemRotation rotation, long id, int level)
    {
        GridCell cell = GridManager.Instance.GetGridCell(gridCoords);
        if (cell == null)
        {
            return null;
        }

        Room room = RoomManager.CreateNewRoom(roomType);
        SetLoadedItemId(room, id);
        room.SetRoomRotation(rotation);
        room.Level = level;

        room.SetItemPosition(cell);
        room.FixPosition();
        room.FinishRoomPlacement();

        return room;
    }

    /// <summary>
    /// Places a room under construction from a save, with the saved construction times.
    /// </summary>
    public static Room CreateConstructionSite(RoomType roomType, Vector2 gridCoords, ItemRotation rotation, long startTime, long endTime, long id)
    {
        GridCell cell = GridManager.Instance.GetGridCell(gridCoords);
        if (cell == null)
        {
            return null;
        }

        Room room = RoomManager.CreateNewRoom(roomType);
        SetLoadedItemId(room, id);
        room.SetRoomRotation(rotation);

        room.SetItemPosition(cell);
        room.FixPosition();
        room.InitConstruction();
        room.ConstructionTimer = new TimeObject(TimeManager.UnixTimeStampToDateTime(startTime), TimeManager.UnixTimeStampToDateTime(endTime));
        room.SetLayer((int)LayerManager.GetClickableObjectsLayer(), false);

        return room;
    }

    /// <summary>
    /// Places a corridor prop from a save.
    /// </summary>
    public static Prop CreateProp(PropType propType, Vector2 gridCoords, ItemRotation rotation, int modelVariation, long id)
    {
        Prop prop = PropManager.CreateNewProp(propType, modelVariation);
        SetLoadedItemId(prop, id);
        prop.SetRotation(rotation);

        GridCell cell = GridManager.Instance.GetGridCell(gridCoords);
        if (cell == null)
        {
            Debug.LogError("Couldn't place " + prop.GetDebugDesc() + ": no cell at " + gridCoords);
            return prop;
        }

        prop.SetItemPosition(cell);
        prop.FixPosition();
        prop.SetLayer((int)LayerManager.GetClickableObjectsLayer(), false);

        return prop;
    }

    /// <summary>
    /// Gives a loaded item its saved id and keeps new ids above every loaded one.
    /// </summary>
    private static void SetLoadedItemId(GridItem item, long id)
    {
        if (id <= 0)
        {
            return;
        }

        item.ChangeItemId(id);
        if (id >= Room.IdGenerator)
        {
            Room.IdGenerator = (int)id + 1;
        }
    }

    #endregion
}
