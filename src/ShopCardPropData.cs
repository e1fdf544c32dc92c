/*
 * Serializable pair of prop type and model variation, the same pair ShopCardProp.Init takes.
 */
using UnityEngine;

[System.Serializable]
public class ShopCardPropData
{
    public PropType PropType;
    public int ModelVariation;

    public ShopCardPropData(PropType propType, int modelVariation)
    {
        PropType = propType;
        ModelVariation = modelVariation;
    }
}
