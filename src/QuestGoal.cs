/*
 * Base class for runtime quest goals. It tracks progress in one of two ways: delta goals compare
 * CurrentValue with TargetGoal, and other goals compare the live watched value. CreateNewGoal
 * turns a definition into the matching subclass. The reward methods create a System.Random from
 * the seed, so the same seed and level always give the same reward.
 */
using UnityEngine;

public abstract class QuestGoal
{
	/// <summary>
	/// Watched value recorded when a delta goal is created.
	/// </summary>
	public int Start;

	public int CurrentValue;

	public int TargetGoal;

	public bool IsDeltaGoal;

	public abstract QuestGoalType GoalType { get; }

	public abstract int GetWatchedValue();

	public abstract string GetGoalTitle();

	public abstract Sprite GetGoalSprite();

	public QuestGoal()
	{
	}

	/// <summary>
	/// GetWatchedValue is virtual and runs here, before the subclass constructor body, so it can't
	/// rely on state that body sets.
	/// </summary>
	public QuestGoal(QuestGoalDefinition goalDefinition)
	{
		if (goalDefinition != null)
		{
			TargetGoal = goalDefinition.TargetGoal;
			IsDeltaGoal = goalDefinition.IsDeltaGoal;
			CurrentValue = 0;
			if (IsDeltaGoal)
			{
				Start = GetWatchedValue();
			}
		}
	}

	public virtual void Init()
	{
	}

	public virtual void InitForDaily()
	{
	}

	public virtual bool CanComplete()
	{
		if (IsDeltaGoal)
		{
			return CurrentValue >= TargetGoal;
		}
		return GetWatchedValue() >= TargetGoal;
	}

	public virtual void QuestCompleted()
	{
	}

	/// <summary>
	/// TargetGoal 0 counts as finished. The value isn't clamped, so 5 of 3 gives about 1.67.
	/// </summary>
	public virtual float GetGoalProgress()
	{
		if (TargetGoal == 0)
		{
			return 1f;
		}
		if (IsDeltaGoal)
		{
			return (float)CurrentValue / (float)TargetGoal;
		}
		return (float)GetWatchedValue() / (float)TargetGoal;
	}

	/// <summary>
	/// Base 100, plus a level bonus, plus a random 100–190, rounded down to a multiple of 50. Level
	/// 10 gives no bonus, so 200–290 becomes 200 or 250. Level 20 gets 5×150 plus 3×100, which is
	/// 1050, so 1250–1340 becomes 1250 or 1300.
	/// </summary>
	public virtual int GetMoneyReward(int playerLevel, int randSeed)
	{
		int num = 100;
		System.Random random = new System.Random(randSeed);
		int num2 = random.Next(10, 20) * 10;
		int num3 = 12;
		int num4 = 17;
		int num5 = num4 - num3;
		int num6 = playerLevel - num3;
		if (num6 < 0)
		{
			num6 = 0;
		}
		int num7;
		if (playerLevel < num4)
		{
			num7 = num6 * 150;
		}
		else
		{
			int num8 = num5 * 150;
			int num9 = (num6 - num5) * 100;
			num7 = num8 + num9;
		}
		int num10 = num + num7 + num2;
		return num10 - num10 % 50;
	}

	public virtual int GetPremiumMoneyReward(int playerLevel, int randSeed)
	{
		return 0;
	}

	/// <summary>
	/// Takes GetExpRequiredForNextLevel(level) minus the value for level-1 and multiplies it by a
	/// rate. The rate is 0.005 up to level 12 and falls to 0.002 at level 20; Mathf.Lerp clamps, so
	/// it stays 0.002 above 20. A random 50–99 is then added, and the total is rounded down to a
	/// multiple of 50.
	/// </summary>
	public virtual int GetExpReward(int playerLevel, int randSeed)
	{
		System.Random random = new System.Random(randSeed);
		if (PlayerProfile.IsMaxLevel(playerLevel))
		{
			return 0;
		}
		long expRequiredForNextLevel = PlayerProfile.GetExpRequiredForNextLevel(playerLevel - 1);
		long expRequiredForNextLevel2 = PlayerProfile.GetExpRequiredForNextLevel(playerLevel);
		long num = expRequiredForNextLevel2 - expRequiredForNextLevel;
		float b = 0.005f;
		float a = 0.002f;
		int num2 = 12;
		int num3 = 20;
		float num4 = 0f;
		if (playerLevel > num2)
		{
			num4 = ((float)playerLevel - (float)num2) / ((float)num3 - (float)num2);
		}
		float t = Mathf.Lerp(b, a, num4);
		int num5 = (int)(num * t);
		int num6 = random.Next(50, 100);
		num5 += num6;
		return num5 - num5 % 50;
	}

