/*
 * Local push notifications around leaving the game: when the game loses focus the reminders
 * for the time away are due, and they are dropped again when the player comes back. No
 * notification service exists here, so each step logs a line.
 */
using UnityEngine;

public class NotificationsManager
{
    private static NotificationsManager instance;

    public static NotificationsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NotificationsManager();
            }
            return instance;
        }
    }

    private bool notificationsScheduled;

    public void FocusIsLost()
    {
        if (notificationsScheduled)
        {
            return;
        }
        notificationsScheduled = true;
        Debug.Log("Notifications: reminders scheduled for the time away");
    }

    public void FocusIsGained()
    {
        if (!notificationsScheduled)
        {
            return;
        }
        notificationsScheduled = false;
        Debug.Log("Notifications: reminders cancelled");
    }
}
