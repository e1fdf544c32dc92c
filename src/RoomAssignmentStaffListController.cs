/*
 * Drives a scrolling list of staff cells followed by one trailing "hire more staff" cell.
 * ReloadData fills the shared Data list with the staff and then a null placeholder, and
 * GetCellView uses the placeholder's index to choose the hire prefab. Every other index gets a
 * staff cell that is selected or deselected by comparing it with selectedDataIndex. The selection
 * methods only change that index and reload the scroller at its current normalized position, so
 * the highlight is redrawn without the list jumping.
 */
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using EnhancedBaseCellView = EnhancedUI.EnhancedScroller.EnhancedScrollerCellView;

public class RoomAssignmentStaffListController : EnhancedListController {
    [SerializeField]
    private EnhancedBaseCellView HireStaffPrefab;
    /// <summary>
    /// Index of the trailing null entry, equal to the staff count: with 3 staff it is 3 and Data
    /// holds 4 entries.
    /// </summary>
    private int hireMoreStaffIndex;

    /// <summary>
    /// -1 means no selection, and GetSelectedStaff then returns null.
    /// </summary>
    private int selectedDataIndex = -1;

    public void ReloadData(List<Staff> staffList) {
        if (Data == null) {
            Data = new List<object>();
        }
        Data.Clear();

        for (int ii = 0; ii < staffList.Count; ii++) {
            Data.Add(staffList[ii]);
        }

        hireMoreStaffIndex = staffList.Count;
        // Inserting at Count appends. Because the entry is null, selecting the hire cell's index
        // still makes GetSelectedStaff return null.
        Data.Insert(hireMoreStaffIndex, null);

        ScrollView.ReloadData();
    }

    public void ReloadView() {
        ScrollView.ReloadData(ScrollView.NormalizedScrollPosition);
    }

    public void SelectedListItem(StaffSelectionListItem listItem) {
        if (listItem == null) {
            return;
        }

        selectedDataIndex = listItem.dataIndex;
        ScrollView.ReloadData(ScrollView.NormalizedScrollPosition);
    }

    public void SetSelectedIndex(int index) {
        // An out-of-range index falls back to 0. With an empty staff list that is the hire cell,
        // so IsAnySelected stays false.
        if (index < 0 || index >= Data.Count) {
            index = 0;
        }
        selectedDataIndex = index;
        ScrollView.ReloadData(ScrollView.NormalizedScrollPosition);
    }

    public void DeselectStaff(bool reloadData) {
        selectedDataIndex = -1;
        if (reloadData) {
            ScrollView.ReloadData(ScrollView.NormalizedScrollPosition);
        }
    }

    public void SelectStaff(Staff selectedStaff) {
        if (selectedStaff == null) {
            return;
        }

        for (int ii = 0; ii < Data.Count; ii++) {
            Staff staffMember = Data[ii] as Staff;
            // If the staff member is not in the list, the previous selection is kept, but the view
            // still reloads.
            if (staffMember != null && staffMember == selectedStaff) {
                selectedDataIndex = ii;
                break;
            }
        }
        ScrollView.ReloadData(ScrollView.NormalizedScrollPosition);
    }

    public Staff GetSelectedStaff() {
        if (selectedDataIndex < 0 || selectedDataIndex >= Data.Count) {
            return null;
        }
        return Data[selectedDataIndex] as Staff;
    }

    public int GetSelectedIndex() {
        return selectedDataIndex;
    }

    public bool IsAnySelected() {
        return GetSelectedStaff() != null;
    }

    #region EnhancedScroller Handlers

    ///<summary>
    /// Generates a cell from the prefab and sets up the cell's data based upon the model Data.
    /// The last cell is the hire-more-staff cell.
    /// </summary>
    public override EnhancedBaseCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex) {
        EnhancedBaseCellView cellView;

        // This check must come before reading Data[dataIndex], because that entry is the null
        // placeholder.
        if (dataIndex == hireMoreStaffIndex) {
            cellView = ScrollView.GetCellView(HireStaffPrefab);
        } else {
            cellView = ScrollView.GetCellView(CellPrefab as StaffSelectionListItem);
            StaffSelectionListItem item = cellView as StaffSelectionListItem;
            Staff staffMember = Data[dataIndex] as Staff;
            // A cell that is not a StaffSelectionListItem is returned as is, without being
            // initialised or activated.
            if (item == null) {
                return cellView;
            }

            item.Init(staffMember);
            if (dataIndex == selectedDataIndex) {
                item.Select();
            } else {
                item.Deselect();
            }
        }

        if (cellView != null) {
            cellView.gameObject.SetActive(true);
        }

        return cellView;
    }

    /// <summary>
    /// Left empty because GetCellView fully builds each cell.
    /// </summary>
    public override void RefreshCellViewData(EnhancedBaseCellView cellView, int dataIndex, int cellIndex) { }
    #endregion
}