	/// <summary>
	/// 3, plus a level bonus that rises from 0 to 5 between levels 12 and 20 and is truncated to an
	/// int, plus a random 0–2. Level 16 gives 3+2+(0..2), which is 5–7.
	/// </summary>
	public virtual int GetRepReward(int playerLevel, int randSeed)
	{
		System.Random random = new System.Random(randSeed);
		int num = 3;
		int num2 = random.Next(0, 3);
		int num3 = 0;
		int num4 = 5;
		int num5 = 12;
		int num6 = 20;
		float num7 = 0f;
		if (playerLevel > num5)
		{
			num7 = (float)((float)playerLevel - (float)num5) / (float)(num6 - num5);
		}
		int num8 = (int)Mathf.Lerp(num3, num4, num7);
		return num + num8 + num2;
	}

	public virtual float GetGiftBoxChance()
	{
		return 0f;
	}

	/// <summary>
	/// Each case casts with as, so a definition whose class doesn't match its GoalType reaches the
	/// goal constructor as null.
	/// </summary>
	public static QuestGoal CreateNewGoal(QuestGoalDefinition goalDefinition)
	{
		if (goalDefinition == null)
		{
			return null;
		}
		QuestGoal result = null;
		switch (goalDefinition.GoalType)
		{
		case QuestGoalType.PlaceRoom:
			result = new PlaceRoomQuestGoal(goalDefinition as PlaceRoomGoalDefinition);
			break;
		case QuestGoalType.PlaceProp:
			result = new PlacePropQuestGoal(goalDefinition as PlacePropGoalDefinition);
			break;
		case QuestGoalType.CurePatient:
			result = new CurePatientQuestGoal(goalDefinition as CurePatientGoalDefinition);
			break;
		case QuestGoalType.PurchaseBlock:
			result = new PurchaseBlockQuestGoal(goalDefinition as PurchaseBlockGoalDefinition);
			break;
		case QuestGoalType.UpgradeRoom:
			result = new UpgradeRoomQuestGoal(goalDefinition as UpgradeRoomGoalDefinition);
			break;
		case QuestGoalType.ReplaceDoctor:
			result = new ReplaceDoctorQuestGoal(goalDefinition as ReplaceDoctorGoalDefinition);
			break;
		case QuestGoalType.Reputation:
			result = new ReputationQuestGoal(goalDefinition as ReputationGoalDefinition);
			break;
		case QuestGoalType.EquipItem:
			result = new EquipItemQuestGoal(goalDefinition as EquipItemQuestGoalDefinition);
			break;
		case QuestGoalType.IncreaseCureRate:
			result = new IncreaseCureRateQuestGoal(goalDefinition as IncreaseCureRateGoalDefinition);
			break;
		case QuestGoalType.SendItemPackage:
			result = new SendItemPackageQuestGoal(goalDefinition as SendItemPackageGoalDefinition);
			break;
		case QuestGoalType.ResearchItem:
			result = new ResearchItemQuestGoal(goalDefinition as ResearchItemGoalDefinition);
			break;
		case QuestGoalType.DiagnosePatient:
			result = new DiagnosePatientQuestGoal(goalDefinition as DiagnosePatientGoalDefinition);
			break;
		default:
			// GoogleAchievement is handled here and not as a case. Any other unlisted type is
			// logged and gives null.
			if (goalDefinition.GoalType == QuestGoalType.GoogleAchievement)
			{
				result = new GoogleAchievementQuestGoal(goalDefinition as GoogleAchievementGoalDefinition);
			}
			else
			{
				Debug.LogError("No quest goal class defined for " + goalDefinition.GoalType);
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// Reads the same source as CanComplete, so the text matches the completion check.
	/// </summary>
	public virtual string GetGoalProgressString()
	{
		if (IsDeltaGoal)
		{
			return $"{CurrentValue} / {TargetGoal}";
		}
		return $"{GetWatchedValue()} / {TargetGoal}";
	}
}
