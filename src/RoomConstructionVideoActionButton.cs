/// <summary>
/// A reward-video button that shortens the current room's unfinished construction when the video
/// completes. Each fixed update refreshes its label with the time that would be skipped. Both the
/// label and the completion handler go through GetConstructionSite, so with no room, no timer, or a
/// finished timer the label shows zero and completion does nothing.
/// </summary>
public class RoomConstructionVideoActionButton : RewardVideoActionButton {
    private Room GetConstructionSite() {
        Room room = GameController.Instance.CurrentRoom;
        if (room == null || room.ConstructionTimer == null || room.ConstructionTimer.HasFinished) {
            return null;
        }
        return room;
    }

    /// <summary>
    /// Computes the seconds of construction to skip if this RV completes
    /// Returns zero if no room is found to rush
    /// </summary>
    public int GetSpeedUpSeconds() {
        Room room = GetConstructionSite();
        if (room == null) {
            return 0;
        }

        float fullTime = RoomManager.GetRoomConstructionTime(room.RoomType);

        return RoomManager.GetInstantConstructionTimeForDiamonds(fullTime, 2);
    }

    public override void FixedUpdate() {
        // When the game loop is paused, neither the base update nor the label refresh runs.
        if( !GameLoopController.ShouldRunUpdate() ) { return; }

        base.FixedUpdate();

        RefreshButtonLabel();
    }

    protected override string GetButtonLabelText() {
        string label = StringUtil.GetTimeString(GetSpeedUpSeconds(), false);
        return UIUtil.GetInlineIcon(UIUtil.IconType.PlayVideo) + " " + label;
    }


    protected override void OnVideoComplete() {
        Room room = GetConstructionSite();

        if (room == null) {
            return;
        }

        int speedUpSeconds = GetSpeedUpSeconds();
        // A negative increase moves the end time earlier by the computed seconds.
        room.ConstructionTimer.IncreaseEndTime(-speedUpSeconds);

        // Analytics
        AnalyticsManager.SendAlleTroRVEvent("Construction", "RoomConstruction", "Time", speedUpSeconds.ToString());
    }
}
