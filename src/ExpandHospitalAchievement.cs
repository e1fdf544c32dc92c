/// <summary>
/// Counts opened hospital regions minus one, so the first region is not counted, and AddAmount
/// ignores increments.
/// </summary>
public class ExpandHospitalAchievement : AchievementState
{
    public ExpandHospitalAchievement(AchievementLevel[] achievements) : base(achievements)
    {
    }

    override public void AddAmount(int amount)
    {
    }

    override public int GetCurrentAmount()
    {
        return BlockManager.Instance.GetOpenedRegionsCount() - 1;
    }
}
