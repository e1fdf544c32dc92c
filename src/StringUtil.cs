using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

public class StringUtil
{
    /// <summary>
    /// Converts seconds to localized time string. 
    /// </summary>
    public static string GetTimeString(float timeInSeconds, bool addSecond = true)
    {
        // Zero and negative durations both show as zero seconds rather than as a negative value.
        if (timeInSeconds <= 0)
        {
            return CreateTimeString(LocalizationManager.GetText("TIME_SECONDS"), 0);
        }
        else
        {
            //To make 1 s 10 count.
            if (addSecond)
            {
                // With addSecond, 59.5 becomes 60.5, which TimeSpan reads as 1 minute 0 seconds,
                // so the minutes-only form is returned.
                timeInSeconds += 1;
            }

            // The fractional part ends up in milliseconds, which no branch reads, so it is
            // dropped.
            TimeSpan ts = TimeSpan.FromSeconds(timeInSeconds);

            // Only the two largest units are shown, for example 90061 seconds (1 day 1 hour 1
            // minute 1 second) gives days and hours, and the minutes and seconds are dropped.
            if (ts.Days > 0)
            {
                if (ts.Hours > 0)
                {
                    return CreateTimeString(LocalizationManager.GetText("TIME_DAYS"), ts.Days, LocalizationManager.GetText("TIME_HOURS"), ts.Hours);
                }
                else
                {
                    return CreateTimeString(LocalizationManager.GetText("TIME_DAYS"), ts.Days);
                }
            }
            else if (ts.Hours > 0)
            {
                // Reached only when the duration is under one day.
                if (ts.Minutes > 0)
                {
                    return CreateTimeString(LocalizationManager.GetText("TIME_HOURS"), ts.Hours, LocalizationManager.GetText("TIME_MINUTES"), ts.Minutes);
                }
                else
                {
                    return CreateTimeString(LocalizationManager.GetText("TIME_HOURS"), ts.Hours);
                }
            }
            else if (ts.Minutes > 0)
            {
                if (ts.Seconds > 0)
                {
                    return CreateTimeString(LocalizationManager.GetText("TIME_MINUTES"), ts.Minutes, LocalizationManager.GetText("TIME_SECONDS"), ts.Seconds);
                }
                else
                {
                    return CreateTimeString(LocalizationManager.GetText("TIME_MINUTES"), ts.Minutes);
                }
            }
            else
            {
                // Under one minute, including the case where every larger unit is zero.
                return CreateTimeString(LocalizationManager.GetText("TIME_SECONDS"), ts.Seconds);
            }
        }
    }

    /// <param name="placeholder1">can be margin, localization keys also accepted</param>
    /// <param name="amount1">If a localization key is given to placeholder, this shouldn't be empty.
    /// Otherwise just pass number directly.</param>
    /// <param name="placeholder2">can be margin, localization keys also accepted</param>
    /// <param name="amount2">If a localization key is given to placeholder, this shouldn't be empty.
    /// Otherwise just pass number directly.</param>
    private static string CreateTimeString(string placeholder1, int amount1, string placeholder2 = null, int amount2 = -1)
    {
        // Each placeholder is a format text whose {0} receives the amount.
        string primary = string.Format(placeholder1, amount1);
        string secondary = string.Empty;
        // The default amount2 of -1 means there is no second unit, so a zero second amount is
        // still printed when a placeholder is given.
        if (placeholder2 != null && amount2 >= 0)
        {
            secondary = " " + string.Format(placeholder2, amount2);
        }
        string returnString = primary + secondary;

        return returnString;
    }

    /// <summary>
    /// Accepts an int and premium cost is generated in format.
    /// Example: 
    /// 10 -> "10 D", "Insta-action costs: 10 D", 
    /// 0 -> "FREE"
    /// </summary>
    public static string GetPremiumCostString(int cost, bool onlyCost = true, bool inlineDiamond = true)
    {
        // If free:
        if (cost == 0)
        {
            // Only exactly zero counts as free, and a negative cost is formatted the same way as a
            // positive one.
            return LocalizationManager.GetText("GENERIC_INFO_INSTANT_ACTION_FREE");
        }

        // The unit is either the inline diamond icon text or a single space, for example 10 gives
        // "10" followed by the icon.
        string unit = inlineDiamond ? UIUtil.GetInlineIcon(UIUtil.IconType.Diamond) : " ";
        string costString = string.Format("{0}{1}", cost, unit);

        if (!onlyCost)
        {
            string actionString = LocalizationManager.GetText("GENERIC_INFO_INSTANT_ACTION_COST");
            // The localized action text must contain {0}, which receives the whole cost text
            // including its unit.
            costString = string.Format(actionString, costString);
        }

        return costString;
    }

    /// <summary>
    /// Each entry goes on its own line after a leading newline, using ToString on the value.
    /// </summary>
    public static string DictionaryToString(Dictionary<string, object> dict)
    {
        string debugOutput = "\n";

        foreach (var key in dict.Keys)
        {
            debugOutput += key + " = " + dict[key].ToString() + "\n";
        }

        return debugOutput;
    }

    public static int HammingDistance(string a, string b)
    {
        // Returns int.MaxValue when the lengths differ, so any real distance is smaller, for
        // example "abc" and "abd" give 1.
        if (a.Length != b.Length)
            return int.MaxValue;

        char[] firstArray = a.ToCharArray();
        char[] secondArray = b.ToCharArray();

        int sum = 0;
        for (int i = 0; i < firstArray.Length; i++)
        {
            if (firstArray[i] != secondArray[i])
                sum++;
        }

        return sum;
    }

    /// <summary>
    /// Encodes all non-ascii characters to \uXXXX encoding.
    /// </summary>
    /// <param name="value">new encoded string that 
    /// can safely be used in file operations</param>
    public static string EncodeNonAsciiCharacters(string value)
    {
        StringBuilder sb = new StringBuilder();
        foreach (char c in value)
        {
            if (c > 127)
            {
                // This character is too big for ASCII
                string encodedValue = "\\u" + ((int)c).ToString("x4");
                sb.Append(encodedValue);
            }
            else
            {
                sb.Append(c);
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Decodes encoded non ascii characters back to normal.
    /// Converts the string back to the way it was before EncodeNonAsciiCharacters
    /// </summary>
    /// <returns>decoded string</returns>
    /// <param name="value">encoded string sequences with \uXXXX format</param>
    public static string DecodeEncodedNonAsciiCharacters(string value)
    {
        // Only a backslash, a u and exactly four hex digits in either case match, and each match
        // is parsed as hex and cast back to one char.
        return Regex.Replace(
            value,
            @"\\u(?<Value>[a-fA-F0-9]{4})",
            delegate(Match m)
            {
                return ((char)(int.Parse(m.Groups["Value"].Value, System.Globalization.NumberStyles.HexNumber))).ToString();
            });
    }

}
