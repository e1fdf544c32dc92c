/*
 * Adapts one outer-wall paint type to the shop card interface. Price, name, sprite and the
 * extra-content flag come from its PaintDefinition. Ownership, selection, purchase, applying and
 * previewing go to the PaintShop singleton, and time-limited availability goes to
 * TimedContentManager. Each call looks the definition up again, so the card caches nothing but the
 * type.
 */
using UnityEngine;

public class OuterWallPaintShopCardData : PaintShopCardData
{
    public OuterWallPaintShopCardData(OuterWallPaintType paintType) : base()
    {
        this.paintType = paintType;
    }

    public override void Apply()
    {
        PaintShop.Instance.SetOuterWallPaint(paintType);
    }

    public override int GetBlueprintsPrice()
    {
        return PaintDefinition.GetOuterWallDefinition(paintType).GetBlueprintsPrice();
    }

    public override string GetName()
    {
        return PaintDefinition.GetOuterWallDefinition(paintType).GetName();
    }

    public override int GetPrice()
    {
        return PaintDefinition.GetOuterWallDefinition(paintType).GetPrice();
    }

    public override Currency GetCurrency()
    {
        return PaintDefinition.GetOuterWallDefinition(paintType).GetCurrency();
    }

    public override Sprite GetSprite()
    {
        return PaintDefinition.GetOuterWallDefinition(paintType).GetSprite();
    }

    public override bool IsOwned()
    {
        return PaintShop.Instance.IsOuterWallPaintOwned(paintType);
    }

    /// <summary>
    /// Selected only when it is the applied paint and no outer-wall preview is active, so
    /// previewing any paint, even this one, deselects it.
    /// </summary>
    public override bool IsSelected()
    {
        return paintType == PaintShop.Instance.CurrentOuterWallPaint && PaintShop.Instance.CurrentPreviewOuterWallPaint == OuterWallPaintType.None;
    }

    /// <summary>
    /// Owned or permanent paints are always available, while unowned extra content depends on the
    /// timed-content window.
    /// </summary>
    public override bool IsAvailable()
    {
        return IsOwned() || !IsExtraContent() || TimedContentManager.Instance.IsOuterWallAvailable(paintType);
    }

    public override float GetRemainingContentTime()
    {
        // Only unowned extra content reports its timed window; all other cards fall back to the
        // base class value.
        return IsOwned() || !IsExtraContent()? base.GetRemainingContentTime() : TimedContentManager.Instance.GetMaxRemainingOuterWallTime(paintType);
    }

    public override bool IsExtraContent()
    {
        return PaintDefinition.GetOuterWallDefinition(paintType).IsExtraContent;
    }

    public override void Purchase()
    {
        PaintShop.Instance.BuyOuterWallPaint(paintType);
    }

    public override void SetPreview()
    {
        // Previewing skips PaintShop's ownership check and records the type in
        // CurrentPreviewOuterWallPaint without changing the applied paint.
        PaintShop.Instance.SetOuterWallPaint(paintType, true);
    }

    private OuterWallPaintType paintType;
}
