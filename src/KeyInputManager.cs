/// <summary>
/// Debug time controls.
/// </summary>
public class KeyInputManager
{
    /// <summary>
    /// Moves the clock forward by given seconds and runs the hospital through them, as if the
    /// player had been away.
    /// </summary>
    public static void DebugSimulateTimePassed(int seconds)
    {
        if (seconds <= 0)
        {
            return;
        }

        TimeManager.ServerUTC = TimeManager.ServerUTC.AddSeconds(seconds);
        HospitalTimeSimulator.SetSecondsToSimulate(seconds);
        HospitalTimeSimulator.SimulateHospital();
    }
}
