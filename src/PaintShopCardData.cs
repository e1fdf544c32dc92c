/*
 * Abstract contract that each paint kind implements so the shared card view can show, buy, preview
 * and apply it. GetRemainingContentTime defaults to -1, which the card treats as no timed offer.
 */
using UnityEngine;

public abstract class PaintShopCardData
{
    public abstract void Purchase();

    public abstract void Apply();

    public abstract string GetName();

    public abstract int GetPrice();

    public abstract Currency GetCurrency();

    public abstract int GetBlueprintsPrice();

    public abstract Sprite GetSprite();

    public abstract bool IsOwned();

    public abstract bool IsSelected();

    public abstract bool IsAvailable();

    public abstract bool IsExtraContent();

    public abstract void SetPreview();

    public virtual float GetRemainingContentTime() { return -1.0f; }
}
