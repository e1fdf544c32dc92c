using System.Collections.Generic;
using System.Linq;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

//   The Illness Stats List Controller does the following:
//   1. Acts as the delegate for the scroller, providing the necessary 
//      data for each cell view.
public class IllnessStatsListController : EnhancedListController
{
  private List<IllnessListData> displayedData;

  protected override void Start()
  {
    // pass events down to the base
    base.Start();

    if (displayedData == null)
      InitList();
  }

  private void InitList()
  {
    InitListData();
    displayedData = new List<IllnessListData>();      
    RefreshDisplayedItems();
  }

  private void InitListData()
  {
    if (Data == null)
      Data = new List<object>();

    foreach (var illnessType in EnumUtil.GetValues<IllnessType>())
    {
      if (illnessType == IllnessType.None)
        continue;

      var data = new IllnessListData(illnessType);
      Data.Add(data);
    }
  }

  private void RefreshDisplayedItems()
  {
    if (displayedData == null)
      InitList();

    displayedData.Clear();

    for (int i = 0; i < Data.Count; i++)
    {
      IllnessListData illness = Data[i] as IllnessListData;
      if (illness != null && illness.IsVisible())        
        displayedData.Add(illness);

        
    }

        
  }

  public void Refresh()
  {
    RefreshDisplayedItems();
    ScrollView.ReloadData(0f); 
  }

  // This function populates the cell view with the appropriate data.        
  public override void RefreshCellViewData(EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
  {
    IllnessListData data = null;
    if (displayedData != null && dataIndex < displayedData.Count)
    {
      data = displayedData[dataIndex];
    }

    IllnessStatsListItem cell = cellView as IllnessStatsListItem;
    cell.Refresh(data);
  }

  public override int GetNumberOfCells(EnhancedScroller scroller)
  {
    if (displayedData == null)
      return 0;

    return displayedData.Count;
  }
}
