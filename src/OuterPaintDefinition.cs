/*
 * Outer-wall paint definition whose material and sprite come from ResourcesManager by PaintType
 * rather than from the stored names.
 */
using UnityEngine;

public class OuterPaintDefinition : PaintDefinition
{
    /// <summary>
    /// Keeps its default until PaintDefinition.CreatePaintDefinitions assigns the dictionary key
    /// during the first lookup.
    /// </summary>
    public OuterWallPaintType PaintType;

    public OuterPaintDefinition(string name, int price, Currency currency, int blueprintsPrice, string materialName, string spriteName, bool isExtraContent = false)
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
