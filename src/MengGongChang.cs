/*
 * Static ad wrapper with the same timing rules as Ersansan, keyed on AdSdkType.MGC and mgcAdType.
 * ShowInterstitial picks a full video or an interstitial from the elapsed unscaled time. PlayVideo
 * stores a reward callback and then calls the plugin. Every plugin call is gated on Android, ads
 * being enabled and MGC being the current SDK.
 */
using System;
using UnityEngine;

public class MengGongChang
{
    public static bool IsPingCeZhong {
        get {
            return mgcAdType == 3;
        }
    }

    public static bool IsPingCeOver {
        get {
            return mgcAdType == 4;
        }
    }

    public static string serviceId;

    /// <summary>
    /// Only 3 and 4 change the gaps; the default -1 keeps 60 s for interstitials and 180 s for full
    /// videos.
    /// </summary>
    public static int mgcAdType = -1; //2-3分钟，3-平侧中，4-平侧结束

    public static bool isShowGameAd = true;

    private static int interLimitTime
    {
        get
        {
            // Example: type 4 returns 30 and type 3 returns 15; since the type is one int, only
            // one override can apply.
            int timeGap = 60;
            if (IsPingCeOver)
            {
                timeGap = 30;
            }
            if (IsPingCeZhong)
            {
                timeGap = 15;
            }
            return timeGap;
        }
    }

    private static int fullScreenLimitTime
    {
        get
        {
            int timeGap = 180;
            if (IsPingCeOver)
            {
                timeGap = 90;
            }
            if (IsPingCeZhong)
            {
                timeGap = 30;
            }
            return timeGap;
        }
    }

    public static void getServiceId()
    {
        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.MGC)
        {
            return;
        }
        serviceId = CytarenSdk.UnityJo.CallStatic<string>("getServiceId");
    }

    /// <summary>
    /// Starting at -60 lets the first interstitial through once unscaled time passes zero.
    /// </summary>
    private static float last_interstitial_time = -60;
    public static void ShowInter()
    {
        CytarenSdk.LogD("Interstitial(MGC)");
        CytarenSdk.SimAdsStatus("Interstitial", true);
        // This check comes before the platform guard, so a false flag quits on any platform.
        if (!isShowGameAd)
        {
            Application.Quit();
            return;
        }
        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.MGC)
        {
            return;
        }
        CytarenSdk.UnityJo.CallStatic("showInterstitialAd");
    }
    public static void ShowInterstitial()
    {

        // A full video wins when due. Example with type 3: at t=40 with the last full video at 0,
        // 40 exceeds 30. Timestamps update even when the show call quit or returned early.
        if (Time.unscaledTime - last_fullVideo_time > fullScreenLimitTime)
        {
            PlayFullVideo();
            last_fullVideo_time = Time.unscaledTime;
        }
        else if (Time.unscaledTime - last_interstitial_time > interLimitTime)
        {
            ShowInter();
            last_interstitial_time = Time.unscaledTime;
        }
    }

    private static float last_fullVideo_time = 0;
    private static float last_inter_fullVideo_time = 0;

    private static void PlayFullVideo()
    {
        CytarenSdk.LogD("PlayFullVideo(MGC)");
        CytarenSdk.SimAdsStatus("FullVideo", true);
        if (!isShowGameAd)
        {
            Application.Quit();
            return;
        }
        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.MGC)
        {
            return;
        }
        CytarenSdk.UnityJo.CallStatic("playFullVideo");
    }

    public static void PlayFullVideoTime()
    {
        // TEST_MGC lets the timing and logging run under another SDK, but the inner guard blocks
        // the plugin call; isShowGameAd is not checked here.
        if (CytarenSdk.Instance.CurrentSdkType == AdSdkType.MGC || CytarenSdk.Instance.TEST_MGC)
        {
            if (Time.unscaledTime - last_fullVideo_time > fullScreenLimitTime)
            {
                CytarenSdk.LogD("PlayFullVideoTime(233)");
                CytarenSdk.SimAdsStatus("FullVideo", true);
                last_fullVideo_time = Time.unscaledTime;

                if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.MGC)
                {
                    return;
                }
                CytarenSdk.UnityJo.CallStatic("playFullVideo");
            }
        }
    }

    private static void PlayRewardVideo()
    {
        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.MGC)
        {
            return;
        }
        // The quit happens here only after the platform and SDK checks have passed.
        if (!isShowGameAd)
        {
            Application.Quit();
            return;
        }
        CytarenSdk.UnityJo.CallStatic("playVideo");
    }

    public static void PlayVideo(Action _delegateEvent)
    {
        if (Application.platform != RuntimePlatform.Android || CytarenSdk.IsNoAds || CytarenSdk.Instance.CurrentSdkType != AdSdkType.MGC)
        {
            return;
        }
        // This is the same CytarenSdk.videoComplete slot that Ersansan.PlayVideo writes, so
        // whichever call ran last owns it.
        CytarenSdk.videoComplete = _delegateEvent;
        PlayRewardVideo();
    }
}
