/// <summary>
/// Reports progress as the live count of fully equipped rooms, and AddAmount ignores increments.
/// </summary>
public class EquipRoomsAchievement : AchievementState
{
    public EquipRoomsAchievement(AchievementLevel[] achievements) : base(achievements)
    {
    }

    override public void AddAmount(int amount)
    {
    }

    override public int GetCurrentAmount()
    {
        return RoomManager.GetFullyEquippedRoomsCount();
    }
}
