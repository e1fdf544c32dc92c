// Stand-in for the Velnotia local-notification plug-in's NotificationInstance
// (Velnotia.Notifications), the entry type of src/Velnotia/Notifications/DataHolder.cs, which
// calls Print(). No notification is scheduled here: printing logs a line.
using System;
using UnityEngine;

namespace Velnotia.Notifications
{
    [Serializable]
    public class NotificationInstance
    {
        public void Print()
        {
            Debug.Log("[Velnotia] notification");
        }
    }
}
