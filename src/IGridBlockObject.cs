/*
 * View for a GridBlock: bound by Init, moved, opened, wall and corridor sides toggled, then
 * destroyed.
 */
using UnityEngine;

public interface IGridBlockObject {
	void Init(GridBlock block);
    void Destroy();
    void UpdateModelPosition(Vector3 position);
    void SetOpen(bool open);
	Vector3 GetObjectPosition();
	GameObject GetModel();
	void ToggleWall (ItemRotation wallPosition, bool flag);
	void ToggleCorridor (ItemRotation wallPosition, bool flag);
}
