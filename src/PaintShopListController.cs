/*
 * Builds card data for every floor, outer wall and inner wall paint once, then feeds the scroller
 * the cards of one tab. ReloadData builds the lists on first use, picks the list for the tab,
 * drops cards whose data reports them unavailable, and reloads the scroller. The scroller then
 * calls GetNumberOfCells and RefreshCellViewData for the visible rows. visibleCards is reused
 * across reloads, so the indices the scroller holds stay valid only until the next reload.
 */
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;

public class PaintShopListController : EnhancedListController
{
    private List<PaintShopCardData> floorPaintShopCards;

    private List<PaintShopCardData> outerWallPaintShopCards;

    private List<PaintShopCardData> innerWallPaintShopCards;

    /// <summary>
    /// Copy filtered active cards.
    /// </summary>
    private List<PaintShopCardData> visibleCards;

    /// <summary>
    /// Currently displayed category.
    /// </summary>
    private PaintShopMode currentPaintShopMode;

    /// <summary>
    /// Already loaded and ready to rock and roll?
    /// </summary>
    private bool initialized;

    /// <summary>
    /// Cache the known paint shop entities.
    /// </summary>
    private void CreateFloorPaintListData()
    {
        // Builds all three lists, not only floors; every enum value except None becomes one
        // card.
        FloorPaintType[] floorPaintTypes = EnumUtil.GetValues<FloorPaintType>();

        floorPaintShopCards = new List<PaintShopCardData>();

        foreach (FloorPaintType floorPaintType in floorPaintTypes)
        {
            if (floorPaintType == FloorPaintType.None)
                continue;

            var floorCardData = new FloorPaintShopCardData(floorPaintType);

            floorPaintShopCards.Add(floorCardData);
        }

        OuterWallPaintType[] outerWallPaintTypes = EnumUtil.GetValues<OuterWallPaintType>();
        outerWallPaintShopCards = new List<PaintShopCardData>();

        foreach (OuterWallPaintType outerWallPaintType in outerWallPaintTypes)
        {
            if (outerWallPaintType == OuterWallPaintType.None)
                continue;

            var outerCardData = new OuterWallPaintShopCardData(outerWallPaintType);

            outerWallPaintShopCards.Add(outerCardData);
        }

        InnerWallPaintType[] innerWallPaintTypes = EnumUtil.GetValues<InnerWallPaintType>();
        innerWallPaintShopCards = new List<PaintShopCardData>();

        foreach (InnerWallPaintType innerWallPaintType in innerWallPaintTypes)
        {
            if (innerWallPaintType == InnerWallPaintType.None)
                continue;

            var innerCardData = new InnerWallPaintShopCardData(innerWallPaintType);

            innerWallPaintShopCards.Add(innerCardData);
        }

        visibleCards = new List<PaintShopCardData>();

        // Set last so that GetNumberOfCells reports zero until every list exists.
        initialized = true;
    }

    /// <summary>
    /// Filter the cached data by the given mode and update the dynamic list.
    /// </summary>
    /// <param name="paintShopMode"></param>
    public void ReloadData(PaintShopMode paintShopMode)
    {
        if (initialized == false)
        {
            CreateFloorPaintListData();
        }

        currentPaintShopMode = paintShopMode;

        UpdateVisibleCards();

        // Reloads the scroller at position factor 0, which puts the list back at its start on
        // every tab change.
        ScrollView.ReloadData(0f);
    }

    /// <summary>
    /// Filter cached wall and floor data by mode and discard all unavailable cards.
    /// </summary>
    private void UpdateVisibleCards()
    {
        visibleCards.Clear();

        // InsideWalls shows the floor cards. A mode outside these three cases leaves the list
        // empty.
        switch (currentPaintShopMode)
        {
            case PaintShopMode.InsideWalls:
                visibleCards.AddRange(floorPaintShopCards);

                break;
            case PaintShopMode.OuterWalls:
                visibleCards.AddRange(outerWallPaintShopCards);

                break;
            case PaintShopMode.InnerWalls:
                visibleCards.AddRange(innerWallPaintShopCards);

                break;
        }

        // Walks backward so that RemoveAt never shifts entries not yet checked. For example, with
        // 3 cards where indices 2 and 0 are unavailable, index 2 is removed first and index 0
        // still holds the original first card.
        for (int i = visibleCards.Count - 1; i >= 0; i--)
        {
            if (!visibleCards[i].IsAvailable())
            {
                visibleCards.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Set the visible data to the actual card.
    /// </summary>
    /// <param name="cellView"></param>
    /// <param name="dataIndex"></param>
    public override void RefreshCellViewData(EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
    {
        // Cells are recycled, so each call rebinds the cell to the data at this index.
        var paintShopCard = cellView as PaintShopCard;
        var data = visibleCards[dataIndex];

        paintShopCard.Init(data);
    }

    public override int GetNumberOfCells(EnhancedScroller scroller)
    {
        if (initialized == false)
        {
            // The scroller may ask before the first ReloadData, when the lists don't exist yet.
            return 0;
        }

        return visibleCards.Count;
    }
}
