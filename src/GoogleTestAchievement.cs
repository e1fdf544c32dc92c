/*
 * A test achievement for PlayGamesTest: holds an achievement id and, on ReportProgress, hands its
 * id and completion to Social.ReportProgress. It starts at 100 percent, so a report unlocks it,
 * the same amount AchievementsManager reports for an unlocked level.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GoogleTestAchievement : IAchievement
{
    public string id { get; set; }
    public double percentCompleted { get; set; }

    public GoogleTestAchievement(string id)
    {
        this.id = id;
        percentCompleted = 100.0;
    }

    public void ReportProgress(Action<bool> callback)
    {
        Social.ReportProgress(id, percentCompleted, callback);
    }
}
