/*
 * Marks a rewarded-video entry in a shop list and carries no data.
 */
using UnityEngine;

public class DiamondRewardVideoListData
{
    public DiamondRewardVideoListData()
    {
    }
}
