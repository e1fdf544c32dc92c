// Stand-in for the Fabric Crashlytics Unity SDK (Fabric.Crashlytics.Crashlytics), written from the
// calls in src/CrashManager.cs and src/LoginController.cs. Crash reporting only logs a line.
using UnityEngine;

namespace Fabric.Crashlytics
{
    public static class Crashlytics
    {
        public static void Log(string message)
        {
            Debug.Log("[Crashlytics] " + message);
        }

        public static void SetKeyValue(string key, string value)
        {
            Debug.Log("[Crashlytics] key " + key + " = " + (value ?? "null"));
        }

        public static void SetUserIdentifier(string identifier)
        {
            Debug.Log("[Crashlytics] user " + identifier);
        }

        public static void RecordCustomException(string name, string reason, string stackTraceString)
        {
            Debug.Log("[Crashlytics] exception " + name + ": " + reason);
        }
    }
}
