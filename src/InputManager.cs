/***********************
 * InputManager
 * 
 * Responsible for getting input from the player and 
 * relaying those to other parts of the game.
 * 
 * Input : Player Finger Presses
 * 
 * Raycast onto game items
 * Select items based on item clicked on
 * 
 * Output : Done by invoking methods and relies on
 * other classes to execute logic
 */
using UnityEngine;
using Lean;

/// <summary>
/// Turns LeanTouch finger events into camera pans, item selection and item drags. OnFingerDown
/// picks a DragMode, LateUpdate applies the dragging finger's motion in that mode each frame, and
/// OnFingerUp ends it. Taps select items or return to idle, and a held finger can start relocating
/// an item. isFingerDown records that the press started over the world rather than the GUI, and it
/// gates taps and hold progress.
/// </summary>
public class InputManager : MonoBehaviour
{
    /// <summary>
    /// Sets how LateUpdate uses the dragging finger: Camera pans the view, GridItemDrag moves the
    /// item being placed or moved, and None does nothing.
    /// </summary>
    public enum DragMode
    {
        None,
        Camera,
        GridItemDrag
    }

    private static InputManager instance;

    private LeanFinger draggingFinger = null;
	private bool isFingerDown = false;
	public DragMode CurrentInputMode = DragMode.None;
    public GridCell SelectedCell = null;

    public static InputManager Instance
	{
		get
		{
			if (instance == null)
			{
				// The first lookup scans the scene and caches the result. It stays null while no
				// InputManager exists.
				instance = FindObjectOfType<InputManager>();
			}
			return instance;
		}
	}

    public GridItem CurrentGridItem
    {
        get
        {
            // Returns the current room during room movement or placement, the current prop during
            // prop states, and otherwise null. Several handlers treat a non-null value as a sign
            // that an item is being moved.
            if (GameStateManager.Instance.CurrentGameState == GameState.RoomMovement ||
                GameStateManager.Instance.CurrentGameState == GameState.RoomPlacement)
            {
                return GameController.Instance.CurrentRoom;
            }

			if (GameStateManager.Instance.CurrentGameState == GameState.PropMovement ||
				GameStateManager.Instance.CurrentGameState == GameState.PropPlacement)
			{
				return GameController.Instance.CurrentProp;
			}

			return null;
        }
    }

    protected virtual void OnEnable()
    {
        UpdateAllowedInput();
    }

    protected virtual void OnDisable()
    {
        ClearAllowedInput();
    }

    public void UpdateAllowedInput()
    {
        // Clearing first keeps a handler from being added twice when this is called again, which
        // would run it twice per event.
        ClearAllowedInput();

        if (GameStateManager.IsVisitingHospital)
        {
            // While visiting a hospital only down and up are hooked, so the player can pan the
            // camera but cannot tap, hold or select.
            LeanTouch.OnFingerDown += OnFingerDown;
            LeanTouch.OnFingerUp += OnFingerUp;
        }
        else
        {
            LeanTouch.OnFingerDown += OnFingerDown;
            LeanTouch.OnFingerUp += OnFingerUp;
            LeanTouch.OnFingerTap += OnFingerTap;
			LeanTouch.OnFingerHeldDown += FingerHeldDown;
			LeanTouch.OnFingerSet += FingerSet;
		}
	}

    public void ClearAllowedInput()
    {
        // Removing a handler that was never added has no effect in C#, so this can run before any
        // subscription.
        LeanTouch.OnFingerDown -= OnFingerDown;
        LeanTouch.OnFingerUp -= OnFingerUp;
        LeanTouch.OnFingerTap -= OnFingerTap;
        LeanTouch.OnFingerHeldDown -= FingerHeldDown;
        LeanTouch.OnFingerSet -= FingerSet;
    }

    protected virtual void LateUpdate()
    {
        // LateUpdate runs after the frame's other updates, and the finger's frame delta is applied
        // once here.
        if (draggingFinger != null)
        {
            if (CurrentInputMode == DragMode.Camera)
            {
                CameraManager.Instance.ProcessCameraFinger(draggingFinger.DeltaScreenPosition);
            }
            else if (CurrentInputMode == DragMode.GridItemDrag)
            {
                MoveSelectedGridItem();
            }
        }
    }

    private void MoveSelectedGridItem()
    {
        if (CurrentGridItem == null)
        {
            return;
        }

        GridCell cell = GetGridCellUnderFinger(draggingFinger);
        if (cell == null)
        {
            return;
        }

        // When the item does not fit on the cell under the finger, it is moved to the nearest cell
        // where it does.
        if (!GameController.Instance.CanItemFitOntoCell(CurrentGridItem, cell))
        {
            cell = CurrentGridItem.GetNearestValidCell(cell.Position);
        }

        GameController.Instance.MoveGridItemToCell(CurrentGridItem, cell, false);

        // The movement bar is repositioned to follow the item after each move.
        UIController.Instance.UpdateMovementBarPosition(CurrentGridItem.GridItemController.GetGameObject());
    }

