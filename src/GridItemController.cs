using UnityEngine;

/// <summary>
/// The scene side of a grid item (room or prop): the pooled base object that carries the item's
/// collider, its model (children of ModelObject), the interaction marker and the movement arrows.
/// It runs the item's UpdateStep every frame, follows the item's position, tints the model while
/// the item is being placed, and passes taps on its collider on to the item.
/// </summary>
public abstract class GridItemController : MonoBehaviour, IGridItemController, IInfoObject
{
    /// <summary>
    /// Parent of the item's model objects.
    /// </summary>
    public GameObject ModelObject;
    /// <summary>
    /// Ground marker of the cell where people interact with the item, shown while it is placed.
    /// </summary>
    public GameObject InteractionMesh;
    /// <summary>
    /// Arrows shown around the item while it is placed or moved.
    /// </summary>
    public GameObject MovementArrows;
    /// <summary>
    /// The item's collider, on a child of the base object; it is a unit box scaled to the item's
    /// size.
    /// </summary>
    public Collider ItemCollider;

    private const float SelectionHighlightTime = 0.5f;

    private static readonly Color ValidPlacementColor = new Color(0.6f, 1f, 0.6f, 1f);
    private static readonly Color InvalidPlacementColor = new Color(1f, 0.5f, 0.5f, 1f);

    private GridItem gridItem;
    private bool isBeingPlaced;

    public GridItem GridItem
    {
        get { return gridItem; }
    }

    protected Collider Collider
    {
        get
        {
            if (ItemCollider == null)
            {
                ItemCollider = GetComponentInChildren<Collider>(true);
            }
            return ItemCollider;
        }
    }

    public virtual void Init(GridItem gridItem)
    {
        this.gridItem = gridItem;
        isBeingPlaced = false;

        if (gridItem == null)
        {
            return;
        }

        gameObject.name = gridItem.GetDebugDesc();
        InitItemModel();

        if (gridItem.CenterCell != null)
        {
            UpdateModelPosition(gridItem.Position);
        }

        if (GameStateManager.IsVisitingHospital)
        {
            SetColliderLayer((int)LayerManager.GetInactiveObjectsLayer());
        }
        else
        {
            SetColliderLayer((int)LayerManager.GetDraggableObjectsLayer());
        }
    }

    protected virtual void InitItemModel()
    {
        UpdateInteractionMesh();
        UpdateMovementArrows();
    }

    /// <summary>
    /// Gives the pooled model objects under ModelObject back to their pools; other children of the
    /// base object's model stay.
    /// </summary>
    protected virtual void DestroyModel()
    {
        if (ModelObject == null)
        {
            return;
        }

        for (int i = ModelObject.transform.childCount - 1; i >= 0; i--)
        {
            Transform child = ModelObject.transform.GetChild(i);
            MonoPoolObject pooledModel = child.GetComponent<MonoPoolObject>();
            if (pooledModel != null)
            {
                child.SetParent(null, false);
                pooledModel.ReturnToPool();
            }
        }
    }

    /// <summary>
    /// The item is gone: its model goes back to the pools and so does the base object.
    /// </summary>
    public void Destroy()
    {
        CancelInvoke();
        DestroyModel();
        gridItem = null;
        isBeingPlaced = false;

        MonoPoolObject poolObject = gameObject.GetComponent<MonoPoolObject>();
        if (poolObject != null)
        {
            poolObject.ReturnToPool();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public GameObject GetGameObject()
    {
        return gameObject;
    }

    protected virtual void Update()
    {
        UpdateStep(Time.deltaTime);
    }

    public virtual void UpdateStep(float deltaTime)
    {
        if (!GameLoopController.ShouldRunUpdate())
        {
            return;
        }

        if (gridItem != null)
        {
            gridItem.UpdateStep(deltaTime);
        }
    }

    /// <summary>
    /// Width of the item in cells, used to size the movement arrows.
    /// </summary>
    protected virtual int GetItemCellSize()
    {
        return 1;
    }

    public virtual void UpdateModelPosition(Vector3 position)
    {
        transform.position = position;
        UpdateInteractionMesh();
        UpdateMovementArrows();
    }

    /// <summary>
    /// Free shows the item normally; ValidPlacement marks it as being placed.
    /// </summary>
    public void PaintGridItem(ItemPlacementState state)
    {
        isBeingPlaced = state != ItemPlacementState.Free;

        // an item being placed is tinted green where it may stay and red where it may not
        Color color = Color.white;
        if (isBeingPlaced && gridItem != null)
        {
            color = gridItem.IsPositionValid ? ValidPlacementColor : InvalidPlacementColor;
        }

        SpriteRenderer[] renderers = GetComponentsInChildren<SpriteRenderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].color = color;
        }

        UpdateInteractionMesh();
        UpdateMovementArrows();
    }

