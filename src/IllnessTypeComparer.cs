/*
 * Compares IllnessType values directly and hashes each by its integer value.
 */
using System.Collections.Generic;

public class IllnessTypeComparer : IEqualityComparer<IllnessType>
{
  public bool Equals(IllnessType x, IllnessType y)
  {
    return x == y;
  }

  public int GetHashCode(IllnessType obj)
  {
    return (int)obj;
  }
}