    public void OnFingerTap(LeanFinger finger)
    {

        // A tap is ignored over the GUI, without a matching world press, or with more than one
        // finger down.
        if (finger.IsOverGui || !isFingerDown || LeanTouch.Fingers.Count > 1)
        {
            return;
        }

        if (GameStateManager.IsVisitingHospital)
        {
            return;
        }

        GridCell cell = GetGridCellUnderFinger(finger);
        // SelectedCell is updated on each handled tap and may be null when no grid is under the
        // finger.
        SelectedCell = cell;
        int clickableMask = LayerMask.GetMask(LayerManager.ClickableLayerName);
        GameObject objHit = RaycastFinger(finger, clickableMask);
        if (objHit != null)
        {
            IInfoObject clickableObject = objHit.GetComponentInParent<IInfoObject>();
            if (clickableObject != null)
            {
                // An object can be both selectable and tappable, so both branches may run for one
                // hit.
                if (TryToSelectItem(clickableObject))
                {
                    UIController.Instance.UpdateUIState();
                }
            }

            IEnvironmentInteract environItem = objHit.GetComponentInParent<IEnvironmentInteract>();
            if (environItem != null)
            {
                environItem.Tap();
            }
        }
        else
        {
            // Tapping empty space returns to idle unless an item is being placed or moved, so a
            // stray tap does not cancel placement.
            if (!GameController.Instance.IsPlacingOrMovingItem())
            {
                GameController.Instance.RevertToIdle();
                UIController.Instance.UpdateUIState();
            }
        }

        // This is cleared only after a handled tap; the early returns above leave it set.
        isFingerDown = false;
	}



    public void OnFingerDown(LeanFinger finger)
    {
		// Presses that start over the GUI reset the mode and clear isFingerDown, so the later tap
		// and hold handlers ignore them.
		if(finger.IsOverGui)
        {
            CurrentInputMode = DragMode.None;
            isFingerDown = false;
            return;
        }


        // A second finger switches to camera mode.
        if (LeanTouch.Fingers.Count > 1)
		{
			CurrentInputMode = DragMode.Camera;
		}
		else if (GameStateManager.IsVisitingHospital)
		{
			VisitingHospitalFingerDown(finger);
		}
		else
		{
			OwnHospitalFingerDown(finger);
		}

		// The dragging finger becomes the latest finger down, and any camera glide stops so the
		// drag takes over.
		draggingFinger = finger;
		isFingerDown = true;
		CameraManager.Instance.StopCameraGlide();
	}

	private void OwnHospitalFingerDown(LeanFinger finger)
    {
		int mask = LayerMask.GetMask(LayerManager.DraggableLayerName);
		GameObject objHit = RaycastFinger(finger, mask);

		if (objHit != null)
		{
			GridItemController controller = objHit.GetComponentInParent<GridItemController>();

			// Dragging an item starts only from a press on the item already being placed or moved.
			// Any other press pans the camera.
			if (CurrentGridItem != null && CurrentGridItem == controller.GridItem)
			{
				CurrentInputMode = DragMode.GridItemDrag;
				return;
			}
		}

		CurrentInputMode = DragMode.Camera;
    }

	private void VisitingHospitalFingerDown(LeanFinger finger)
	{
		CurrentInputMode = DragMode.Camera;
	}

	public void OnFingerUp(LeanFinger finger)
    {
		if (finger.IsOverGui)
		{
			return;
		}

		// Only lifting the dragging finger ends the drag. A camera drag lets the view glide on,
		// and the hold bar is cleared.
		if (finger == draggingFinger)
        {
            if (CurrentInputMode == DragMode.Camera)
			{
				CameraManager.Instance.ContinueCameraGlide();
			}
			draggingFinger = null;
			CurrentInputMode = DragMode.None;
			UIController.Instance.UpdateFingerHoldBar(null, 0);
        }
	}

	/// <summary>
	/// Runs each frame while a finger is down and fills the hold bar for a movable item under a
	/// still finger.
	/// </summary>
	private void FingerSet(LeanFinger finger)
    {
		if (!isFingerDown || finger.IsOverGui  || LeanTouch.Fingers.Count > 1)
		{
			return;
		}

		if (CurrentGridItem != null)
		{
			return;
		}

		float dragDist = finger.TotalDeltaMagnitude;
		// Moving 50 or more screen units since the press cancels the hold: a 30-unit move keeps
		// the bar, a 60-unit move clears it.
		if (dragDist >= 50f)
		{
			UIController.Instance.UpdateFingerHoldBar(null, 0);
			return;
		}

		int clickableMask = LayerMask.GetMask(LayerManager.ClickableLayerName);
		GameObject objHit = RaycastFinger(finger, clickableMask);
		if (objHit != null)
		{
			GridItem item = GetGridItemControllerFromHitObject(objHit);
			if (item != null && item.CanBeMoved())
			{
				// finger.Age, the time since the press, drives how full the bar is.
				UIController.Instance.UpdateFingerHoldBar(item.GridItemController.GetGameObject(), finger.Age);
			}
		}
	}

