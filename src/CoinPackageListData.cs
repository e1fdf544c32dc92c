/*
 * Holds the coin package type for one entry of a shop list.
 */
public class CoinPackageListData
{
    public CoinPackageType PackageType;

    public CoinPackageListData(CoinPackageType packageType)
    {
        PackageType = packageType;
    }
}
