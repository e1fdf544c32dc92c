using System;
using UnityEngine;

#if UNITY_IPHONE
#endif

// GameThrive is Renamed to OneSignal
[System.Obsolete("GameThive is now called OneSignal. Please rename places where you use GameThrive to OneSignal including your AndroidManifest.xml if your app is for Android.")]
public class GameThrive : OneSignal {
   
}