	/// <summary>
	/// Runs once a finger has been held long enough for LeanTouch to count it as held.
	/// </summary>
	private void FingerHeldDown(LeanFinger finger)
    {
		// A hold is ignored over the GUI, during an item drag, or with several fingers down.
		if (finger.IsOverGui || ((CurrentInputMode != DragMode.Camera && CurrentInputMode != DragMode.None) || LeanTouch.Fingers.Count > 1))
		{
			return;
		}

		if (CurrentGridItem != null)
		{
			return;
		}

		float dragDist = finger.TotalDeltaMagnitude;
		if (dragDist >= 50f)
		{
			return;
		}

		// Both clickable and draggable layers count for a hold, whereas a tap casts against
		// clickable only.
		LayerMask layerMask = LayerMask.GetMask(LayerManager.ClickableLayerName) | 
							  LayerMask.GetMask(LayerManager.DraggableLayerName);
		GameObject objHit = RaycastFinger(finger, layerMask);
		if (objHit != null)
		{
			GridItem item = GetGridItemControllerFromHitObject(objHit);
			if (item != null)
			{
				// A relocatable item is selected and set moving, and the mode switches to
				// GridItemDrag so LateUpdate drags it with this finger.
				if (GameController.Instance.CanBeginRelocatingItem(item))
				{
					if (TryToSelectItem(item))
					{
						GameController.Instance.BeginRelocatingItem(item);
						CurrentInputMode = DragMode.GridItemDrag;
					}
						
				}
				else if (TryToSelectItem(item) && HossimSettings.CenterCameraOverRooms && 
                    GameController.Instance.CurrentRoom != null && !GameController.Instance.CurrentRoom.ShouldDisplayMoneyNotification())
				{
					// Otherwise the item is only selected. The camera centers on the current room
					// when the setting allows it and the room shows no money notification.
					CameraManager.Instance.AnimateCameraOverTarget(GameController.Instance.CurrentRoom.Position, false);
				}
				UIController.Instance.UpdateFingerHoldBar(null, 0);
			}
		}
		// The UI state is refreshed after every hold that passes the checks above, even when
		// nothing was hit.
		UIController.Instance.UpdateUIState();
	}


    private GridItem GetGridItemControllerFromHitObject(GameObject hitObject)
    {
        if (hitObject == null)
        {
            return null;
        }

		GridItemController objHit = hitObject.GetComponentInParent<GridItemController>();
		if (objHit != null)
		{
			return objHit.GridItem;
		}

		PersonModelController hitPerson = hitObject.GetComponentInParent<PersonModelController>();
		if (hitPerson != null)
		{
			Person person = hitPerson.GetPerson();
			if (person != null)
			{
                Patient patient = person as Patient;
                // A seated patient stands for the prop they sit on, so holding the patient targets
                // that prop.
                if (patient != null && patient.IsSittingDown())
				{
                    return patient.CurrentTargetProp;
				}
			}
		}

        return null;
    }

	public GameObject RaycastFinger(LeanFinger finger, LayerMask mask)
	{
		Ray ray = finger.GetRay();
		// Returns the object of the nearest collider hit on the mask, with no distance limit, or
		// null.
		if (Physics.Raycast(ray, out RaycastHit hit, Mathf.Infinity, mask))
		{
			return hit.collider.gameObject;
		}
		return null;
	}

    private GridCell GetGridCellUnderFinger(LeanFinger finger)
	{
		Ray ray = finger.GetRay();
		RaycastHit hit = new RaycastHit();
		int gridMask = LayerMask.GetMask(LayerManager.GridLayerName);

		if (Physics.Raycast(ray, out hit, Mathf.Infinity, gridMask))
		{
            GridBlockObject blockObj = hit.collider.gameObject.GetComponentInParent<GridBlockObject>();

            if (blockObj != null)
            {
                // The grid block snaps the world hit point to one of its cells.
                return blockObj.Block.SnapToGrid(hit.point);
            }
        }
        return null;
	}

    private bool TryToSelectItem(IInfoObject infoItem)
    {
        if (infoItem == null)
        {
            return false;
        }

        // The tutorial UI can veto selection, so only allowed items reach DetailsTapped. The
        // result tells callers whether to refresh the UI.
        bool canSelect = UIController.Instance.TutorialUIController.CanSelectItem(infoItem);
        if (canSelect)
        {
            GameController.Instance.DetailsTapped(infoItem);
        }

        return canSelect;
    }
}
