/*
 * Builds shop card data for every variation of every purchasable prop once at start. Each
 * ReloadData call then filters that data to one shop category and sorts it for the scroller. Card
 * views read the filtered list by index, and the cell count comes from the same list, so cells
 * stay empty until ReloadData has run. Extra-content props are hidden unless the timed content
 * manager reports them as available.
 */
using System;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

public class PropListController : EnhancedListController
{
    /// <summary>
    /// Filtered and sorted subset of Data that is shown in the scroller; the dataIndex passed to
    /// RefreshCellViewData refers to this list.
    /// </summary>
    private List<ShopCardPropData> visibleProps;

    protected override void Start()
    {
        base.Start();
        CreatePropListData();
        // Created only in Start, so it is null before Start runs and empty until the first
        // ReloadData.
        visibleProps = new List<ShopCardPropData>();
    }

    private void CreatePropListData()
    {
        foreach (PropType propType in PropDefinition.PurchasableProps)
        {
            for (int variation = 0; variation < PropDefinition.GetPropVariationsCount(propType); variation++)
            {
                ShopCardPropData newPropData = new ShopCardPropData(propType, variation);
                Data.Add(newPropData);
            }
        }
    }

    public void ReloadData(ShopModeProps shopMode)
    {
        visibleProps.Clear();
        for (int i = 0; i < Data.Count; i++)
        {
            // CreatePropListData adds every Data entry as ShopCardPropData, and the cast relies on
            // that.
            ShopCardPropData propData = Data[i] as ShopCardPropData;
            bool showProp = ShouldPropCardBeShown(shopMode, propData.PropType, propData.ModelVariation);
            if (showProp)
            {
                visibleProps.Add(propData);
            }
        }

        // Order Props By Level and Extra Content
        visibleProps.Sort((ShopCardPropData p1, ShopCardPropData p2) =>
        {
            bool p1Extra = PropDefinition.GetIsPropExtraContent(p1.PropType, p1.ModelVariation);
            bool p2Extra = PropDefinition.GetIsPropExtraContent(p2.PropType, p2.ModelVariation);
            if (p1Extra != p2Extra)
            {
                // A false value compares lower than true, so before the reversal regular props
                // come ahead of extra-content props.
                return p1Extra.CompareTo(p2Extra);
            }

            int p1UnlockLevel = PropDefinition.GetPropUnlockLevel(p1.PropType, p1.ModelVariation);
            int p2UnlockLevel = PropDefinition.GetPropUnlockLevel(p2.PropType, p2.ModelVariation);
            // Negating the comparison puts higher unlock levels first before the reversal.
            // List.Sort is not stable, so props with equal levels keep no fixed order.
            return -p1UnlockLevel.CompareTo(p2UnlockLevel);
        });
        // Reversing flips both keys. For example, the sort gives regular L5, regular L2, extra L8,
        // extra L3, and the reversal turns this into extra L3, extra L8, regular L2, regular L5.
        visibleProps.Reverse();
        // Reloads the cells with a scroll position of 0, which returns the list to its start.
        ScrollView.ReloadData(0);
    }

    private bool ShouldPropCardBeShown(ShopModeProps shopMode, PropType propType, int propVariation)
    {
        // The extra-content check runs before the category switch, so a timed prop that is
        // unavailable stays hidden in every category.
        if (PropDefinition.GetIsPropExtraContent(propType, propVariation) && !TimedContentManager.Instance.IsPropAvailable(propType, propVariation))
        {
            return false;
        }

        switch (shopMode)
        {
            case ShopModeProps.Statues:
                return propType == PropType.Statue;
            case ShopModeProps.Chairs:
                return propType == PropType.WaitingBench;
            case ShopModeProps.Plants:
                return propType == PropType.Plant;
            case ShopModeProps.VendingMachines:
                return propType == PropType.VendingMachine;
            case ShopModeProps.Bins:
                return propType == PropType.Bin;
            default:
                // Any shop mode without a case shows no props.
                return false;
        }
    }

    public override void RefreshCellViewData(EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
    {
        var propItem = cellView as ShopCardProp;
        var propPurchaseData = visibleProps[dataIndex];
        // dataIndex indexes the filtered visibleProps list, not Data.
        propItem.Init(propPurchaseData.PropType, propPurchaseData.ModelVariation);
    }

    public override int GetNumberOfCells(EnhancedScroller scroller)
    {
        // Guards the case where the scroller asks for a cell count before Start has created the
        // list.
        if (visibleProps == null)
        {
            return 0;
        }
        return visibleProps.Count;
    }
}
