/*
 * Item contract for a drag-and-drop group: position, target validity and closest-target
 * highlighting.
 */
using UnityEngine;

public interface IDragDropGroupItem {
	void SetDragDropGroup(DragDropGroup group);
	Vector2 GetPosition();
	bool IsValidDragDropTarget();
	void RefreshAsClosestTarget(bool isClosest);
}
