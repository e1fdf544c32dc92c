#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
#if UNITY_ANDROID
using System;
#endif
using System.Collections.Generic;

namespace Velnotia.Notifications
{
	[System.Serializable]
	public class DataHolder : ScriptableObject
	{

		public List<NotificationInstance> notifications = new List<NotificationInstance>();
		public string unityClass = "com.unity3d.player.UnityPlayerNativeActivity";

		public void print()
		{
			foreach(NotificationInstance not in notifications)
			{
				not.Print();
			}
		}
	}
}
