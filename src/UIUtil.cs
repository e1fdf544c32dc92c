/*
 * Stateless formatting and display helpers for UI text and widgets. They build TextMeshPro
 * rich-text tags for inline sprites and colours, colour prices by whether the current player can
 * afford them, and pick tier colours. They also show and hide DoozyUI elements by name, restart
 * and stop DOTween animations, and parse hex colour strings.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DoozyUI;
using DG.Tweening;
using TMPro;

public class UIUtil
{
    /// <summary>
    /// Numbering starts at 1, so default(IconType), whose value is 0, falls to the empty-string
    /// branch of GetInlineIcon.
    /// </summary>
    public enum IconType
    {
        Coin = 1,
        Diamond,
        Star,
        Heart,
        Skill,
        Charisma,
        Stamina,
        HappyFace,
        SadFace,
        RedCross,
        Clock,
        Energy,
        PlayVideo,
        Trophy
    }

    /// <summary>
    /// Returns a TextMeshPro sprite tag whose name must exist in the text's sprite asset; unlisted
    /// values return an empty string.
    /// </summary>
    public static string GetInlineIcon(IconType type)
    {
        switch (type)
        {
            case IconType.Coin:
                return "<sprite name=\"coin\">";
            case IconType.Diamond:
                return "<sprite name=\"diamond\">";
            case IconType.Star:
                return "<sprite name=\"star\">";
            case IconType.Heart:
                return "<sprite name=\"heart\">";
            case IconType.Skill:
                return "<sprite name=\"skill\">";
            case IconType.Charisma:
                return "<sprite name=\"charisma\">";
            case IconType.Stamina:
                return "<sprite name=\"stamina\">";
            case IconType.HappyFace:
                return "<sprite name=\"happy_face\">";
            case IconType.SadFace:
                return "<sprite name=\"sad_face\">";
            case IconType.RedCross:
                return "<sprite name=\"red_cross\">";
            case IconType.Clock:
                return "<sprite name=\"clock\">";
            case IconType.Energy:
                return "<sprite name=\"energy\">";
            case IconType.PlayVideo:
                return "<sprite name=\"play\">";
            case IconType.Trophy:
                return "<sprite name=\"leagues_medal_icon\">";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Pieces are joined with no separator, so GetColoredText("red", "5", " coins") gives
    /// &lt;color=red&gt;5 coins&lt;/color&gt;. A null colour or null array returns an empty string.
    /// </summary>
    public static string GetColoredText(string color, params string[] text)
    {
        if (text == null || color == null)
        {
            return string.Empty;
        }
        return string.Format("<color={0}>{1}</color>", color, string.Join(string.Empty, text));
    }

    /// <summary>
    /// The price is white when the player can pay it in that currency and red otherwise. The number
    /// is printed with plain ToString, so it has no digit grouping.
    /// </summary>
    public static string GetMoneyBasedColoredText(long price, Currency currency)
    {
        string color;
        if (PlayerProfile.CurrentPlayer.CanPay(price, currency))
        {
            color = Constants.HexColorWhite;
        }
        else
        {
            color = Constants.HexColorRed;
        }
        return GetColoredText(color, price.ToString());
    }

    /// <summary>
    /// Only the sign matters: below zero is red, zero is white and any positive tier is green.
    /// </summary>
    public static string GetColorTier(int tier)
    {
        if (tier < 0)
        {
            return Constants.HexColorRed;
        }
        if (tier == 0)
        {
            return Constants.HexColorWhite;
        }
        return Constants.HexColorGreen;
    }

    public static void ShowHideUiElement(UIElement element, bool flag, bool instant = false)
    {
        if (element == null)
        {
            return;
        }
        ShowHideUiElement(element.elementName, flag, instant);
    }

    public static void ShowHideUiElement(string elementName, bool flag, bool instant = false)
    {
        if (elementName == null)
        {
            return;
        }
        if (flag)
        {
            DoozyUI.UIManager.ShowUiElement(elementName, instant);
        }
        else
        {
            DoozyUI.UIManager.HideUiElement(elementName, instant, true);
        }
    }

    public static void StartStopDoTweenAnim(DOTweenAnimation anim, bool start)
    {
        if (anim == null)
        {
            return;
        }
        // Rewinding first makes a restart always begin at the first frame. Stopping rewinds before
        // pausing, so the target is left in its starting state.
        if (start)
        {
            anim.DORewind();
            anim.DORestart(false);
            anim.DOPlay();
        }
        else
        {
            anim.DORewind();
            anim.DOPause();
        }
    }

    /// <summary>
    /// Converts a string color code to Unity's color struct.
    /// You can either have a leading # or not, the function will handle it for you.
    /// </summary>
    /// <param name="hex"></param>
    /// <returns></returns>
    public static Color HexToColor(string hex)
    {
        if (hex.StartsWith("#"))
        {
            hex = hex.Remove(0, 1);
        }
        // Reads the first six hex digits after an optional #, so "#FF8000" gives 255, 128, 0. Any
        // further digits, such as an alpha pair, are ignored and alpha is always 255. Shorter or
        // non-hex input throws from Substring or Byte.Parse.
        byte r = Byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = Byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = Byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);

        return new Color32(r, g, b, 255);
    }
}
