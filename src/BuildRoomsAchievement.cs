/// <summary>
/// Progress is read directly as the count of placed rooms of one type from RoomManager, so amounts
/// passed to AddAmount are ignored.
/// </summary>
public class BuildRoomsAchievement : AchievementState
{
    RoomType roomType;

    public BuildRoomsAchievement(AchievementLevel[] achievements, RoomType roomType) : base(achievements)
    {
        this.roomType = roomType;
    }

    public override void AddAmount(int amount)
    {
    }

    public override int GetCurrentAmount()
    {
        return RoomManager.GetPlacedRoomsCount(roomType);
    }
}
