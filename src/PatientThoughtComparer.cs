/*
 * Equality comparer for ThoughtType that compares and hashes by the enum's integer value.
 */
using System.Collections.Generic;

public class PatientThoughtComparer : IEqualityComparer<ThoughtType>
{
    public bool Equals(ThoughtType x, ThoughtType y)
    {
        return x == y;
    }

    public int GetHashCode(ThoughtType obj)
    {
        return (int)obj;
    }
}
