/*
 * Holds a fixed table with one definition per achievement type, pairing a localization key with
 * target amounts, and looks definitions up by type. The private constructor turns each target into
 * a level whose id is built from the lowercased type name and the level's one-based position, so
 * this table is the only place levels and their ids come from.
 */
using System.Collections.Generic;

/// <summary>
/// Definition of an achievement: its localized name (a format taking the target amount) and its
/// levels, lowest first.
/// </summary>
public class AchievementDefinition
{
    public AchievementType AchievementType;
    public string LocalizationName;
    public AchievementLevel[] AchievementLevels;

    /// <summary>
    /// Targets are given lowest first, because each target's position in the list becomes its level
    /// number and id suffix.
    /// </summary>
    private AchievementDefinition(AchievementType achievementType, string localizationName, params int[] targets)
    {
        AchievementType = achievementType;
        LocalizationName = localizationName;
        AchievementLevels = new AchievementLevel[targets.Length];
        for (int i = 0; i < targets.Length; i++)
        {
            // For CurePatients with targets 50, 250, 1000 and 5000, this gives four levels with
            // ids achievement_curepatients_1 through achievement_curepatients_4.
            AchievementLevels[i] = new AchievementLevel(targets[i], "achievement_" + achievementType.ToString().ToLowerInvariant() + "_" + (i + 1));
        }
    }

    /// <summary>
    /// Each type appears here once. A type left out has no definition, and GetDefinition returns
    /// null for it.
    /// </summary>
    private static readonly List<AchievementDefinition> Definitions = new List<AchievementDefinition>
    {
        new AchievementDefinition(AchievementType.CurePatients, LocalizationKeys.AchievementsCurePatients, 50, 250, 1000, 5000),
        new AchievementDefinition(AchievementType.CureSpecialRequestPatients, LocalizationKeys.AchievementsCureSpecialPatients, 5, 25, 100),
        new AchievementDefinition(AchievementType.CureVipPatients, LocalizationKeys.AchievementsCureVipPatients, 1, 10, 50),
        new AchievementDefinition(AchievementType.DiagnosePatients, LocalizationKeys.AchievementsDiagnosePatients, 10, 50, 250),
        new AchievementDefinition(AchievementType.BuildGPs, LocalizationKeys.AchievementsBuild3Gps, 3),
        new AchievementDefinition(AchievementType.BuildLabs, LocalizationKeys.AchievementsBuild3Labs, 3),
        new AchievementDefinition(AchievementType.PlaceBenches, LocalizationKeys.AchievementPlaceBenches, 5, 10, 20),
        new AchievementDefinition(AchievementType.VendingMachineCoins, LocalizationKeys.AchievementsVendingMachineCoins, 1000, 10000, 50000),
        new AchievementDefinition(AchievementType.ExpandHospital, LocalizationKeys.AchievementsExpandHospital, 1, 3, 6),
        new AchievementDefinition(AchievementType.OpenBox, LocalizationKeys.AchievementsOpenBox, 5, 25, 100),
        new AchievementDefinition(AchievementType.HireStaff, LocalizationKeys.AchievementsHireStaff, 5, 15, 30),
        new AchievementDefinition(AchievementType.EquipRooms, LocalizationKeys.AchievementsEquipRooms, 1, 5, 10),
        new AchievementDefinition(AchievementType.EquipStaff, LocalizationKeys.AchievementsEquipStaff, 1, 5, 10),
    };

    /// <summary>
    /// Returns the definition of given achievement or null if there is none.
    /// </summary>
    public static AchievementDefinition GetDefinition(AchievementType achievementType)
    {
        // A linear scan over the thirteen entries that returns the first definition whose type
        // matches.
        for (int i = 0; i < Definitions.Count; i++)
        {
            if (Definitions[i].AchievementType == achievementType)
            {
                return Definitions[i];
            }
        }
        return null;
    }
}
