/*
 * Implements IGridItemUIController with empty toggles, so showing or hiding these images does
 * nothing.
 */
using UnityEngine;

public abstract class GridItemUIControllerDummy : IGridItemUIController
{
	public void Init(GridItem gridItem)
	{
	}

	public void ToggleMoneyImage(bool flag)
	{
	}

	public void ToggleRangeImage(bool flag)
	{
	}

	public void ToggleUnreachableImage(bool flag)
	{
	}

	public Vector3 GetClaimMoneyMarkerPosition()
	{
		// The marker position is reported as the world origin.
		return Vector3.zero;
	}
}
