using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	/// <summary>
	/// Notification params.
	/// </summary>
	public class NotificationParams
	{
		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		public int Id;

		/// <summary>
		/// Gets or sets the delay.
		/// </summary>
		/// <value>The delay.</value>
		public TimeSpan Delay;

		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		/// <value>The title.</value>
		public string Title;

		/// <summary>
		/// Gets or sets the message.
		/// </summary>
		/// <value>The message.</value>
		public string Message;

		/// <summary>
		/// Gets or sets the ticker.
		/// </summary>
		/// <value>The ticker.</value>
		public string Ticker;

		/// <summary>
		/// Gets or sets the small icon.
		/// </summary>
		/// <value>The small icon.</value>
		public NotificationIcon SmallIcon;

		/// <summary>
		/// Gets or sets the small icon color.
		/// </summary>
		/// <value>The small icon color.</value>
		public Color SmallIconColor;

		/// <summary>
		/// Gets or sets the large icon.
		/// </summary>
		/// <value>The large icon.</value>
		public string LargeIcon;

		/// <summary>
		/// Gets or sets a value indicating whether notification should play sound.
		/// </summary>
		/// <value><c>true</c> if sound; otherwise, <c>false</c>.</value>
		public bool Sound = true;

		/// <summary>
		/// Gets or sets a value indicating whether notification should play vibration.
		/// </summary>
		/// <value><c>true</c> if vibrate; otherwise, <c>false</c>.</value>
		public bool Vibrate = true;

		/// <summary>
		/// Gets or sets a value indicating whether notification should light screen.
		/// </summary>
		/// <value><c>true</c> if light; otherwise, <c>false</c>.</value>
		public bool Light = true;
	}
}
