/*
 * Tracks which drag-and-drop item among this object's children is being dragged and which valid
 * target lies nearest the pointer. Awake gathers the children once and gives each one a reference
 * back to this group, so it must run before the other calls. UpdateClosestDropItem picks the
 * nearest target and highlights it through RefreshAsClosestTarget. EndDrag clears every highlight
 * and both tracked items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DragDropGroup : MonoBehaviour
{
	#region Unity Lifecycle

	public void Awake()
	{
		IDragDropGroupItem[] allItems = GetComponentsInChildren<IDragDropGroupItem>();
		groupItems = new List<IDragDropGroupItem>(allItems);

		for (int i = 0; i < groupItems.Count; i++)
		{
			IDragDropGroupItem target = groupItems[i];
			if (target != null)
			{
				target.SetDragDropGroup(this);
			}
		}
	}

	#endregion

	#region API

	public void EndDrag()
	{
		for (int i = 0; i < groupItems.Count; i++)
		{
			IDragDropGroupItem target = groupItems[i];
			if (target != null)
			{
				target.RefreshAsClosestTarget(false);
			}
		}

		ClosestDropItem = null;
		CurrentDragItem = null;
	}

	#endregion

	#region Internal

	private List<IDragDropGroupItem> groupItems;

	[SerializeField]
	private float maxDropDistance;

	private IDragDropGroupItem closestDropItem;
	public IDragDropGroupItem ClosestDropItem {
		get {
			return closestDropItem;
		}
		set {
			closestDropItem = value;
		}
	}

	private IDragDropGroupItem currentDragItem;
	public IDragDropGroupItem CurrentDragItem {
		get {
			return currentDragItem;
		}
		set {
			currentDragItem = value;
		}
	}

	public void UpdateClosestDropItem (Vector2 mousePos)
	{
		IDragDropGroupItem closestItem = null;
		float minDropDistance = Single.MaxValue;

		for (int i = 0; i < groupItems.Count; i++)
		{
			IDragDropGroupItem target = groupItems[i];
			if (target == null || target == CurrentDragItem || !target.IsValidDragDropTarget())
			{
				continue;
			}

			float targetDistance = (target.GetPosition() - mousePos).sqrMagnitude;
			if (targetDistance < minDropDistance)
			{
				closestItem = groupItems[i];
				minDropDistance = targetDistance;
			}
		}

		// The limit is compared with a squared distance, so a maxDropDistance of 100 accepts
		// targets within 10 units of the pointer. If no target is eligible, the minimum stays at
		// MaxValue and nothing is chosen.
		if (minDropDistance > maxDropDistance)
		{
			closestItem = null;
		}

		if (closestItem != ClosestDropItem)
		{
			if (ClosestDropItem != null)
			{
				ClosestDropItem.RefreshAsClosestTarget(false);
			}

			ClosestDropItem = closestItem;
		}

		if (ClosestDropItem != null)
		{
			ClosestDropItem.RefreshAsClosestTarget(true);
		}
	}

	#endregion
}
