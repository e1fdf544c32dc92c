/*
 * Static read-only values shared across the game: vectors that turn objects about the vertical
 * axis, a unit scale, and hex colour strings. The colour strings mix six- and eight-digit forms.
 */
using UnityEngine;

/// <summary>
/// Shared rotations, scales and colours.
/// </summary>
public static class Constants
{
    #region Transforms   // ----------------------------------

    /// <summary>
    /// Each rotation vector changes only the Y component, so when used as Euler angles it turns
    /// about the vertical axis only.
    /// </summary>
    public static readonly Vector3 Rotation180 = new Vector3(0f, 180f, 0f);
    public static readonly Vector3 Rotation90 = new Vector3(0f, 90f, 0f);
    public static readonly Vector3 Rotation90Neg = new Vector3(0f, -90f, 0f);
    /// <summary>
    /// These are static readonly rather than const because C# const cannot hold a struct such as
    /// Vector3.
    /// </summary>
    public static readonly Vector3 ScaleOne = new Vector3(1f, 1f, 1f);

    #endregion  // Transforms -----------------------------

    #region Colours   // ----------------------------------

    /// <summary>
    /// Six-digit entries carry no alpha pair, while the eight-digit ones end in FF.
    /// </summary>
    public static readonly string HexColorWhite = "#FFFFFF";
    public static readonly string HexColorBlack = "#000000";
    public static readonly string HexColorYellow = "#FCE04EFF";
    public static readonly string HexColorRed = "#E10000FF";
    public static readonly string HexColorLightBlue = "#339ECFFF";
    public static readonly string HexColorGreen = "#79F731FF";
    public static readonly string HexColorLightGreen = "#B3F03DFF";
    public static readonly string HexColorDarkGreen = "#6DA500FF";
    public static readonly string HexColorPurple = "#CA05BCFF";
    public static readonly string HexColorLightGold = "#F1C232";
    public static readonly string HexColorDarkGrey = "#444040FF";

    #endregion  // Colours -----------------------------
}
