/*
 * Shop card for one floor paint type. Price, name, sprite and extra-content flag come from that
 * type's floor paint definition. Ownership, selection, buying, applying and previewing go through
 * PaintShop, and timed availability goes through TimedContentManager.
 */
using UnityEngine;

public class FloorPaintShopCardData : PaintShopCardData
{
    private FloorPaintType paintType;

    public FloorPaintShopCardData(FloorPaintType paintType)
    {
        this.paintType = paintType;
    }

    public override void Apply()
    {
        PaintShop.Instance.SetFloorPaint(paintType, false);
    }

    public override int GetBlueprintsPrice()
    {
        return PaintDefinition.GetFloorDefinition(paintType).GetBlueprintsPrice();
    }

    public override string GetName()
    {
        return PaintDefinition.GetFloorDefinition(paintType).GetName();
    }

    public override int GetPrice()
    {
        return PaintDefinition.GetFloorDefinition(paintType).GetPrice();
    }

    public override Currency GetCurrency()
    {
        return PaintDefinition.GetFloorDefinition(paintType).GetCurrency();
    }

    public override Sprite GetSprite()
    {
        return PaintDefinition.GetFloorDefinition(paintType).GetSprite();
    }

    public override bool IsOwned()
    {
        return PaintShop.Instance.IsFloorPaintOwned(paintType);
    }

    /// <summary>
    /// Selected only when this type is the current floor paint and no floor preview is showing, so
    /// previewing any paint deselects the current card.
    /// </summary>
    public override bool IsSelected()
    {
        return paintType == PaintShop.Instance.CurrentFloorPaint &&
            PaintShop.Instance.CurrentPreviewFloorPaint == FloorPaintType.None;
    }

    /// <summary>
    /// Owned paints and regular content are always available; extra content must also be offered by
    /// TimedContentManager.
    /// </summary>
    public override bool IsAvailable()
    {
        return IsOwned() || !IsExtraContent() || TimedContentManager.Instance.IsFloorAvailable(paintType);
    }

    public override float GetRemainingContentTime()
    {
        if (IsOwned() || !IsExtraContent())
        {
            return base.GetRemainingContentTime();
        }

        return TimedContentManager.Instance.GetMaxRemainingFloorTime(paintType);
    }

    public override bool IsExtraContent()
    {
        return PaintDefinition.GetFloorDefinition(paintType).IsExtraContent;
    }

    public override void Purchase()
    {
        PaintShop.Instance.BuyFloorPaint(paintType, true);
    }

    /// <summary>
    /// Previewing uses the same call as Apply, with the flag set to true instead of false.
    /// </summary>
    public override void SetPreview()
    {
        PaintShop.Instance.SetFloorPaint(paintType, true);
    }
}
