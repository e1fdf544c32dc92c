/*
 * Draws a pooled dirt stain for one grid cell. Init places it at the cell, optionally raised, and
 * parents it under the shared filth parent. SetImage picks a sprite and tint from the cell's
 * coordinates, and SetFilth scales the stain by filth level. Every physics step the sprite is
 * hidden while the cell cannot get filthy, without returning the stain to the pool.
 */
using UnityEngine;

public class GridCellFilth : MonoPoolObject
{
	public const int DefinedFilthImages = 3;
	public static string[] DefinedFilthColors = { "#31C128FF", "#0BB600FF", "#2FC709FF" };

	private GridCell gridCell;
	public SpriteRenderer image;

	private void FixedUpdate()
	{
		bool active = ShouldDisplayGraphics();
		if (active != image.gameObject.activeSelf)
		{
			image.gameObject.SetActive(active);
		}
	}

	public void Init(GridCell cell)
	{
		gridCell = cell;
		if (gridCell == null)
		{
			return;
		}

		Vector3 filthPos = gridCell.Position;
		if (HossimSettings.ShouldRaiseCellFilth)
		{
			filthPos += HossimSettings.CellFilthRaiseOffset;
		}
		transform.position = filthPos;

		transform.parent = GameController.Instance.FilthParent.transform;
		SetImage();
	}

	public void SetFilth(float filth) {
		if (gridCell == null) {
			return;
		}

		// Below the medium threshold the scale stays zero, so the stain is invisible.
		Vector3 filthScale = new Vector3(0f, 0f, 0f);
		if (filth >= HossimSettings.HighCellFilth) {
			filthScale = new Vector3(0.8f, 0.8f, 0.8f);
		}
		else if (filth >= HossimSettings.MediumCellFilth) {
			filthScale = new Vector3 (0.55f, 0.55f, 0.55f);
		}

		transform.localScale = filthScale;
	}

	private bool ShouldDisplayGraphics()
	{
		return (gridCell != null && gridCell.CanGetFilthy);
	}

	private void SetImage()
	{
		if (gridCell == null)
		{
			return;
		}

		// Choose filth image based on grid coordinates for some variation
		int filthIdx = gridCell.GridX * 5 + gridCell.GridY * 2;
			
		// Index = (5·x + 2·y) mod 3. For cell (1,2) that is 9 mod 3 = 0, and for (2,0) it is 10
		// mod 3 = 1. With three colours, the colour index equals the sprite index.
		filthIdx = filthIdx % DefinedFilthImages;
		var colorIdx = filthIdx % DefinedFilthColors.Length;
		Color filthColor = UIUtil.HexToColor(DefinedFilthColors[colorIdx]);

		if (image != null)
		{
			image.sprite = ResourcesManager.Instance.GetCellFilthSprite(filthIdx);
			image.color = filthColor;
		}

	}
}
