/*
 * Base class for scroll lists driven by EnhancedScroller, where subclasses supply Data and fill
 * each cell in RefreshCellViewData. Start registers this component as the scroller's delegate and
 * makes sure Data is non-null. The scroller then asks for the cell count, the fixed CellSize of
 * each cell, and cell views built from CellPrefab.
 */
using UnityEngine;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// This is an abstract base controller class for implementing an Enhanced Scroller list controller.
/// </summary>
public abstract class EnhancedListController : MonoBehaviour, IEnhancedScrollerDelegate
{
	#region Inspector variables

	/// <summary>
	/// The size of each cell view.
	/// </summary>
	public int CellSize;

	#endregion

	/// <summary>
	/// Subclasses may assign this before Start. Start only replaces a null list, so data set
	/// earlier is kept.
	/// </summary>
	protected System.Collections.Generic.List<object> Data;

	/// <summary>
	/// The scroll view.
	/// </summary>
	[SerializeField]
	protected EnhancedScroller ScrollView;

	[SerializeField]
	protected EnhancedScrollerCellView CellPrefab;

	/// <summary>
	/// Called for every cell the scroller shows, including recycled views, so it must overwrite
	/// every displayed field from the item at dataIndex.
	/// </summary>
	public abstract void RefreshCellViewData(EnhancedScrollerCellView cellView, int dataIndex, int cellIndex);

	#region Unity Lifecycle

	protected virtual void Start()
	{
		// you should check to make sure that prefabs are set in the Inspector pane of the scroller
		if (ScrollView == null) { throw new System.Exception("Scroll view not set for list controller " + name); }

		// tell the scroller that this script will be the delegate
		ScrollView.Delegate = this;

		// if we have not been handed data, create an empty data list
		if (Data == null)
		{
			Data = new System.Collections.Generic.List<object>();
		}
	}

	#endregion

	#region IEnhancedScrollerDelegate

	/// <summary>
	/// This is where you setup the cells for the scroller. Think of this function as a cell factory.
	/// </summary>
	/// <param name="scroller">The scroller that is requesting the cell view</param>
	/// <param name="dataIndex">The data index for the cell that you need</param>
	/// <param name="cellIndex">The cell index for the cell that you need</param>
	/// <returns>The cell view for the requested cell</returns>
	public virtual EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		// The scroller returns a pooled view of the prefab when one is free, so its old contents
		// are refreshed before it is shown.
		var cellView = ScrollView.GetCellView(CellPrefab);
		RefreshCellViewData(cellView, dataIndex, cellIndex);

		cellView.gameObject.SetActive(true);
		return cellView;
	}

	/// <summary>
	/// Gets the size for a given cell view.
	/// </summary>
	/// <param name="scroller">The scroller that is requesting the cell size</param>
	/// <param name="dataIndex">The data index for the cell that you need the size of</param>
	/// <returns>The size of the cell</returns>
	public virtual float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return CellSize;
	}

	/// <summary>
	/// Gets the number of cells to display in the scroller.
	/// </summary>
	/// <param name="scroller">The scroller that is requesting the data size</param>
	/// <returns>The number of cells</returns>
	public virtual int GetNumberOfCells(EnhancedScroller scroller)
	{
		// we just pass the number of our data elements
		return GetDataCount();
	}

	/// <summary>
	/// Returns 0 while Data is still null, so asking for the count before Start gives zero rather
	/// than throwing.
	/// </summary>
	public int GetDataCount()
	{
		if (Data == null)
		{
			return 0;
		}

		return Data.Count;
	}
	#endregion
}
