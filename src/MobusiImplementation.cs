/*
 * The game's rewarded-video book-keeping over the ad SDK (CytarenSdk). Each capped video type
 * holds a number of videos to watch, at most RewardVideoDefinition's cap for it; one video of
 * every type below its cap comes back each RVIncrementInterval (NextRvTime tells when).
 * Types without a cap (-1) can always be watched. Watching a video uses one up and then runs the
 * caller's reward. The counts and NextRvTime are saved through PlayerPrefsContainer. New videos
 * (the first fill and each refill) are handed on to the inbox's offers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MobusiImplementation
{
    private static MobusiImplementation instance;

    public static MobusiImplementation Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MobusiImplementation();
            }
            return instance;
        }
    }

    public Dictionary<RewardVideoType, int> AvailableRvs = new Dictionary<RewardVideoType, int>();
    public DateTime NextRvTime;

    private bool isPlayingVideo;

    /// <summary>
    /// Fills in the types that have no stored count yet, then brings the refill up to now.
    /// </summary>
    public void Init()
    {
        if (AvailableRvs == null)
        {
            AvailableRvs = new Dictionary<RewardVideoType, int>();
        }

        foreach (RewardVideoType type in Enum.GetValues(typeof(RewardVideoType)))
        {
            int max = RewardVideoDefinition.GetMaxRVsOfType(type);
            if (max >= 0 && !AvailableRvs.ContainsKey(type))
            {
                AvailableRvs[type] = max;
            }
        }

        UpdateStep();
        VideosGenerated();
    }

    /// <summary>
    /// Gives back one video of each type below its cap for every interval that has passed. While
    /// every type is full, the timer waits a whole interval ahead.
    /// </summary>
    public void UpdateStep()
    {
        if (AvailableRvs == null)
        {
            AvailableRvs = new Dictionary<RewardVideoType, int>();
        }

        DateTime now = TimeManager.Now;
        if (!IsAnyTypeBelowCap())
        {
            NextRvTime = now.AddSeconds(RewardVideoDefinition.RVIncrementInterval);
            return;
        }

        if (now < NextRvTime)
        {
            return;
        }

        double secondsPast = (now - NextRvTime).TotalSeconds;
        int refills = 1 + (int)Math.Min(int.MaxValue - 1, Math.Floor(secondsPast / RewardVideoDefinition.RVIncrementInterval));

        List<RewardVideoType> types = new List<RewardVideoType>(AvailableRvs.Keys);
        for (int i = 0; i < types.Count; i++)
        {
            int max = RewardVideoDefinition.GetMaxRVsOfType(types[i]);
            if (max >= 0)
            {
                AvailableRvs[types[i]] = (int)Math.Min(max, (long)AvailableRvs[types[i]] + refills);
            }
        }

        // The next refill keeps the rhythm of the last one, e.g. 2 h after a 3 h late refill.
        double nextInSeconds = RewardVideoDefinition.RVIncrementInterval - secondsPast % RewardVideoDefinition.RVIncrementInterval;
        NextRvTime = now.AddSeconds(nextInSeconds);
        if (!IsAnyTypeBelowCap())
        {
            NextRvTime = now.AddSeconds(RewardVideoDefinition.RVIncrementInterval);
        }
        VideosGenerated();
    }

    private static void VideosGenerated()
    {
        if (UIController.Instance != null)
        {
            UIController.Instance.InboxUIController.NewVideosGenerated();
        }
    }

    private bool IsAnyTypeBelowCap()
    {
        foreach (KeyValuePair<RewardVideoType, int> entry in AvailableRvs)
        {
            int max = RewardVideoDefinition.GetMaxRVsOfType(entry.Key);
            if (max >= 0 && entry.Value < max)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Videos of this type left to watch; int.MaxValue for a type without a cap.
    /// </summary>
    public int GetAvailableRv(RewardVideoType type)
    {
        int max = RewardVideoDefinition.GetMaxRVsOfType(type);
        if (max < 0)
        {
            return int.MaxValue;
        }

        UpdateStep();

        int available;
        if (AvailableRvs.TryGetValue(type, out available))
        {
            return Mathf.Min(available, max);
        }
        return max;
    }

    public bool IsRewardVideoReady(RewardVideoType type)
    {
        return !isPlayingVideo && GetAvailableRv(type) > 0;
    }

    /// <summary>
    /// Plays a video of this type if one is left; once it has been watched, one is used up and
    /// onComplete gives the reward.
    /// </summary>
    public void RequestRewardVideo(RewardVideoType type, Action onComplete)
    {
        if (!IsRewardVideoReady(type))
        {
            return;
        }

        isPlayingVideo = true;
        CytarenSdk.PlayVideo(() =>
        {
            isPlayingVideo = false;
            UseVideo(type);
            if (onComplete != null)
            {
                onComplete();
            }
        });
    }

    private void UseVideo(RewardVideoType type)
    {
        int max = RewardVideoDefinition.GetMaxRVsOfType(type);
        if (max < 0)
        {
            return;
        }

        // Coming down from a full set starts the refill timer afresh.
        bool wasAnyBelowCap = IsAnyTypeBelowCap();
        int available = GetAvailableRv(type);
        AvailableRvs[type] = Math.Max(0, available - 1);
        if (!wasAnyBelowCap)
        {
            NextRvTime = TimeManager.Now.AddSeconds(RewardVideoDefinition.RVIncrementInterval);
        }
    }

    public bool IsInterstitialReady()
    {
        return !CytarenSdk.IsNoAds;
    }

    public void ShowInterstitial()
    {
        CytarenSdk.Instance.ShowInterstitial();
    }
}
