/*
 * Equality comparer for RoomType that compares values directly and hashes by the enum's integer
 * value.
 */
using System.Collections.Generic;

public class RoomTypeComparer : IEqualityComparer<RoomType>
{
    public bool Equals(RoomType x, RoomType y)
    {
        return x == y;
    }

    public int GetHashCode(RoomType obj)
    {
        return (int)obj;
    }
}
