/*
 * Integer wrappers that store a value shifted by a random offset chosen when the value is built,
 * so the stored field differs from the number it represents. GetValue subtracts the offset to give
 * the number back.
 */
using UnityEngine;

public struct SafeInt
{
    private int offset;
    private int value;
    public SafeInt(int value = 0)
    {
        // Random.Range on integers excludes the upper bound, so the offset lies between -10000 and
        // 9999.
        this.offset = UnityEngine.Random.Range(-10000, 10000);
        this.value = value + offset;
    }

    public int GetValue()
    {
        return value - offset;
    }

    /// <summary>
    /// Zeroes both fields, so GetValue returns 0 afterwards.
    /// </summary>
    public void Dispose()
    {
        this.offset = 0;
        this.value = 0;
    }

    public override string ToString()
    {
        return GetValue().ToString();
    }

    /// <summary>
    /// Unwraps both operands and wraps their sum with a fresh offset; for example, 5 + 7 gives a
    /// SafeInt whose GetValue is 12.
    /// </summary>
    public static SafeInt operator +(SafeInt f1, SafeInt f2)
    {
        return new SafeInt(f1.GetValue() + f2.GetValue());
    }
}

public struct SafeLong
{
    private long offset;
    private long value;
    public SafeLong(long value = 0)
    {
        // The offset is chosen the same way, in a wider range from -1000000 to 999999.
        this.offset = UnityEngine.Random.Range(-1000000, 1000000);
        this.value = value + offset;
    }

    public long GetValue()
    {
        return value - offset;
    }

    public void Dispose()
    {
        this.offset = 0;
        this.value = 0;
    }

    public override string ToString()
    {
        return GetValue().ToString();
    }

    public static SafeLong operator +(SafeLong f1, SafeLong f2)
    {
        return new SafeLong(f1.GetValue() + f2.GetValue());
    }
}
