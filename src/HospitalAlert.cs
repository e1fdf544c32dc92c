using System;

/// <summary>
/// One advisor alert: its type, the texts shown in the alerts list and the action run when the
/// player picks it.
/// </summary>
public class HospitalAlert
{
    public HospitalAlertType AlertType;
    public string Name;
    public string Description;
    public Action Action;

    public HospitalAlert(HospitalAlertType alertType, string name, string description, Action action)
    {
        AlertType = alertType;
        Name = name;
        Description = description;
        Action = action;
    }
}
