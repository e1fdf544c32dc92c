/*
 * Logging helpers that prefix each message with a tag. Debug messages print only in debug builds,
 * and that check is made once and cached.
 */
using UnityEngine;
using System;

using Soomla;

namespace Soomla.Traceback {
	public static class TracebackUtils {

		private static bool isDebugBuild;
		private static bool isDebugBuildSet;

		public static void LogDebug(String tag, String message){
			// If reading Debug.isDebugBuild throws, debug logging is switched on and the exception
			// message is logged instead. Either way the check never runs again.
			if(!isDebugBuildSet){
				try {
					isDebugBuild = Debug.isDebugBuild;
				} catch (Exception e) {
					isDebugBuild = true;
					Debug.Log(String.Format("{0} {1}", tag, e.Message));
				}
				isDebugBuildSet = true;
			}
			if(isDebugBuild){
				Debug.Log(String.Format("{0} {1}", tag, message));
			}
		}


		public static void LogError(String tag, String message){
			Debug.LogError(String.Format("{0} {1}", tag, message));
		}

		public static void LogWarning(String tag, String message) {
			Debug.LogWarning(String.Format("{0} {1}", tag, message));
		}

		public static string GetClassName(object target) {
			return target.GetType().Name;
		}
	}
}
