/*
 * Quest goal that counts cured patients, optionally narrowed to one illness or one patient class,
 * or that counts patients given cures through dialog instead. The targets are copied from a
 * CurePatientGoalDefinition. GetWatchedValue reads absolute progress from player stats. For delta
 * goals, PatientCured and PatientGivenCures advance CurrentValue, and DialogPatients decides which
 * of the two takes effect.
 */
using UnityEngine;

public class CurePatientQuestGoal : QuestGoal
{
  public IllnessType TargetIllness;
  /// <summary>
  /// When true, cures are counted only through PatientGivenCures, and PatientCured ignores every
  /// patient.
  /// </summary>
  public bool DialogPatients;
  public PatientClass TargetClass;

  public CurePatientQuestGoal()
  {
  }

  public CurePatientQuestGoal(CurePatientGoalDefinition goalDefinition)
    : base((QuestGoalDefinition) goalDefinition)
  {
    // A null definition leaves all three targets at their defaults.
    if (goalDefinition == null)
      return;
    this.TargetIllness = goalDefinition.TargetIllness;
    this.DialogPatients = goalDefinition.DialogPatients;
    this.TargetClass = goalDefinition.TargetClass;
  }

  public override QuestGoalType GoalType
  {
    get
    {
      return QuestGoalType.CurePatient;
    }
  }

  /// <summary>
  /// The checks run in a fixed order: Special class, then VIP class, then illness, then the overall
  /// total. An illness with no stats yields 0.
  /// </summary>
  public override int GetWatchedValue()
  {
    if (this.TargetClass == PatientClass.Special)
      return PlayerStatsManager.GetCurrentPlayerStats().SpecialPatientsCured;
    if (this.TargetClass == PatientClass.Vip)
      return PlayerStatsManager.GetCurrentPlayerStats().VipPatientsCured;
    if (this.TargetIllness != IllnessType.None)
    {
      IllnessStats illnessStats = PlayerStatsManager.GetIllnessStats(this.TargetIllness);
      if (illnessStats != null)
        return illnessStats.PatientsCured;
      return 0;
    }
    return PlayerStatsManager.GetCurrentPlayerStats().TotalPatientsCured;
  }

  public void PatientCured(Patient patient)
  {
    if (!this.IsDeltaGoal || patient == null)
      return;
    if (this.DialogPatients)
    {
      return;
    }
    // With no filters every patient counts. Otherwise illness and class are alternatives: with
    // TargetIllness set and TargetClass Vip, a VIP patient with another illness still counts.
    if (this.TargetIllness == IllnessType.None && this.TargetClass == PatientClass.None)
      ++this.CurrentValue;
    else if (this.TargetIllness == patient.Illness.IllnessType)
      ++this.CurrentValue;
    else if (this.TargetClass == patient.PatientClass)
      ++this.CurrentValue;
  }

  public void PatientGivenCures()
  {
    if (!this.IsDeltaGoal)
      return;
    if (!this.DialogPatients)
    {
      return;
    }
    ++this.CurrentValue;
  }

  /// <summary>
  /// Titles take precedence in this order: dialog, VIP, Special, illness, all. An illness type that
  /// IllnessManager cannot resolve yields an empty title.
  /// </summary>
  public override string GetGoalTitle()
  {
    if (this.DialogPatients)
    {
      string format = LocalizationManager.GetText("QUEST_GOAL_GIVE_ITEMS_TO_PATIENTS_TEXT");
      return string.Format(format, new object[1]
      {
        (object) this.TargetGoal
      });
    }
    if (this.TargetClass == PatientClass.Vip)
    {
      string format = LocalizationManager.GetText("QUEST_GOAL_CURE_VIP_PATIENTS_TEXT");
      return string.Format(format, new object[1]
      {
        (object) this.TargetGoal
      });
    }
    if (this.TargetClass == PatientClass.Special)
    {
      string format = LocalizationManager.GetText("QUEST_GOAL_CURE_SPECIAL_PATIENTS_TEXT");
      return string.Format(format, new object[1]
      {
        (object) this.TargetGoal
      });
    }
    if (this.TargetIllness != IllnessType.None)
    {
      Illness illnessByType = IllnessManager.GetIllnessByType(this.TargetIllness);
      if (illnessByType != null)
      {
        string format = LocalizationManager.GetText("QUEST_GOAL_CURE_ILLNESS_PATIENTS_TEXT");
        return string.Format(format, new object[2]
        {
          (object) this.TargetGoal,
          (object) illnessByType.Name
        });
      }
    }
    else
    {
      string format = LocalizationManager.GetText("QUEST_GOAL_CURE_ALL_PATIENTS_TEXT");
      return string.Format(format, new object[1]
      {
        (object) this.TargetGoal
      });
    }
    return string.Empty;
  }

  public override Sprite GetGoalSprite()
  {
    return (Sprite) null;
  }
}
