// Stand-in for the Cytaren native ad bridge (global class CytarenSdk), written from its calls in
// src/ (MainUIController, UIController, PlayerLevelDialog, ShowNative, ShowNative2,
// ProtocolController, LoadingVideoAdsProcess, Ersansan, MengGongChang). It names game types
// (AdSdkType, LoadingVideoAdsProcess), so it compiles with src/. There are no ad networks here:
// a rewarded video reports watched at once, and interstitials, full-screen videos, native ads
// and toasts show nothing but a log line. No ad network is selected (CurrentSdkType NONE), so the
// per-network classes of src/ stay idle, and the native Java side answers nothing.
using System;
using UnityEngine;

public class CytarenSdk : MonoBehaviour
{
    private static CytarenSdk instance;

    /// <summary>
    /// Called when a rewarded video has been watched to the end.
    /// </summary>
    public static Action videoComplete;

    /// <summary>
    /// True when the player has bought the removal of ads.
    /// </summary>
    public static bool IsNoAds;

    public static readonly JavaBridge UnityJo = new JavaBridge();

    public AdSdkType CurrentSdkType = AdSdkType.NONE;

    public bool TEST_ERSANSAN;

    public bool TEST_MGC;

    /// <summary>
    /// The prefab that LoadingVideoAdsProcess.Instance clones.
    /// </summary>
    public LoadingVideoAdsProcess loadingAdPref;

    public static CytarenSdk Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<CytarenSdk>();
                if (instance == null)
                {
                    GameObject holder = new GameObject("CytarenSdk");
                    instance = holder.AddComponent<CytarenSdk>();
                    DontDestroyOnLoad(holder);
                }
            }
            return instance;
        }
    }

    public static void LogD(string message)
    {
        Debug.Log("[CytarenSdk] " + message);
    }

    public static void SimAdsStatus(string adKind, bool shown)
    {
        LogD(adKind + (shown ? " requested" : " closed"));
    }

    public static void showToast(string message)
    {
        LogD("toast: " + message);
    }

    /// <summary>
    /// Plays a rewarded video; here it counts as watched at once and onWatched runs now.
    /// </summary>
    public static void PlayVideo(Action onWatched)
    {
        SimAdsStatus("RewardVideo", true);
        if (onWatched != null)
        {
            onWatched();
        }
    }

    public void ShowInterstitial()
    {
        SimAdsStatus("Interstitial", true);
    }

    public void LoadBigNativeNormal()
    {
        LogD("big native ad loaded (nothing shown)");
    }

    public void ShowBigNativeBottom()
    {
        LogD("big native ad at the bottom (nothing shown)");
    }

    public void CloseBigNative()
    {
        LogD("big native ad closed");
    }

    /// <summary>
    /// The Android Java class behind the bridge. There is no Java side here: every call logs a
    /// line and answers the default value.
    /// </summary>
    public class JavaBridge
    {
        public void CallStatic(string methodName, params object[] args)
        {
            LogD("native " + methodName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            LogD("native " + methodName);
            return default(T);
        }
    }
}
