/*
 * Moves and zooms the main orthographic camera: finger drags pan it but stop at boundary markers,
 * a pinch scales its size, and after a drag the last delta can carry on as a fading glide.
 * Animated moves and zooms run as coroutines whose handles are stored, so a new request stops the
 * running one of its kind. Gliding, animated moves and StopCameraGlide all share one movement
 * handle, so any of them cancels the others. The culling masks recorded in Start let the
 * render-layer switches be undone later, and a lazily found static instance gives other code
 * access.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lean;

public class CameraManager : MonoBehaviour
{
    private int defaultMainCameraMask;
    private int defaultUICameraMask;
    private Coroutine currentMovementAnim;
    private Coroutine currentZoomAnim;
    [SerializeField] private Vector3 previewPaintShopPosition;
    /// <summary>
    /// Holds the negated screen delta of the latest drag; ContinueCameraGlide reuses it as the
    /// per-frame glide step.
    /// </summary>
    private Vector2 cameraGlideDirection;

    public GameObject LeftCameraBoundary;
    public GameObject RightCameraBoundary;
    public GameObject TopCameraBoundary;
    public GameObject BottomCameraBoundary;

    public Camera UICamera;

    private float MinCameraSize = HossimSettings.MinZoomLevel;
    private float MaxCameraSize = HossimSettings.MaxZoomLevel;

    /// <summary>
    /// Added to the glide ratio each frame; at 0.08 the glide lasts 13 frames, since 0.08 × 13
    /// first reaches 1.
    /// </summary>
    [SerializeField] private float GlideFalloffRatio = 0.08f;
    /// <summary>
    /// Longest glide step allowed, in the same screen units as the drag delta.
    /// </summary>
    [SerializeField] private float MaxGlideMagnitude = 30f;

    static CameraManager instance;

    public static CameraManager Instance
    {
        get
        {
            // Found once on first access and cached; stays null if the scene has no CameraManager.
            if (instance == null)
            {
                instance = FindObjectOfType<CameraManager>();
            }
            return instance;
        }
    }

    private void Start()
    {
        // Stores the starting mask so ResetCameraCullMask can restore the main camera after the
        // culling switches.
        defaultMainCameraMask = Camera.main.cullingMask;
        if(UICamera != null)
        {
            defaultUICameraMask = UICamera.cullingMask;
        }
    }

    public void ProcessCameraFinger(Vector2 deltaScreenPos)
    {

        if (Camera.main == null)
            return;

        // Negating the delta makes the world follow the finger instead of moving against it.
        cameraGlideDirection = -deltaScreenPos;

        CameraDragMove(cameraGlideDirection);

        if (LeanTouch.PinchScale > 0)
        {
            // Dividing by the pinch scale zooms in when the fingers spread: a size of 10 and a
            // scale of 1.25 give 8, which is then clamped. The check above keeps this from
            // dividing by zero.
            float value = Camera.main.orthographicSize / LeanTouch.PinchScale;

            value = Mathf.Clamp(value, MinCameraSize, MaxCameraSize);
            Camera.main.orthographicSize = value;
        }

    }

    void CameraDragMove(Vector2 deltaMove)
    {
        if(!TutorialActionManager.CanMoveCamera())
        {
            return;
        }

        // Each marker blocks only motion further past it: when the left marker sits at or right of
        // screen centre, leftward movement is zeroed while the vertical component still applies.
        if (LeftCameraBoundary != null)
        {
            if (Camera.main.WorldToViewportPoint(LeftCameraBoundary.transform.position).x >= .5f && deltaMove.x < 0)
                deltaMove.x = 0;
        }

        if (RightCameraBoundary != null)
        {
            if (Camera.main.WorldToViewportPoint(RightCameraBoundary.transform.position).x <= .5f && deltaMove.x > 0)
                deltaMove.x = 0;
        }

        if (TopCameraBoundary != null)
        {
            if (Camera.main.WorldToViewportPoint(TopCameraBoundary.transform.position).y <= .5f && deltaMove.y > 0)
                deltaMove.y = 0;
        }

        if (BottomCameraBoundary != null)
        {
            if (Camera.main.WorldToViewportPoint(BottomCameraBoundary.transform.position).y >= .5f && deltaMove.y < 0)
                deltaMove.y = 0;
        }

        // Passes the possibly trimmed screen delta to LeanTouch.MoveObject, which moves the camera
        // transform.
        LeanTouch.MoveObject(Camera.main.transform, deltaMove);
    }


    public void AnimateCameraOverTarget(Vector3 worldPosition, bool instant = true)
    {
        if (currentMovementAnim != null)
        {
            StopCoroutine(currentMovementAnim);
        }

        Camera cam = Camera.main;
        // Projecting the target to the screen and back at depth 0 gives the point in the camera's
        // own plane that lies in line with the target, so an orthographic camera moved there
        // centres the target without changing its depth.
        Vector3 targetScreenPos = cam.WorldToScreenPoint(worldPosition);

        targetScreenPos.z = 0;

        Vector3 finalWorldTargetPos = cam.ScreenToWorldPoint(targetScreenPos);

        float time = .65f;
        // Instant is the default; with a time of 0 the coroutine skips its loop and snaps on its
        // first run.
        if (instant)
            time = 0f;
        currentMovementAnim = StartCoroutine(CameraMoveCoroutine(finalWorldTargetPos, time));


    }

    public void AnimateCameraZoom(float targetZoom, float seconds)
    {
        if (currentZoomAnim != null)
        {
            StopCoroutine(currentZoomAnim);
        }

        currentZoomAnim = StartCoroutine(CameraZoomCoroutine(targetZoom, seconds));
    }

    public void SetPreviewPaintShop()
    {
        AnimateCameraOverTarget(previewPaintShopPosition, false);
        // Moving and zooming out to the largest size over the same 0.65 seconds makes both finish
        // together.
        AnimateCameraZoom(MaxCameraSize, 0.65f);
    }

    #region Camera Gliding/Moving
    public void ContinueCameraGlide()
    {
        if (!TutorialActionManager.CanMoveCamera())
        {
            return;
        }

        if (currentMovementAnim != null)
        {
            StopCoroutine(currentMovementAnim);
        }

        Vector2 direction = cameraGlideDirection;
        // For example, a delta of (40, 30) has length 50 and is scaled down to (24, 18) with the
        // cap at 30.
        direction = Vector3.ClampMagnitude(direction, MaxGlideMagnitude);

        currentMovementAnim = StartCoroutine(CameraGlideCoroutine(direction));
    }

    IEnumerator CameraGlideCoroutine(Vector2 direction)
    {
        if (Camera.main == null)
            yield break;

        float currentRatio = 0;
        while(currentRatio < 1)
        {
            // The step shrinks linearly from the full delta to a floor of 0.1 of it; at ratio 0.48
            // it is 0.52 of the delta. Sending each step through CameraDragMove keeps the
            // boundaries and the tutorial gate in force.
            Vector2 currentDelta = direction * Mathf.Clamp(1 - currentRatio, 0.1f, 1f);
            CameraDragMove(currentDelta);
            currentRatio += GlideFalloffRatio;

            // Steps advance once per frame and are not scaled by frame time, so the glide distance
            // depends on the frame count.
            yield return null;
        }

        currentMovementAnim = null;

    }

    IEnumerator CameraMoveCoroutine(Vector3 targetPos, float time)
    {
        if (Camera.main == null)
            yield break;

        if (time > 0)
        {
            Vector3 startPos = Camera.main.transform.position;
            float elapsedtime = 0;

            while (elapsedtime < time)
            {
                // SmoothStep on each axis eases the move in and out; the loop ends before the
                // factor reaches 1, so the assignment after it lands exactly on the target.
                float factor = elapsedtime / time;
                float x = Mathf.SmoothStep(startPos.x, targetPos.x, factor);
                float y = Mathf.SmoothStep(startPos.y, targetPos.y, factor);
                float z = Mathf.SmoothStep(startPos.z, targetPos.z, factor);
                Vector3 lerpPos = new Vector3(x, y, z);
                Camera.main.transform.position = lerpPos;

                elapsedtime += Time.deltaTime;
                yield return null;
            }
        }
        Camera.main.transform.position = targetPos;

        currentMovementAnim = null;
    }

    IEnumerator CameraZoomCoroutine(float targetZoom, float time)
    {
        if (Camera.main == null)
            yield break;

        // Clamping here keeps animated zooms inside the same limits as pinching.
        targetZoom = Mathf.Clamp(targetZoom, MinCameraSize, MaxCameraSize);

        if (time > 0)
        {
            float elapsedTime = 0;
            float lerp = 0f;
            while (elapsedTime < time)
            {
                lerp = elapsedTime / time;
                // Interpolating from the current size instead of a stored start makes the zoom
                // cover ground quickly at first and ease toward the target.
                float currentZoom = Mathf.Lerp(Camera.main.orthographicSize, targetZoom, lerp);
                Camera.main.orthographicSize = currentZoom;

                elapsedTime += Time.deltaTime;
                yield return null;
            }
        }
        Camera.main.orthographicSize = targetZoom;
        currentZoomAnim = null;
    }

    public void StopCameraGlide()
    {
        if (!TutorialActionManager.CanMoveCamera())
        {
            return;
        }

        // Since moves and glides share this handle, this also stops an animated move.
        if (currentMovementAnim != null)
        {
            StopCoroutine(currentMovementAnim);
        }
    }
	#endregion


    public Vector3 GetScreenCenter()
    {
        // Returns the viewport centre in pixels; the z value of 0.5 is passed through as a
        // distance.
        return Camera.main.ViewportToScreenPoint(new Vector3(0.5f, 0.5f, 0.5f));
    }

    public void CullEverything()
    {
        LayerMask EmptyLayer = LayerManager.GetEmptyLayerObjectsLayer();

        // The main camera then renders only the single layer whose index is returned here.
        Camera.main.cullingMask = 1 << EmptyLayer;
    }

    public void CullUIObjects()
    {
        LayerMask uiLayerMask = LayerManager.GetUIObjectsLayer();
        LayerMask worldUILayer = LayerManager.GetWorldUIObjectsLayer();

        // By operator precedence this is (1 << uiLayerMask) | worldUILayer: the first value is
        // used as a layer index and the second as ready-made mask bits.
        int cullingMask = 1 << uiLayerMask | (int)worldUILayer;

        Camera.main.cullingMask = cullingMask;
        if(UICamera != null)
        {
            UICamera.gameObject.SetActive(false);
        }
    }

    public void ResetCameraCullMask()
    {
        // Undoes both culling switches by restoring the stored main mask and reactivating the UI
        // camera.
        Camera.main.cullingMask = defaultMainCameraMask;

        if (UICamera != null)
        {
            UICamera.gameObject.SetActive(true);
        }
    }
}
