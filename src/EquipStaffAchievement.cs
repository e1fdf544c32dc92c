/// <summary>
/// Reports progress as the live count of fully equipped staff, and AddAmount ignores increments.
/// </summary>
public class EquipStaffAchievement : AchievementState
{
    public EquipStaffAchievement(AchievementLevel[] achievements) : base(achievements)
    {
    }

    override public void AddAmount(int amount)
    {
    }

    override public int GetCurrentAmount()
    {
        return StaffManager.Instance.GetFullyEquippedStaffCount();
    }
}
