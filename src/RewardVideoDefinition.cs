/*
 * Holds reward-video tuning: fixed constants, two server-adjustable values and a per-type cap on
 * available videos. A cap of -1, or a type missing from the table, is treated by callers as having
 * no limit. Init overwrites the adjustable values with whatever the settings response provides.
 */
using System.Collections.Generic;
using UnityEngine;

public class RewardVideoDefinition
{
    public const float RVIncrementInterval = 18000f; //5h in seconds
    public const int RVUpgradeTimeValue = 2;
    public const int RVConstructionTimeValue = 2;
    /// <summary>
    /// Stat boost as a fraction.
    /// </summary>
    public const float RVStaffMemberStatsBoost = 0.2f; //20%
    public const int RVBlueprintRewardAmount = 1;
    public const int RVMedicalProductionTimeValue = 2;

	public static int RVDiamondRewardVideo = 2;
    public static bool ClaimAllRVEnabled = false;

    public const bool HideRvButtonsDuringTutorial = true;

    /// <summary>
    /// Returns -1 for types missing from the table, the same value some entries use.
    /// </summary>
    public static int GetMaxRVsOfType(RewardVideoType videoType)
    {
        if (MaxVideosPerType.ContainsKey(videoType))
        {
            return MaxVideosPerType[videoType];
        }

        return -1;
    }

    /// <summary>
    /// Caps on how many videos of each type can be available at once. Callers treat a negative
    /// value as no limit, and MedicineOffer's cap also bounds the offer list.
    /// </summary>
    private static readonly Dictionary<RewardVideoType, int> MaxVideosPerType = new Dictionary<RewardVideoType, int> {
        { RewardVideoType.BlueprintReward, 4 },
        { RewardVideoType.DiamondReward, 4 },
        { RewardVideoType.MedicalProductionTime, 4 },
        { RewardVideoType.RoomConstructionTime, 4 },
        { RewardVideoType.RoomUpgrade, 4 },
        { RewardVideoType.StaffStatsBoost, -1 },
        { RewardVideoType.ClaimAll, 1 },
        { RewardVideoType.MedicineOffer, 1 },
        { RewardVideoType.Cheater, -1 },
    };

    /// <summary>
    /// Each setting is applied only when present, so a partial response keeps the current values
    /// for the rest. A null response changes nothing.
    /// </summary>
    public static void Init(RewardVideoSettingsResponseData rewardVideoSettings)
    {
        if(rewardVideoSettings == null)
        {
            return;
        }

        if (rewardVideoSettings.ClaimAllRVEnabled != null)
        {
            ClaimAllRVEnabled = rewardVideoSettings.ClaimAllRVEnabled.Value;
        }

        if (rewardVideoSettings.RVDiamondReward != null)
        {
            RVDiamondRewardVideo = rewardVideoSettings.RVDiamondReward.Value;
        }

        if (rewardVideoSettings.MaxVideosPerType != null)
        {
            foreach (KeyValuePair<RewardVideoType, int> element in rewardVideoSettings.MaxVideosPerType)
            {
                // Only types already in the table are updated; entries for other types are
                // ignored.
                if (MaxVideosPerType.ContainsKey(element.Key))
                {
                    MaxVideosPerType[element.Key] = element.Value;
                }
            }
        }
    }
}
