// Stand-in for the Umeng analytics Unity SDK (Umeng.Analytics), written from the calls in
// src/UmengAndroidLifeCycleCallBack.cs. Lifecycle reports only log a line.
using UnityEngine;

namespace Umeng
{
    public static class Analytics
    {
        public static void onPause()
        {
            Debug.Log("[Umeng] pause");
        }

        public static void onResume()
        {
            Debug.Log("[Umeng] resume");
        }

        public static void onKillProcess()
        {
            Debug.Log("[Umeng] kill process");
        }
    }
}
