/*
 * Pans and pinch-zooms the main camera from Lean Touch input. Finger down and up events track one
 * dragging finger. LateUpdate then either rescales the orthographic size by the pinch or moves the
 * camera opposite to the finger's drag.
 */
using UnityEngine;
using Lean;

public class LeanCameraManager : MonoBehaviour
{
    LeanFinger draggingFinger = null;
	float MinCameraSize = 4;
	float MaxCameraSize = 15;

    protected virtual void OnEnable()
    {
		UpdateAllowedInput();
    }

    protected virtual void OnDisable ()
    {
		ClearAllowedInput();
    }

	public void UpdateAllowedInput()
	{
		// Removing the handlers first stops a repeated call from subscribing them twice.
		ClearAllowedInput();

		LeanTouch.OnFingerDown += OnFingerDown;
		LeanTouch.OnFingerUp += OnFingerUp;
	}

	public void ClearAllowedInput()
    {
		LeanTouch.OnFingerDown -= OnFingerDown;
		LeanTouch.OnFingerUp -= OnFingerUp;
	}

	public void LateUpdate()
	{
		if (draggingFinger == null || draggingFinger.IsOverGui)
		{
			return;
		}

		if (Camera.main != null)
        {
			// A pinch takes priority over panning. For example, size 10 with PinchScale 2 becomes
			// 5, and the result is then clamped to 4..15.
			if (LeanTouch.PinchScale > 0 && LeanTouch.PinchScale != 1.0f)
			{
				Camera.main.orthographicSize /= LeanTouch.PinchScale;
				Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize, MinCameraSize, MaxCameraSize);
			}
			else if (draggingFinger != null)
            {
				LeanTouch.MoveObject(Camera.main.transform, -draggingFinger.DeltaScreenPosition);
			}
        }

	}

	public void OnFingerDown(LeanFinger finger)
	{
		draggingFinger = finger;
	}

	public void OnFingerUp(LeanFinger finger)
	{
		if (finger == draggingFinger)
		{
			draggingFinger = null;
		}
	}
}
