using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the progress of every achievement, unlocks its levels one at a time as their targets are
/// reached and reports unlocked levels to the sign-in service (UnityEngine.Social).
/// </summary>
public class AchievementsManager
{
    private static AchievementsManager instance;
    public static AchievementsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AchievementsManager();
            }
            return instance;
        }
    }

    public Dictionary<AchievementType, AchievementState> Achievements;

    public AchievementsManager()
    {
        Achievements = new Dictionary<AchievementType, AchievementState>();

        Achievements[AchievementType.CurePatients] = new CurePatientAchievementState(GetLevels(AchievementType.CurePatients));
        Achievements[AchievementType.CureSpecialRequestPatients] = new AmountAchievementState(GetLevels(AchievementType.CureSpecialRequestPatients));
        Achievements[AchievementType.CureVipPatients] = new CureVipPatientAchievementState(GetLevels(AchievementType.CureVipPatients));
        Achievements[AchievementType.DiagnosePatients] = new AmountAchievementState(GetLevels(AchievementType.DiagnosePatients));
        Achievements[AchievementType.BuildGPs] = new BuildRoomsAchievement(GetLevels(AchievementType.BuildGPs), RoomType.GP);
        Achievements[AchievementType.BuildLabs] = new BuildRoomsAchievement(GetLevels(AchievementType.BuildLabs), RoomType.Lab);
        Achievements[AchievementType.PlaceBenches] = new PlacePropsAchievement(GetLevels(AchievementType.PlaceBenches), PropType.WaitingBench);
        Achievements[AchievementType.VendingMachineCoins] = new AmountAchievementState(GetLevels(AchievementType.VendingMachineCoins));
        Achievements[AchievementType.ExpandHospital] = new ExpandHospitalAchievement(GetLevels(AchievementType.ExpandHospital));
        Achievements[AchievementType.OpenBox] = new AmountAchievementState(GetLevels(AchievementType.OpenBox));
        Achievements[AchievementType.HireStaff] = new AmountAchievementState(GetLevels(AchievementType.HireStaff));
        Achievements[AchievementType.EquipRooms] = new EquipRoomsAchievement(GetLevels(AchievementType.EquipRooms));
        Achievements[AchievementType.EquipStaff] = new EquipStaffAchievement(GetLevels(AchievementType.EquipStaff));
    }

    private static AchievementLevel[] GetLevels(AchievementType achievementType)
    {
        AchievementDefinition definition = AchievementDefinition.GetDefinition(achievementType);
        return definition != null ? definition.AchievementLevels : null;
    }

    public AchievementState GetAchievementState(AchievementType achievementType)
    {
        AchievementState state;
        if (Achievements.TryGetValue(achievementType, out state))
        {
            return state;
        }
        return null;
    }

    /// <summary>
    /// Adds to the achievement's progress (achievements that read their progress from the hospital
    /// ignore the amount) and unlocks its next level if reached.
    /// </summary>
    public void AddProgress(AchievementType achievementId, int amount)
    {
        // a visited hospital is not the player's own
        if (GameStateManager.IsVisitingHospital)
        {
            return;
        }

        AchievementState state = GetAchievementState(achievementId);
        if (state == null)
        {
            return;
        }

        state.AddAmount(amount);
        CheckUnlock(achievementId);
    }

    public int GetProgress(AchievementType achievementType)
    {
        AchievementState state = GetAchievementState(achievementType);
        return state != null ? state.GetCurrentAmount() : 0;
    }

    /// <summary>
    /// Target amount of the achievement's next level (of its last level once all are unlocked).
    /// </summary>
    public int GetCurrentTarget(AchievementType achievementType)
    {
        AchievementState state = GetAchievementState(achievementType);
        if (state == null)
        {
            return 0;
        }
        AchievementLevel level = state.GetCurrentLevel();
        return level != null ? level.Target : 0;
    }

    /// <summary>
    /// Unlocks the achievement's next level if its target is reached and reports it.
    /// </summary>
    public void CheckUnlock(AchievementType achievementType)
    {
        if (GameStateManager.IsVisitingHospital)
        {
            return;
        }

        AchievementState state = GetAchievementState(achievementType);
        if (state == null || state.IsCompleted())
        {
            return;
        }

        AchievementLevel level = state.GetCurrentLevel();
        if (state.GetCurrentAmount() < level.Target)
        {
            return;
        }

        state.UnlockedLevels++;
        ReportUnlockedLevel(level);
    }

    public void CheckRoomAchievements()
    {
        CheckUnlock(AchievementType.BuildGPs);
        CheckUnlock(AchievementType.BuildLabs);
        CheckUnlock(AchievementType.EquipRooms);
    }

    /// <summary>
    /// Reports every unlocked level to the sign-in service.
    /// </summary>
    public void SyncAchievements()
    {
        if (!Social.localUser.authenticated)
        {
            return;
        }

        foreach (AchievementState state in Achievements.Values)
        {
            for (int i = 0; i < state.UnlockedLevels && i < state.Levels.Length; i++)
            {
                ReportUnlockedLevel(state.Levels[i]);
            }
        }
    }

    private void ReportUnlockedLevel(AchievementLevel level)
    {
        if (level == null || !Social.localUser.authenticated)
        {
            return;
        }

        Social.ReportProgress(level.Id, 100.0, (bool success) =>
        {
            if (!success)
            {
                Debug.LogWarning("Achievement " + level.Id + " could not be reported");
            }
        });
    }

    /// <summary>
    /// Achievement whose progress is the amount added to it.
    /// </summary>
    private class AmountAchievementState : AchievementState
    {
        public AmountAchievementState(AchievementLevel[] achievements) : base(achievements)
        {
        }
    }
}
