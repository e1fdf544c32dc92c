/// <summary>
/// Progress of one achievement. By default the progress is an amount that AddAmount adds to;
/// subclasses that read their progress from the hospital override AddAmount and GetCurrentAmount.
/// UnlockedLevels counts the levels reached so far, lowest first.
/// </summary>
public abstract class AchievementState
{
    public AchievementLevel[] Levels;

    public int Amount;

    public int UnlockedLevels;

    public AchievementState(AchievementLevel[] achievements)
    {
        Levels = achievements;
        if (Levels == null)
        {
            Levels = new AchievementLevel[0];
        }
    }

    public virtual void AddAmount(int amount)
    {
        Amount += amount;
    }

    public virtual int GetCurrentAmount()
    {
        return Amount;
    }

    /// <summary>
    /// The level to reach next, or the highest one once all are reached; null without levels.
    /// </summary>
    public AchievementLevel GetCurrentLevel()
    {
        if (Levels.Length == 0)
        {
            return null;
        }
        if (UnlockedLevels >= Levels.Length)
        {
            return Levels[Levels.Length - 1];
        }
        return Levels[UnlockedLevels];
    }

    public bool IsCompleted()
    {
        return UnlockedLevels >= Levels.Length;
    }
}
