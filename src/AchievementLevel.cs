/// <summary>
/// One level of an achievement: the amount to reach and the id the level is reported under to the
/// sign-in service.
/// </summary>
public class AchievementLevel
{
    public int Target;
    public string Id;

    public AchievementLevel(int target, string id)
    {
        Target = target;
        Id = id;
    }
}
