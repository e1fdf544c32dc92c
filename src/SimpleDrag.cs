using UnityEngine;
using Lean;

public class SimpleDrag : MonoBehaviour
{
    private LeanFinger draggingFinger;

    public LayerMask LayerMask = Physics.DefaultRaycastLayers;

    protected virtual void OnEnable()
    {
        // Hook into the OnFingerDown event
        LeanTouch.OnFingerDown += OnFingerDown;

        // Hook into the OnFingerUp event
        LeanTouch.OnFingerUp += OnFingerUp;
    }

    protected virtual void OnDisable()
    {
        // Unhook the OnFingerDown event
        LeanTouch.OnFingerDown -= OnFingerDown;

        // Unhook the OnFingerUp event
        LeanTouch.OnFingerUp -= OnFingerUp;
    }

    protected virtual void LateUpdate()
    {
        if (draggingFinger != null)
        {
            LeanTouch.MoveObject(transform, draggingFinger.DeltaScreenPosition);
        }
    }

    public void OnFingerDown(LeanFinger finger)
    {
        var ray = finger.GetRay();
        var hit = new RaycastHit();

        // Cast a ray out and see if this component is hit
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, LayerMask) == true && hit.collider.gameObject == gameObject)
        {
            draggingFinger = finger;
        }
    }

    public void OnFingerUp(LeanFinger finger)
    {
        if (finger == draggingFinger)
        {
            draggingFinger = null;
        }
    }
}
