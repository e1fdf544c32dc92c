/*
 * Scene controller for a placed room. It parents the room under the room root, sizes its collider
 * to the footprint, shows the door wall panel and flipped text according to rotation, rotates prop
 * models, slides the door open and closed, and places the interaction mesh at the exit. The panel
 * and text objects are found by name in the model and cached, and DestroyModel clears those caches
 * so a new model is searched. Each update reapplies panel visibility, except while the room is
 * being relocated, is under construction, or is a reception.
 */
using System.Collections;
using UnityEngine;

public class RoomController : GridItemController, IRoomController {
    private Room room;

    private GameObject doorObject;
    private IEnumerator doorSlideCoroutine;

    private GameObject doorWallPanel;
    /// <summary>
    /// The name comes from the cell width: a width of 3 gives "door_3x3". While the object is not
    /// found, the search repeats on every access.
    /// </summary>
    public GameObject DoorWallPanel {
        get {
            if (doorWallPanel == null && room != null) {
                string objectname = string.Format("door_{0}x{0}", room.CellWidth);
                if (ModelObject != null) {
                    Transform t = ModelObject.transform.FindDeepChild(objectname);
                    if (t != null) {
                        doorWallPanel = t.gameObject;
                    }
                }
            }
            return doorWallPanel;
        }
    }

    public const string FlippedTextObjectName = "flipped_text";

    private GameObject flippedText;
    GameObject FlippedText
    {
        get {
            if (flippedText == null && ModelObject != null) {
                Transform t = ModelObject.transform.FindDeepChild(FlippedTextObjectName);

                if (t != null) {
                    flippedText = t.gameObject;
                }
            }
            return flippedText;
        }
    }

    public override void Init(GridItem gridItem) {
        room = gridItem as Room;

        if (room != null) {
            if (GameController.Instance.RoomParent != null) {
                this.transform.parent = GameController.Instance.RoomParent.transform;
            }
        }

        base.Init(gridItem);
    }

    protected override void InitItemModel() {
        if (room != null) {
            // The collider spans width by height cells and is 1 unit tall.
            SetColliderSize(new Vector3(room.CellWidth, 1, room.CellHeight));
        }

        base.InitItemModel();
    }

    protected override void DestroyModel() {
        base.DestroyModel();
        // Clearing the cached objects makes the getters search the next model.
        doorWallPanel = null;
        flippedText = null;
    }

    public override void UpdateStep(float deltaTime) {
        base.UpdateStep(deltaTime);
        // The base step still runs while the loop is paused; only the wall panel logic is skipped.
        if( !GameLoopController.ShouldRunUpdate() ) { return; }

        if (ShouldHideWallPanel()) {
            ToggleRoomWallPanel();
        }
    }

    protected override int GetItemCellSize() {
        if (room != null) {
            return room.CellWidth;
        }
        // Falls back to a cell size of 1 when the item is not a room.
        return 1;
    }

    public void RoomUpgraded() {
        // Invoked by method name after 0.01 s, so DelayedPropHandling must keep that exact name.
        Invoke("DelayedPropHandling", 0.01f);
    }

    /// <summary>
    /// Resets the prop model rotations later in the frame, so the doorway stays right after repeated rotations.
    /// </summary>
    public void DelayedPropHandling() {
        if (room == null) {
            return;
        }

        RotatePropModels();
    }

    public void RotatePropModels() {
        if (room == null) {
            return;
        }

        if (room.RoomEntrance == null) {
            Debug.LogError("Cannot rotate props in this.room " + this.GetDebugDesc() + " because the this.room entrance is null!");
            return;
        }

        for (int ii = 0; ii < room.RoomProps.Count; ii++) {
            if (room.RoomProps[ii] != null) {
                room.RoomProps[ii].PropController.RotateRoomPropModel(room.CurrentItemRotation);
            }
        }

        // The flipped text is shown for every rotation except NONE and DOWN.
        bool active = room.CurrentItemRotation != ItemRotation.NONE && room.CurrentItemRotation != ItemRotation.DOWN;
        StartCoroutine(DelayedTextFlip(active, 0.01f));
    }

    private void ToggleFlippedText(bool active) {
        if (FlippedText != null) {
            FlippedText.gameObject.SetActive(active);
        }
    }

    private IEnumerator DelayedTextFlip(bool active, float delay) {
        yield return new WaitForSeconds(delay);
        ToggleFlippedText(active);
    }

