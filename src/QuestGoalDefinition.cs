/// <summary>
/// Holds a goal's target and delta flag; each subclass reports the GoalType that
/// QuestGoal.CreateNewGoal switches on.
/// </summary>
public abstract class QuestGoalDefinition
{
	public int TargetGoal;

	public bool IsDeltaGoal;

	public abstract QuestGoalType GoalType { get; }

	public QuestGoalDefinition(int target, bool isDelta)
	{
		TargetGoal = target;
		IsDeltaGoal = isDelta;
	}
}
