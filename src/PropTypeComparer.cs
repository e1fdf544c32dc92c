/*
 * Equality comparer for PropType keys that equates equal values and hashes each value by its
 * underlying integer.
 */
using System.Collections.Generic;

public class PropTypeComparer : IEqualityComparer<PropType>
{
    public bool Equals(PropType x, PropType y)
    {
        return x == y;
    }

    public int GetHashCode(PropType obj)
    {
        return (int)obj;
    }
}
