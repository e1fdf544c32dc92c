/*
 * Sets the cell size of a GridLayoutGroup on the same object once, at start. The padded rect is
 * divided by constraintCount on both axes, optionally squared, then clamped between the current
 * cell size and MaxSize. Missing layouts and other constraint types are logged and left unchanged.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GridLayoutScaler : MonoBehaviour
{
	/// <summary>
	/// Per-axis upper bound for the computed cell size.
	/// </summary>
	public Vector2 MaxSize;

	public bool ForceSquareDimensions;

	// Use this for initialization
	public void Start ()
	{
		// Resize has no yield return, so it runs to completion inside this call.
		StartCoroutine(Resize());
	}
	
	private IEnumerator Resize()
	{
		GridLayoutGroup layout = GetComponent<GridLayoutGroup>();
		if (layout == null)
		{
			Debug.LogError("Could not find grid layout group attached to object " + gameObject.name);
			yield break;
		}
		if (layout.constraint != GridLayoutGroup.Constraint.FixedColumnCount && layout.constraint != GridLayoutGroup.Constraint.FixedRowCount)
		{
			Debug.LogError("Cannot adjust grid layout scale: type must be either fixed column or row count. Object: " + gameObject.name);
			yield break;
		}

		RectTransform rectTransform = GetComponent<RectTransform>();
		float width = rectTransform.rect.width - layout.padding.left - layout.padding.right;
		float height = rectTransform.rect.height - layout.padding.bottom - layout.padding.top;
		int constraintAmount = layout.constraintCount;
		// Both axes use the same count: a 400-wide rect with 10 padding per side and 4 columns
		// gives 380 / 4 = 95.
		Vector2 newSize = new Vector2(width / constraintAmount, height / constraintAmount);

		if (ForceSquareDimensions)
		{
			// Squaring takes the smaller side, so the cell fits both axes.
			newSize.x = Mathf.Min(newSize.x, newSize.y);
			newSize.y = newSize.x;
		}

		newSize = ConstrainCellSize(newSize, layout.cellSize, MaxSize);

		layout.cellSize = newSize;
	}

	private static Vector2 ConstrainCellSize(Vector2 calculatedSize, Vector2 currentsize, Vector2 maxSize)
	{
		float width = currentsize.x;
		float height = currentsize.y;
		float maxWidth = maxSize.x;
		float maxHeight = maxSize.y;

		// Clamp uses the existing size as the floor, so cells never shrink: a computed 95 with
		// current 100 and max 120 stays 100.
		float newWidth = Mathf.Clamp(calculatedSize.x, width, maxWidth);
		float newHeight = Mathf.Clamp(calculatedSize.y, height, maxHeight);

		return new Vector2(newWidth, newHeight);

	}
}
