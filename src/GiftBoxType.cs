/// <summary>
/// Gift box tiers 0 to 2, with NONE at -1 outside that range.
/// </summary>
public enum GiftBoxType
{
    NONE = -1,
    Basic = 0,
    Super,
    Epic
}
