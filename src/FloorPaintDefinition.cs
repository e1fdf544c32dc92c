/*
 * Describes one floor paint. Its material and sprite are looked up from ResourcesManager by
 * PaintType, not by the material and sprite names passed to the constructor.
 */
using UnityEngine;

/// <summary>
/// Data class for a single floor paint type
/// </summary>
public class FloorPaintDefinition : PaintDefinition
{
    public FloorPaintType PaintType;

    /// <summary>
    /// PaintType is not set here; it keeps its default value until assigned.
    /// </summary>
    public FloorPaintDefinition(string name, int price, Currency currency, int blueprintsPrice,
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
