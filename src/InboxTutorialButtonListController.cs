/*
 * Builds the inbox tutorial tab list from every unlocked tutorial type and tracks which entry is
 * highlighted. It reloads the scroller so each cell redraws its selected state.
 */
using DoozyUI;
using UnityEngine;

public class InboxTutorialButtonListController : EnhancedListController
{
	private int selectedDataIndex = 0;

	public void RefreshList()
	{
		RefreshData();
		ScrollView.RefreshActiveCellViews();
	}

	private void RefreshData()
	{
		// Data is rebuilt from scratch, and each entry takes Data.Count as its index. For example,
		// if the second of three types is locked, the other two get indices 0 and 1.
		Data.Clear();
		foreach (DetailedTutorialType type in EnumUtil.GetValues<DetailedTutorialType>())
		{
			if (type == DetailedTutorialType.None)
			{
				continue;
			}
			bool unlocked = DetailedTutorial.IsTutorialUnlocked(type);
			if (!unlocked)
			{
				continue;
			}
			InboxTutorialTabButtonData tutorialTabData = new InboxTutorialTabButtonData(Data.Count, type);
			Data.Add(tutorialTabData);
		}
	}

    public void SetSelectedIndex(int index)
    {
		// An out-of-range index falls back to the first entry. With an empty list it becomes 0
		// anyway.
		if (index < 0 || index >= Data.Count)
		{
			index = 0;
		}
		selectedDataIndex = index;
		// Reloading at the current normalized position redraws every cell without jumping the
		// scroll.
		ScrollView.ReloadData(ScrollView.NormalizedScrollPosition);
    }

    public override void RefreshCellViewData(EnhancedUI.EnhancedScroller.EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
	{
		InboxTutorialTabButton tabButton = cellView as InboxTutorialTabButton;
		InboxTutorialTabButtonData tabButtonData = Data[dataIndex] as InboxTutorialTabButtonData;
		tabButton.Refresh(tabButtonData);
		tabButton.ToggleSelected(dataIndex == selectedDataIndex);
	}
}
