/*
 * Supplies the beauty level scroller with one data entry per defined quality level, and maps each
 * visible cell back to its level index. Data is filled once in Start; after that,
 * ReloadViewWithScroll reloads and jumps to an entry without animation.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;

public class BeautyLevelsListController : EnhancedListController
{
	// ------------------------------------------------------------------------------------------

	protected override void Start()
	{
		base.Start();
		LoadData();
	}

	private void LoadData()
	{
		// Load in the data . . .
		for (int dataIndex = 0; dataIndex < AestheticsDefinition.BeautyQualityLevels.Count; dataIndex++)
		{
			Data.Add(new BeautyLevelListData(dataIndex));
		}

		// tell the scroller to reload now that we have the data
		if (ScrollView != null)
		{
			ScrollView.ReloadData(0.0f);
		}
	}

	public void ReloadViewWithScroll(int dataIndex)
	{
		// The clamp keeps the jump inside the loaded cells, e.g. with 8 levels, 10 becomes 7 and
		// -1 becomes 0.
		dataIndex = Mathf.Clamp(dataIndex, 0, GetNumberOfCells(ScrollView) - 1);

		if (ScrollView != null)
		{
			ScrollView.ReloadData();
			ScrollView.JumpToDataIndex(dataIndex, 0.0f, 0.0f, true, EnhancedScroller.TweenType.immediate);
		}
	}

	// ------------------------------------------------------------------------------------------

	public override void RefreshCellViewData(EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
	{
		BeautyLevelListItem beautyLevelItem = cellView as BeautyLevelListItem;
		BeautyLevelListData beautyLevelData = (Data[dataIndex] as BeautyLevelListData);

		// Cells can be recycled by the scroller, so each one is fully redrawn from its data entry.
		beautyLevelItem.Refresh(beautyLevelData.LevelIndex);
	}
}
