/*
 * Compares PersonType values directly and hashes them by their underlying int, for dictionaries
 * and sets keyed by the enum.
 */
using System.Collections.Generic;

public class PersonTypeComparer : IEqualityComparer<PersonType>
{

    public bool Equals(PersonType x, PersonType y)
    {

        return x == y;
    }

    public int GetHashCode(PersonType obj)
    {
        return (int)obj;
    }
}
