// custom equality comparer for warehouse item types
public class WarehouseItemComparer : System.Collections.Generic.IEqualityComparer<WarehouseItemType>
{
    public bool Equals(WarehouseItemType x, WarehouseItemType y)
    {
        return x == y;
    }

    public int GetHashCode(WarehouseItemType obj)
    {
        return (int)obj;
    }
}
