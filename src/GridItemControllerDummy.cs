/*
 * Provides an IGridItemController whose methods all do nothing, so calls through it change no
 * state and draw nothing.
 */
using UnityEngine;

public abstract class GridItemControllerDummy : IGridItemController
{
	public void Destroy()
	{
	}

	public GameObject GetGameObject()
	{
		// Callers get null rather than an object, so any code using the result must cope with a
		// missing GameObject.
		return null;
	}

	public void HighlightObjectSelection()
	{
	}

	public void Init(GridItem gridItem)
	{
	}

	public void PaintGridItem(ItemPlacementState state)
	{
	}

	public void RotateCollider(Vector3 rotation)
	{
	}

	public void SetColliderLayer(int layer)
	{
	}

	public void SetColliderSize(Vector3 size)
	{
	}

	public void UpdateBinState(int binState, bool unreachable)
	{
	}

	public void UpdateModelPosition(Vector3 position)
	{
	}

	public void UpdateStep(float deltaTime)
	{
	}
}
