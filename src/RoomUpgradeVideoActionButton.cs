/*
 * Reward-video button that shortens the selected room's running upgrade. Its label shows the time
 * one video saves, computed by RoomManager from the room's full upgrade time, and is refreshed on
 * each fixed step the game loop allows. When the video completes, the upgrade's end time moves
 * earlier by that amount. The upgrade panel then refreshes and a reward-video analytics event is
 * sent.
 */
using TMPro;
using UnityEngine;

public class RoomUpgradeVideoActionButton : RewardVideoActionButton
{
    /// <summary>
    /// Returns the selected room only while it is upgrading with a timer, so callers can use
    /// UpgradeTimer without further checks; otherwise null, which makes the speed-up 0.
    /// </summary>
    private Room GetCurrentRoom()
    {
        Room currentRoom = GameController.Instance.CurrentRoom;
        return (currentRoom != null && currentRoom.IsBeingUpgraded &&
            currentRoom.UpgradeTimer != null) ? currentRoom : null;
    }

    /// <summary>
    /// Duration in seconds of amount reduced by speed-up
    /// </summary>
    public int GetSpeedUpSeconds()
    {
        Room currentRoom = GetCurrentRoom();
        if (currentRoom == null)
            return 0;

        float roomUpgradeTime = RoomManager.GetRoomUpgradeTime(currentRoom.Level);
        return RoomManager.GetInstantUpgradeTimeForDiamonds(roomUpgradeTime, 2);
    }

    #region Unity Hooks

    public override void FixedUpdate()
    {
        if (!GameLoopController.ShouldRunUpdate())
            return;

        base.FixedUpdate();

        RefreshButtonLabel();
    }

    #endregion // Unity Hooks

    protected override string GetButtonLabelText()
    {
        int durationSeconds = GetSpeedUpSeconds();
        string result = StringUtil.GetTimeString(durationSeconds);
        return result;
    }

    protected override void OnVideoComplete()
    {
        Room currentRoom = GetCurrentRoom();
        // A negative increase pulls the end time earlier: 300 seconds off an upgrade with 900 left
        // leaves 600.
        int durationSeconds = GetSpeedUpSeconds();
        if (currentRoom != null)
            currentRoom.UpgradeTimer.IncreaseEndTime(-durationSeconds);

        if (UIController.Instance != null)
        {
            UIController.Instance.RoomUpgradeUIController.Refresh();
        }

        AnalyticsManager.SendAlleTroRVEvent("Construction", "RoomUpgrade", "Time", durationSeconds.ToString());
    }

    protected override void RefreshButtonTitleLabel()
    {
        if (ButtonTitleLabel != null)
        {
            string baseText = LocalizationManager.GetText("RV_WATCH_AD_TITLE_TEXT");
            // Formatting with an empty argument fills any placeholder in the title with nothing.
            string result = string.Format(baseText, string.Empty);
            ButtonTitleLabel.text = result;
        }
    }
}
