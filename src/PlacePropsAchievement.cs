/// <summary>
/// An achievement whose progress is the live count of placed props of one type, with any variation
/// (-1), read from PropManager; AddAmount ignores increments because the count is read on demand.
/// </summary>
public class PlacePropsAchievement : AchievementState
{
    private PropType propType;

    public PlacePropsAchievement(AchievementLevel[] achievements, PropType propType) : base(achievements)
    {
        this.propType = propType;
    }

    public override void AddAmount(int amount)
    {
    }

    public override int GetCurrentAmount()
    {
        return PropManager.GetPlacedPropsCount(propType, -1);
    }
}
