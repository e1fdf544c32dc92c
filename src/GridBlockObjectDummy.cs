/*
 * No-op IGridBlockObject with no scene presence. Every call does nothing, the position is the
 * origin and there is no model, so a GridBlock can run its open and close logic without visuals.
 */
using UnityEngine;

public class GridBlockObjectDummy : IGridBlockObject {

    public Vector3 GetObjectPosition()
    {
        // There is no transform, so the origin is returned.
        return Vector3.zero;
    }

    public void Init(GridBlock block)
    {

    }

    public void Destroy()
    {

    }

    public void PlaceUnderneathTransform(GameObject anObject)
    {
    }

    public void SetOpen(bool open)
    {
    }

    public void ToggleInfoButton(bool visible)
    {

    }
    public void UpdateModelPosition(Vector3 position)
    {
    }

    public void ToggleHeatMap(bool flag)
    {
    }

    public GameObject GetModel()
    {
        // Callers get null rather than a model.
        return null;
    }

    #region IGridBlockObject Implementation

    public void ToggleWall(ItemRotation wallPosition, bool flag)
    {
    }

    public void ToggleCorridor(ItemRotation wallPosition, bool flag)
    {
    }

    #endregion
}
