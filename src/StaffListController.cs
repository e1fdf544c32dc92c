/*
 * Holds the staff shown in a scrolling list as its object Data and tracks one selected index. Each
 * time the scroller redraws cells, only the cell at that index is drawn selected and all others
 * deselected.
 */
using System;
using UnityEngine;

public class StaffListController : EnhancedListController
{
  private int                     selectedDataIndex;

  public void ReloadData(System.Collections.Generic.List<Staff> staffList)
  {
    if (Data == null)
    {
      this.Data = new System.Collections.Generic.List<object>();
    }

    Data.Clear();

    for (int i = 0; i < staffList.Count; ++i)
    {
      Data.Add(staffList[i]);
    }

    // Reloading resets the scroll to the top but keeps selectedDataIndex, which may point past the
    // new list until SetSelectedIndex is called.
    this.ScrollView.ReloadData(0f);
  }

  public void ReloadView()
  {
    ScrollView.ReloadData(ScrollView.NormalizedScrollPosition);
  }

  public void SelectedListItem(StaffListItem listItem)
  {
    if (listItem == null) return;

    selectedDataIndex = listItem.dataIndex;

    ScrollView.ReloadData(ScrollView.NormalizedScrollPosition);
  }

  public void SetSelectedIndex(int index)
  {
    // Out-of-range indexes fall back to 0, for example -1 after firing the first entry. On an
    // empty list 0 is kept and GetSelectedStaff then returns null.
    if (index < 0 || index >= Data.Count)
    {
      index = 0;
    }

    selectedDataIndex = index;

    ScrollView.ReloadData(ScrollView.NormalizedScrollPosition);
  }

  public Staff GetSelectedStaff()
  {
    if (selectedDataIndex < 0 || selectedDataIndex >= Data.Count)
    {
      return null;
    }

    return Data[selectedDataIndex] as Staff;
  }

  public int GetSelectedIndex()
  {
    return selectedDataIndex;
  }

  public override void RefreshCellViewData(EnhancedUI.EnhancedScroller.EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
  {
    StaffListItem listItem = cellView as StaffListItem;
    Staff staff = Data[dataIndex] as Staff;
    listItem.Init(staff);

    if (dataIndex == selectedDataIndex)
    {
      listItem.Select();
    }
    else
    {
      listItem.Deselect();
    }
  }
}
