/*
 * Equality comparer for PatientSubClass that compares and hashes by the enum's integer value.
 */
using System.Collections.Generic;

public class PatientSubClassComparer : IEqualityComparer<PatientSubClass>
{
    public bool Equals(PatientSubClass x, PatientSubClass y)
    {
        return x == y;
    }

    public int GetHashCode(PatientSubClass obj)
    {
        return (int)obj;
    }
}
