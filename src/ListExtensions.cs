using System.Collections.Generic;

/// <summary>
/// Extension methods for lists and arrays.
/// </summary>
public static class ListExtensions
{
    public static bool IsEmpty<T>(this List<T> list)
    {
        return list.Count == 0;
    }

    public static bool IsEmpty<T>(this T[] array)
    {
        return array.Length == 0;
    }

    /// <summary>
    /// A random element picked with UnityEngine.Random; default(T) for an empty list.
    /// </summary>
    public static T Choose<T>(this List<T> list)
    {
        if (list.Count == 0)
        {
            return default(T);
        }

        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>
    /// A random element picked with the given generator; default(T) for an empty list.
    /// </summary>
    public static T Choose<T>(this List<T> list, System.Random random)
    {
        if (list.Count == 0)
        {
            return default(T);
        }

        return list[random.Next(list.Count)];
    }

    /// <summary>
    /// Shuffles the list in place (Fisher-Yates) with UnityEngine.Random.
    /// </summary>
    public static void Shuffle<T>(this List<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            T tmp = list[i];
            list[i] = list[j];
            list[j] = tmp;
        }
    }

    /// <summary>
    /// Shuffles the list in place (Fisher-Yates) with the given generator.
    /// </summary>
    public static void Shuffle<T>(this List<T> list, System.Random random)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = random.Next(i + 1);
            T tmp = list[i];
            list[i] = list[j];
            list[j] = tmp;
        }
    }

    /// <summary>
    /// How many times each distinct element occurs.
    /// </summary>
    public static Dictionary<T, int> FrequencyDict<T>(this IEnumerable<T> items)
    {
        Dictionary<T, int> frequencies = new Dictionary<T, int>();
        foreach (T item in items)
        {
            int count;
            frequencies.TryGetValue(item, out count);
            frequencies[item] = count + 1;
        }

        return frequencies;
    }
}
