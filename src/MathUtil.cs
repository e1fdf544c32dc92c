/// <summary>
/// Small numeric helpers.
/// </summary>
public static class MathUtil
{
    /// <summary>
    /// Combines two ints into one long without collisions: x fills the high 32 bits and y the low
    /// 32 bits, so different pairs always give different results.
    /// </summary>
    public static long PerfectHash(int x, int y)
    {
        return ((long)x << 32) | (uint)y;
    }
}
