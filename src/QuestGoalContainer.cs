/*
 * Plain save records for quest goals. GoalToContainer picks the typed container for a live goal,
 * GetContainerFromData deserializes JSON into the typed container for a goal type, and CreateGoal
 * plus InitGoal copy the saved values back into a goal. Goal types with no container give null
 * from both factories.
 */
using Newtonsoft.Json;
using UnityEngine;

public abstract class QuestGoalContainer
{
	public QuestGoalType GoalType;

	public int TargetGoal;

	public int CurrentValue;

	public int Start;

	public abstract QuestGoal CreateGoal();

	[JsonConstructor]
	public QuestGoalContainer()
	{
	}

	/// <summary>
	/// goal must not be null, because it is dereferenced at once. IsDeltaGoal isn't saved.
	/// </summary>
	public QuestGoalContainer(QuestGoal goal)
	{
		GoalType = goal.GoalType;
		TargetGoal = goal.TargetGoal;
		Start = goal.Start;
		CurrentValue = goal.CurrentValue;
	}

	public static QuestGoalContainer GoalToContainer(QuestGoal goal)
	{
		if (goal == null)
		{
			return null;
		}
		switch (goal.GoalType)
		{
		case QuestGoalType.PlaceRoom:
			return new PlaceRoomGoalContainer(goal as PlaceRoomQuestGoal);
		case QuestGoalType.PlaceProp:
			return new PlacePropGoalContainer(goal as PlacePropQuestGoal);
		case QuestGoalType.CurePatient:
			return new CurePatientGoalContainer(goal as CurePatientQuestGoal);
		case QuestGoalType.PurchaseBlock:
			return new PurchaseBlockGoalContainer(goal as PurchaseBlockQuestGoal);
		case QuestGoalType.UpgradeRoom:
			return new UpgradeRoomGoalContainer(goal as UpgradeRoomQuestGoal);
		case QuestGoalType.ReplaceDoctor:
			return new ReplaceDoctorGoalContainer(goal as ReplaceDoctorQuestGoal);
		case QuestGoalType.Reputation:
			return new ReputationGoalContainer(goal as ReputationQuestGoal);
		case QuestGoalType.EquipItem:
			return new EquipItemGoalContainer(goal as EquipItemQuestGoal);
		case QuestGoalType.IncreaseCureRate:
			return new IncreaseCureRateGoalContainer(goal as IncreaseCureRateQuestGoal);
		case QuestGoalType.SendItemPackage:
			return new SendItemPackageGoalContainer(goal as SendItemPackageQuestGoal);
		case QuestGoalType.ResearchItem:
			return new ResearchItemGoalContainer(goal as ResearchItemQuestGoal);
		// DiagnosePatient goals are deliberately not saved, and no error is logged for them.
		// GoogleAchievement falls through to default and is logged.
		case QuestGoalType.DiagnosePatient:
			return null;
		default:
			Debug.LogError("No quest container defined for goal " + goal.GoalType);
			return null;
		}
	}

	public static QuestGoalContainer GetContainerFromData(QuestGoalType goalType, string savedData)
	{
		// Null or empty data gives null. Malformed JSON isn't caught here, so the JsonConvert
		// exception reaches the caller.
		if (savedData == null || savedData.Length == 0)
		{
			return null;
		}
		QuestGoalContainer result = null;
		switch (goalType)
		{
		case QuestGoalType.PlaceRoom:
			result = JsonConvert.DeserializeObject<PlaceRoomGoalContainer>(savedData);
			break;
		case QuestGoalType.PlaceProp:
			result = JsonConvert.DeserializeObject<PlacePropGoalContainer>(savedData);
			break;
		case QuestGoalType.CurePatient:
			result = JsonConvert.DeserializeObject<CurePatientGoalContainer>(savedData);
			break;
		case QuestGoalType.PurchaseBlock:
			result = JsonConvert.DeserializeObject<PurchaseBlockGoalContainer>(savedData);
			break;
		case QuestGoalType.UpgradeRoom:
			result = JsonConvert.DeserializeObject<UpgradeRoomGoalContainer>(savedData);
			break;
		case QuestGoalType.ReplaceDoctor:
			result = JsonConvert.DeserializeObject<ReplaceDoctorGoalContainer>(savedData);
			break;
		case QuestGoalType.Reputation:
			result = JsonConvert.DeserializeObject<ReputationGoalContainer>(savedData);
			break;
		case QuestGoalType.EquipItem:
			result = JsonConvert.DeserializeObject<EquipItemGoalContainer>(savedData);
			break;
		case QuestGoalType.IncreaseCureRate:
			result = JsonConvert.DeserializeObject<IncreaseCureRateGoalContainer>(savedData);
			break;
		case QuestGoalType.SendItemPackage:
			result = JsonConvert.DeserializeObject<SendItemPackageGoalContainer>(savedData);
			break;
		case QuestGoalType.ResearchItem:
			result = JsonConvert.DeserializeObject<ResearchItemGoalContainer>(savedData);
			break;
		default:
			Debug.LogError("No container defined for container goal type " + goalType);
			break;
		}
		return result;
	}

	/// <summary>
	/// The base restores only TargetGoal and Start. CurrentValue isn't copied here.
	/// </summary>
	protected virtual void InitGoal(QuestGoal goal)
	{
		if (goal != null)
		{
			goal.TargetGoal = TargetGoal;
			goal.Start = Start;
		}
	}
}