    #region Interaction mesh and arrows

    protected virtual bool ShouldDisplayInteractionMesh()
    {
        return false;
    }

    protected virtual void UpdateInteractionMeshPosition()
    {
    }

    private void UpdateInteractionMesh()
    {
        if (InteractionMesh == null)
        {
            return;
        }

        bool display = isBeingPlaced && gridItem != null && ShouldDisplayInteractionMesh();
        InteractionMesh.SetActive(display);
        if (display)
        {
            UpdateInteractionMeshPosition();
        }
    }

    protected virtual bool ShouldShowMovementArrows()
    {
        return isBeingPlaced && gridItem != null;
    }

    private void UpdateMovementArrows()
    {
        if (MovementArrows == null)
        {
            return;
        }

        bool display = ShouldShowMovementArrows();
        MovementArrows.SetActive(display);
        if (display)
        {
            float size = GetItemCellSize();
            MovementArrows.transform.localScale = new Vector3(size, 1f, size);
        }
    }

    #endregion

    #region Collider

    public void SetColliderSize(Vector3 size)
    {
        if (Collider == null || Collider.transform == transform)
        {
            return;
        }

        Collider.transform.localScale = size;
        Collider.transform.localPosition = new Vector3(0f, size.y / 2f, 0f);
    }

    public void SetColliderLayer(int layer)
    {
        if (Collider != null)
        {
            Collider.gameObject.layer = layer;
        }
    }

    public void RotateCollider(Vector3 rotation)
    {
        if (Collider != null)
        {
            Collider.transform.Rotate(rotation);
        }
    }

    #endregion

    #region Selection

    /// <summary>
    /// Outlines the model for a moment to show that it was selected.
    /// </summary>
    public void HighlightObjectSelection()
    {
        ToggleOutlines(true);
        CancelInvoke("RemoveSelectionHighlight");
        Invoke("RemoveSelectionHighlight", SelectionHighlightTime);
    }

    public void RemoveSelectionHighlight()
    {
        ToggleOutlines(false);
    }

    private void ToggleOutlines(bool flag)
    {
        cakeslice.Outline[] outlines = GetComponentsInChildren<cakeslice.Outline>(true);
        for (int i = 0; i < outlines.Length; i++)
        {
            outlines[i].enabled = flag;
        }
    }

    #endregion

    #region IInfoObject

    public string GetName()
    {
        return gridItem != null ? gridItem.GetName() : string.Empty;
    }

    public string GetShortName()
    {
        return gridItem != null ? gridItem.GetShortName() : string.Empty;
    }

    public string GetShortDescription()
    {
        return gridItem != null ? gridItem.GetShortDescription() : string.Empty;
    }

    public string GetLongDescription()
    {
        return gridItem != null ? gridItem.GetLongDescription() : string.Empty;
    }

    public string GetDebugDesc()
    {
        return gridItem != null ? gridItem.GetDebugDesc() : name;
    }

    public Vector3 GetPosition()
    {
        return transform.position;
    }

    public bool DetailsSelected()
    {
        return gridItem != null && gridItem.DetailsSelected();
    }

    public void DetailsDeselected()
    {
        if (gridItem != null)
        {
            gridItem.DetailsDeselected();
        }
    }

    public GridItem GetGridItem()
    {
        return gridItem;
    }

    public Person GetPerson()
    {
        return null;
    }

    #endregion
}
