// Stand-in for the Simple Android Notifications plug-in's NotificationManager
// (Assets.SimpleAndroidNotifications), written from its calls in src/NotificationsManager.cs:
// SendCustom and Cancel. It takes the plug-in's NotificationParams, which
// src/Assets/SimpleAndroidNotifications holds, so it compiles with src/. There is no Android
// here: it keeps the notifications it is given until they are cancelled (Pending reads them back)
// and logs a line for each, with its delay and texts; none is shown.
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public static class NotificationManager
    {
        private static readonly List<NotificationParams> pending = new List<NotificationParams>();

        /// <summary>The notifications given and not cancelled, in the order given.</summary>
        public static IList<NotificationParams> Pending
        {
            get { return pending.AsReadOnly(); }
        }

        public static void SendCustom(NotificationParams notificationParams)
        {
            pending.Add(notificationParams);
            Debug.Log("[Notifications] #" + notificationParams.Id + " in " + notificationParams.Delay + ": "
                + notificationParams.Title + ": " + notificationParams.Message);
        }

        public static void Cancel(int id)
        {
            pending.RemoveAll(n => n.Id == id);
        }
    }
}
