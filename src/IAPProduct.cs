/*
 * Serializable purchase data: id, name, float price, currency code and receipt, plus a nested
 * product type enum.
 */
using System;

[Serializable]
public struct IapProduct
{
    public string id;
    public string name;
    public float priceValue;
    public string currencyCode;

    public string receipt;

    public enum Type
    {
        NONE = 0,
        CONSUMABLE = 1,
        NON_CONSUMABLE = 2
    }
}
