using UnityEngine;

/// <summary>
/// Model controller of handymen. They stand while fixing a room, resupplying at their closet or
/// resting in the staff room; emptying a bin plays the base push animation towards the bin.
/// </summary>
public class HandymanModelController : PersonModelController
{
    protected override void InteractWithRoom()
    {
        StandingIdle();
    }

    protected override void InteractWithRoomLoop()
    {
        StandingIdleLoop();
    }
}
