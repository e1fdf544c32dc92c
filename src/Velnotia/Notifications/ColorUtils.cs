/*
 * Turns a Color's RGB channels into six uppercase hex digits, with no '#' and no alpha. Each
 * channel is scaled to 0–255, truncated, then split into high and low nibbles.
 */
using UnityEngine;

namespace Velnotia.Notifications
{
	public class ColorUtils
	{
		private static string GetHex(int num)
		{
			string c = "0123456789ABCDEF";
			return string.Empty + c[num];
		}

		public static string ToHtmlStringRGB(Color color)
		{
			float r = color.r * 255;
			float g = color.g * 255;
			float b = color.b * 255;

			// Example: r = 0.5 gives 127.5, then 127, giving 7 and 15, which is "7F".
			string r1 = GetHex((int)Mathf.Floor((int)r / 16));
			string r2 = GetHex((int)Mathf.Round((int)r % 16));
			string g1 = GetHex((int)Mathf.Floor((int)g / 16));
			string g2 = GetHex((int)Mathf.Round((int)g % 16));
			string b1 = GetHex((int)Mathf.Floor((int)b / 16));
			string b2 = GetHex((int)Mathf.Round((int)b % 16));

			return r1 + r2 + g1 + g2 + b1 + b2;
		}
	}
}
