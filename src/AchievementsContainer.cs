/*
 * Copies each achievement's added amount and unlocked-level count into two dictionaries keyed by
 * type, which are serialized with Newtonsoft.Json, and writes them back onto a manager's states
 * when loading.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Saves the added amounts and the unlocked levels of every achievement.
/// </summary>
public class AchievementsContainer
{
    [JsonProperty("amounts")]
    public Dictionary<AchievementType, int> Amounts;

    [JsonProperty("unlocked_levels")]
    public Dictionary<AchievementType, int> UnlockedLevels;

    [JsonConstructor]
    public AchievementsContainer()
    {
    }

    /// <summary>
    /// A null manager still gives two empty dictionaries, so the container can be saved.
    /// </summary>
    public AchievementsContainer(AchievementsManager manager)
    {
        Amounts = new Dictionary<AchievementType, int>();
        UnlockedLevels = new Dictionary<AchievementType, int>();
        if (manager == null)
        {
            return;
        }

        foreach (KeyValuePair<AchievementType, AchievementState> achievement in manager.Achievements)
        {
            Amounts[achievement.Key] = achievement.Value.Amount;
            UnlockedLevels[achievement.Key] = achievement.Value.UnlockedLevels;
        }
    }

    public void InitAchievementsManager(AchievementsManager manager)
    {
        if (manager == null)
        {
            return;
        }

        foreach (KeyValuePair<AchievementType, AchievementState> achievement in manager.Achievements)
        {
            int value;
            // A type missing from the saved data, or a dictionary left null after deserialization,
            // sets the state to 0 instead of keeping its current value.
            achievement.Value.Amount = (Amounts != null && Amounts.TryGetValue(achievement.Key, out value)) ? value : 0;
            achievement.Value.UnlockedLevels = (UnlockedLevels != null && UnlockedLevels.TryGetValue(achievement.Key, out value)) ? value : 0;
        }
    }
}
