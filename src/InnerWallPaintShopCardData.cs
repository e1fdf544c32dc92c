/*
 * Adapts one inner wall paint type to the paint shop card interface. Name, prices, currency and
 * sprite come from that paint's definition, while ownership, selection, buying and applying go
 * through the paint shop. Extra-content paints also consult the timed content manager for
 * availability and remaining time.
 */
using UnityEngine;

public class InnerWallPaintShopCardData : PaintShopCardData
{
    private InnerWallPaintType paintType;

    public InnerWallPaintShopCardData(InnerWallPaintType paintType)
	{
        this.paintType = paintType;
    }

    public override void Apply()
    {
        // Passing false applies the paint for real, while SetPreview passes true to show a preview
        // only.
        PaintShop.Instance.SetInnerWallPaint(paintType, false);
    }

    public override int GetBlueprintsPrice()
    {
        return PaintDefinition.GetInnerWallDefinition(paintType).GetBlueprintsPrice();
    }

    public override string GetName()
    {
        return PaintDefinition.GetInnerWallDefinition(paintType).GetName();
    }

    public override int GetPrice()
    {
        return PaintDefinition.GetInnerWallDefinition(paintType).GetPrice();
    }

    public override Currency GetCurrency()
    {
        return PaintDefinition.GetInnerWallDefinition(paintType).GetCurrency();
    }

    public override Sprite GetSprite()
    {
        return PaintDefinition.GetInnerWallDefinition(paintType).GetSprite();
    }

    public override bool IsOwned()
    {
        return PaintShop.Instance.IsInnerWallPaintOwned(paintType);
    }

    public override bool IsSelected()
    {
        // A card counts as selected only when it is the current paint and no preview paint is
        // being shown.
        return paintType == PaintShop.Instance.CurrentInnerWallPaint &&
            PaintShop.Instance.CurrentPreviewInnerWallPaint == InnerWallPaintType.None;
    }

    public override bool IsAvailable()
    {
        // Owned or regular paints are always available. An unowned extra-content paint depends on
        // the timed content window.
        return IsOwned() || !IsExtraContent() || TimedContentManager.Instance.IsInnerWallAvailable(paintType);
    }

    public override float GetRemainingContentTime()
    {
        // Owned or regular paints use the base time. Only unowned extra content reports the time
        // left from the timed content manager.
        if(IsOwned() || !IsExtraContent())
        {
            return base.GetRemainingContentTime();
        }

        return TimedContentManager.Instance.GetMaxRemainingInnerWallTime(paintType);
    }

    public override bool IsExtraContent()
    {
        return PaintDefinition.GetInnerWallDefinition(paintType).IsExtraContent;
    }

    public override void Purchase()
    {
        PaintShop.Instance.BuyInnerWallPaint(paintType, true);
    }

    public override void SetPreview()
    {
        PaintShop.Instance.SetInnerWallPaint(paintType, true);
    }

}
