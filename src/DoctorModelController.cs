using UnityEngine;

/// <summary>
/// Model controller of doctors and nurses. They stand while working in a room or resting in the
/// staff room.
/// </summary>
public class DoctorModelController : PersonModelController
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
