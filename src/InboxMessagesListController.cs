/*
 * Scroller delegate for the inbox: it fills Data with server text messages on first load and marks
 * one row as selected each time a cell is refreshed.
 */
using EnhancedUI.EnhancedScroller;

public class InboxMessagesListController : EnhancedListController
{
  private int selectedDataIndex;

  public void ReloadData()
  {
    // Empty Data triggers a rebuild from ServerTextMessage and a reload scrolled to the top;
    // otherwise only the active cells are redrawn from the Data already held.
    if (Data.IsEmpty())
    {
      InitData();
      ScrollView.ReloadData(0f);
    }
    else
    {
      ScrollView.RefreshActiveCellViews();
    }
      
  }

  private void InitData()
  {
    Data?.Clear();
    for(int i = 0; i < ServerTextMessage.GetMessagesCount() ; i++)
    {
      Data.Add(ServerTextMessage.GetMessage(i));
    }
    ScrollView.ReloadData(0f);
  }

  public void SetSelectedIndex(int index)
  {
    // An out-of-range index falls back to the first message, and the reload keeps the current
    // scroll position.
    if (index < 0 || index >= Data.Count)
      index = 0;

    selectedDataIndex = index;
    ScrollView.ReloadData(ScrollView.NormalizedScrollPosition);
  }

  // This function populates the cell view with the appropriate data.
  public override void RefreshCellViewData(EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
  {
    ServerTextMessage message = Data[dataIndex] as ServerTextMessage;

    InboxMessagesListItem cell = cellView as InboxMessagesListItem;
    cell.Refresh(message);
    cell.ToggleSelected(dataIndex == selectedDataIndex);
  }
}
