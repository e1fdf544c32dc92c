/*
 * Describes one inner-wall paint, whose material and sprite are fetched from ResourcesManager by
 * PaintType, not by the name fields passed to the base constructor.
 */
using UnityEngine;

/// <summary>
/// Data class for a single paint type
/// </summary>
public class WallPaintDefinition : PaintDefinition
{
    /// <summary>
    /// The constructor does not set this field, so it keeps the enum's default until assigned.
    /// </summary>
    public InnerWallPaintType PaintType;

    public WallPaintDefinition(string name, int price, Currency currency, int blueprintsPrice,
        string materialName, string spriteName, bool isExtraContent = false)
        : base(name, price, currency, blueprintsPrice, materialName, spriteName, isExtraContent)
    {
    }

    public override Material GetMaterial()
    {
        return ResourcesManager.Instance.GetPaintMaterial(PaintType);
    }

    public override Sprite GetSprite()
    {
        return ResourcesManager.Instance.GetPaintSprite(PaintType);
    }
}
