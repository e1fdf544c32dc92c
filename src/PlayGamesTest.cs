/*
 * Keeps a table of test achievements keyed by id and reports progress on one entry. The table is
 * built on first use, and a report goes through only when the static Authenticated flag is set and
 * the id is present.
 */
using GooglePlayGames;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class PlayGamesTest
{
    public static bool Authenticated;

    public static Dictionary<string, IAchievement> Achievements;

    public static void Init()
    {
        Achievements = new Dictionary<string, IAchievement>()
        {
            {"ACHIEVEMENT_ID_PLACEHOLDER_1", new GoogleTestAchievement("ACHIEVEMENT_ID_PLACEHOLDER_1") },
            { "ACHIEVEMENT_ID_PLACEHOLDER_2", new GoogleTestAchievement("ACHIEVEMENT_ID_PLACEHOLDER_2") }
        };
    }

    public static void ReportProgress(string id)
    {
        // Builds the table on demand, so callers need not call Init before reporting.
        if (Achievements == null)
        {
            Init();
        }

        if (!Achievements.ContainsKey(id) || !Authenticated)
        {
            return;
        }

        Achievements[id].ReportProgress((success) =>
        {
        });
    }
}
