using System;

/// <summary>
/// Helpers for enumerating and parsing enum types.
/// </summary>
public static class EnumUtil
{
    /// <summary>
    /// All values of the enum, in declaration order.
    /// </summary>
    public static T[] GetValues<T>()
    {
        return (T[])Enum.GetValues(typeof(T));
    }

    public static int GetLength<T>()
    {
        return Enum.GetValues(typeof(T)).Length;
    }

    public static bool IsDefined<T>(int value)
    {
        return Enum.IsDefined(typeof(T), value);
    }

    /// <summary>
    /// Parses a value name (case insensitive) or number; throws when the text names no value.
    /// </summary>
    public static T ParseEnum<T>(string value)
    {
        return (T)Enum.Parse(typeof(T), value, true);
    }
}
