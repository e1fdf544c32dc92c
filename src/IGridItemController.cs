/*
 * Grid item view: bound by Init, then moved, painted by placement state, collider rotated or
 * relayered, highlighted and destroyed.
 */
using UnityEngine;

public interface IGridItemController
{
    void Init(GridItem gridItem);
    void Destroy();
    GameObject GetGameObject();
    void UpdateModelPosition(Vector3 position);
    void PaintGridItem(ItemPlacementState state);
    void RotateCollider(Vector3 rotation);
    void SetColliderLayer(int layer);
    void HighlightObjectSelection();
}
