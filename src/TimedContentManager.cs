/*
 * Keeps one shared list of limited-time offers from the server and answers whether a prop, outer
 * wall, inner wall or floor paint is on offer right now, and for how many seconds.
 * GameLoadingFinished asks the server for offers, but only in an online game while
 * IsVisitingHospital is not set. Responses pass through UpdateTimedContent, which keeps only
 * containers that are still available. UpdateStep later drops entries that have expired or are
 * null. Every query checks IsAvailable again, so an offer that ran out since the last UpdateStep
 * is never reported, and remaining times come from TimeManager's server-aligned clock.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TimedContentManager
{
    /// <summary>
    /// Created on the first read of Instance and shared after that; the public constructor can
    /// still make separate, unrelated instances.
    /// </summary>
    private static TimedContentManager instance = null;
    /// <summary>
    /// May still hold containers that expired after the last UpdateStep, so every query checks
    /// IsAvailable itself.
    /// </summary>
    public List<TimedContentContainer> TimedContent;

    public TimedContentManager ()
    {
        TimedContent = new List<TimedContentContainer> ();
    }

    public static TimedContentManager Instance {
        get {
            if (TimedContentManager.instance == null) {
                TimedContentManager.instance = new TimedContentManager ();
            }
            return TimedContentManager.instance;
        }
    }

    public void GameLoadingFinished ()
    {
        if (GameStateManager.LocalPlay || GameStateManager.IsVisitingHospital) {
            return;
        }
        ServerCommunicator.Instance.RequestTimedContentInfo ();
    }

    /// <summary>
    /// UpdateTimedContent only appends, so loading the same response twice without calling Clear
    /// stores duplicates; the queries tolerate them because they only test for existence or take a
    /// maximum.
    /// </summary>
    public void Clear ()
    {
        TimedContent.Clear ();
    }

    public void UpdateTimedContent (GetTimedContentResponseData respData)
    {
        // A null response leaves the current list untouched.
        if (respData == null)
            return;
        for (int i = 0; i < respData.TimedContent.Length; i++) {
            AddTimedContent (respData.TimedContent [i]);
        }
    }

    public void AddTimedContent (TimedContentContainer container)
    {
        if (container != null) {
            // Containers that are already unavailable when they arrive are never stored.
            if (container.IsAvailable ()) {
                this.TimedContent.Add (container);
            }
        }
    }

    public void UpdateStep ()
    {
        // Walks backwards so that RemoveAt only shifts entries that have already been visited.
        for (int i = this.TimedContent.Count - 1; i >= 0; i--) {
            if (this.TimedContent [i] == null || !this.TimedContent [i].IsAvailable ()) {
                this.TimedContent.RemoveAt (i);
            }
        }
    }

    public bool IsPropAvailable (PropType propType, int variation)
    {
        // One live container holding the prop is enough; with an empty list the result is false.
        for (int i = this.TimedContent.Count - 1; i >= 0; i--) {
            var container = this.TimedContent [i];
            if (container == null)
                continue;
            if (!container.IsAvailable ())
                continue;
            var contentData = container.ContentData;
            if (contentData.IsPropContained (propType, variation)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the latest end among all live containers that hold the prop, because overlapping
    /// offers keep the item available until the last one ends. For example, offers ending in 3600 s
    /// and 7200 s give 7200. The result is 0 when nothing matches.
    /// </summary>
    public float GetMaxRemainingPropTime (PropType propType, int variation)
    {
        float remainingTime = 0;
        for (int i = this.TimedContent.Count - 1; i >= 0; i--) {
            var container = this.TimedContent [i];
            if (container == null)
                continue;
            if (!container.IsAvailable ())
                continue;
            var contentData = container.ContentData;
            if (contentData.IsPropContained (propType, variation)) {
                remainingTime = Math.Max (remainingTime, (float)TimeManager.GetSecondsUntil (container.EndDate));
            }
        }
        return remainingTime;
    }

    /// <summary>
    /// Same check as IsPropAvailable, but only the wall type is used, with no variation.
    /// </summary>
    public bool IsOuterWallAvailable (OuterWallPaintType wallType)
    {
        for (int i = this.TimedContent.Count - 1; i >= 0; i--) {
            var container = this.TimedContent [i];
            if (container == null)
                continue;
            if (!container.IsAvailable ())
                continue;
            var contentData = container.ContentData;
            if (contentData.IsOuterWallContained (wallType)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same maximum rule as GetMaxRemainingPropTime, applied to outer wall paint.
    /// </summary>
    public float GetMaxRemainingOuterWallTime (OuterWallPaintType wallType)
    {
        float remainingTime = 0;
        for (int i = this.TimedContent.Count - 1; i >= 0; i--) {
            var container = this.TimedContent [i];
            if (container == null)
                continue;
            if (!container.IsAvailable ())
                continue;
            var contentData = container.ContentData;
            if (contentData.IsOuterWallContained (wallType)) {
                remainingTime = Math.Max (remainingTime, (float)TimeManager.GetSecondsUntil (container.EndDate));
            }
        }
        return remainingTime;
    }

    public bool IsInnerWallAvailable (InnerWallPaintType wallType)
    {
        for (int i = this.TimedContent.Count - 1; i >= 0; i--) {
            var container = this.TimedContent [i];
            if (container == null)
                continue;
            if (!container.IsAvailable ())
                continue;
            var contentData = container.ContentData;
            if (contentData.IsInnerWallContained (wallType)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same maximum rule, applied to inner wall paint; 0 when no live offer holds it.
    /// </summary>
    public float GetMaxRemainingInnerWallTime (InnerWallPaintType wallType)
    {
        float remainingTime = 0;
        for (int i = this.TimedContent.Count - 1; i >= 0; i--) {
            var container = this.TimedContent [i];
            if (container == null)
                continue;
            if (!container.IsAvailable ())
                continue;
            var contentData = container.ContentData;
            if (contentData.IsInnerWallContained (wallType)) {
                remainingTime = Math.Max (remainingTime, (float)TimeManager.GetSecondsUntil (container.EndDate));
            }
        }
        return remainingTime;
    }

    public bool IsFloorAvailable (FloorPaintType floorType)
    {
        for (int i = this.TimedContent.Count - 1; i >= 0; i--) {
            var container = this.TimedContent [i];
            if (container == null)
                continue;
            if (!container.IsAvailable ())
                continue;
            var contentData = container.ContentData;
            if (contentData.IsFloorContained (floorType)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same maximum rule, applied to floor paint.
    /// </summary>
    public float GetMaxRemainingFloorTime (FloorPaintType floorType)
    {
        float remainingTime = 0;
        for (int i = this.TimedContent.Count - 1; i >= 0; i--) {
            var container = this.TimedContent [i];
            if (container == null)
                continue;
            if (!container.IsAvailable ())
                continue;
            var contentData = container.ContentData;
            if (contentData.IsFloorContained (floorType)) {
                remainingTime = Math.Max (remainingTime, (float)TimeManager.GetSecondsUntil (container.EndDate));
            }
        }
        return remainingTime;
    }
}
