/*
 * Holds the diamond package type for one entry of a shop list.
 */
using UnityEngine;

public class DiamondPackageListData
{
    public DiamondPackageType PackageType;

    public DiamondPackageListData(DiamondPackageType packageType)
    {
        PackageType = packageType;
    }
}
