/*
 * Holds the data of a cure-rate quest goal in a JSON-serializable form, with its fields stored
 * under the keys "illness" and "gain". The goal constructor copies the two fields out of a goal.
 * CreateGoal builds a fresh goal and copies them back in through InitGoal.
 */
using UnityEngine;
using DG.Tweening;
using Newtonsoft.Json;

public class IncreaseCureRateGoalContainer : QuestGoalContainer
{
    [JsonProperty("illness")]
    public IllnessType TargetIllness = IllnessType.None;

    [JsonProperty("gain")]
    public float TargetGain = 0;

	[JsonConstructor]
	public IncreaseCureRateGoalContainer()
	{ }

	public IncreaseCureRateGoalContainer(QuestGoal goal) : base(goal)
	{
		IncreaseCureRateQuestGoal igoal = goal as IncreaseCureRateQuestGoal;
		// If the goal is of another type, only the base part is copied and the fields keep their
		// defaults.
		if (igoal == null)
		{
			return;
		}

		this.TargetIllness = igoal.TargetIllness;
        this.TargetGain = igoal.TargetGain;
	}


	public override QuestGoal CreateGoal()
	{
		IncreaseCureRateQuestGoal goal = new IncreaseCureRateQuestGoal();
		InitGoal(goal);
		return goal;
	}

	protected override void InitGoal(QuestGoal goal)
	{
		base.InitGoal(goal);
		IncreaseCureRateQuestGoal igoal = goal as IncreaseCureRateQuestGoal;
		if (igoal == null)
		{
			return;
		}

		igoal.TargetIllness = this.TargetIllness;
        igoal.TargetGain = this.TargetGain;
    }

}
