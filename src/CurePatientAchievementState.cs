/*
 * Achievement progress for curing patients, read from lifetime player stats instead of being
 * accumulated here.
 */
using UnityEngine;

public class CurePatientAchievementState : AchievementState {

    public CurePatientAchievementState(AchievementLevel[] achievements) : base(achievements) {
    }

    /// <summary>
    /// Intentionally a no-op: the count comes only from TotalPatientsCured.
    /// </summary>
    public override void AddAmount(int amount) {
    }

    public override int GetCurrentAmount() {
        return PlayerStatsManager.GetCurrentPlayerStats().TotalPatientsCured;
    }

}