    private bool GetDoorWallPanelVisibility() {
        // The panel is visible only for LEFT and DOWN.
        return room.CurrentItemRotation == ItemRotation.LEFT
            || room.CurrentItemRotation == ItemRotation.DOWN;
    }

    public void ToggleRoomWallPanel() {
        if (room == null) {
            return;
        }

        bool active = GetDoorWallPanelVisibility();
        // SetActive is called only when the state differs, because this runs on every update.
        if (DoorWallPanel != null && DoorWallPanel.activeSelf != active) {
           DoorWallPanel.gameObject.SetActive(active);
        }
    }

    private bool ShouldHideWallPanel() {
        return room != null
            && !room.IsBeingRelocated
            && !room.IsUnderConstruction
            && room.RoomType != RoomType.Reception;
    }

    public void SetRoomDoor(GameObject door) {
        if (door == null) {
            return;
        }
        Transform t = door.transform.FindDeepChild("door_glass");
        if (t == null) {
            return;
        }
        doorObject = t.gameObject;
    }

    public void AnimateRoomDoors() {
        if (doorObject != null) {
            AnimateSlidingDoor();
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.DoorSlide, -1f, doorObject.transform.position);
        }
    }

    public void AnimateSlidingDoor() {
        // Stops any running slide so two coroutines don't fight over the position. The new slide
        // then starts from wherever the door currently is.
        if (doorSlideCoroutine != null) {
            StopCoroutine(doorSlideCoroutine);
        }

        // Opening starts from the current local position, but closing always returns to
        // Vector3.zero.
        Vector3 start = doorObject.transform.localPosition;
        Vector3 target = new Vector3(1.0f, 0, 0);
        float openDuration = 0.25f;
        float stayOpenDuration = 0.5f;
        float closeDuration = 0.5f;

        doorSlideCoroutine = DoorAnimationCoroutine(start, target, openDuration, stayOpenDuration, closeDuration);
        StartCoroutine(doorSlideCoroutine);
    }

    private IEnumerator DoorAnimationCoroutine(Vector3 start, Vector3 target, float openDuration, float stayOpenDuration, float closeDuration) {
        float elapsedTime = 0;

        // Using <= lets the factor reach about 1. At 60 fps a 0.25 s open takes about 15 frames,
        // and the door is then snapped exactly to target.
        while (elapsedTime <= openDuration) {
            float lerpFactor = elapsedTime / openDuration;
            Vector3 newPos = Vector3.Lerp(start, target, lerpFactor);
            if (doorObject == null) {  // Handles cases where the room object might get deleted in mid-animation
                yield break;
            }
            doorObject.transform.localPosition = newPos;
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        if (doorObject == null) {
            yield break;
        }
        doorObject.transform.localPosition = target;

        // This pause uses scaled time, so it stretches or stops with Time.timeScale.
        yield return new WaitForSeconds(stayOpenDuration);

        elapsedTime = 0;
        while (elapsedTime <= closeDuration) {
            float lerpFactor = elapsedTime / closeDuration;
            Vector3 newPos = Vector3.Lerp(target, Vector3.zero, lerpFactor);
            if (doorObject == null) {  // Handles cases where the room object might get deleted in mid-animation
                yield break;
            }
            doorObject.transform.localPosition = newPos;
            elapsedTime += Time.deltaTime;
            yield return null;
        }
    }

    protected override void UpdateInteractionMeshPosition() {
        // place interaction mesh at the entrance of the room
        if (room != null && room.DesiredExit != null) {
            InteractionMesh.transform.position = room.DesiredExit.Position;

            // The mesh is wider along x for DOWN and NONE, and wider along z for other rotations.
            if (room.CurrentItemRotation == ItemRotation.DOWN || room.CurrentItemRotation == ItemRotation.NONE) {
                InteractionMesh.transform.localScale = new Vector3(0.3f, 0, 0.1f);
            } else {
                InteractionMesh.transform.localScale = new Vector3(0.1f, 0, 0.3f);
            }
        }

        base.UpdateInteractionMeshPosition();
    }

    protected override bool ShouldDisplayInteractionMesh() {
        return room != null && room.DesiredExit != null;
    }

    public override void UpdateModelPosition(Vector3 position) {
        base.UpdateModelPosition(position);

        if (room == null) { return; }

        // After the room moves, each prop refreshes its renderer.
        for (int i = 0; i < room.RoomProps.Count; i++) {
            Prop prop = room.RoomProps[i];
            if (prop != null && prop.PropController != null) {
                prop.PropController.UpdateModelRenderer();
            }
        }
    }
}
