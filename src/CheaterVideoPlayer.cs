/*
 * For a player flagged as a cheater, and only outside the guided tutorial, counts down 120 seconds
 * and then shows an interstitial ad. The countdown restarts only once an ad is ready.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheaterVideoPlayer : MonoBehaviour
{
    private float rvTimer;
    private void Awake()
    {
        rvTimer = 120f;
    }

    public void FixedUpdate()
    {
        if (!ShouldRunUpdate())
        {
            return;
        }

        rvTimer -= Time.deltaTime;

        if (rvTimer <= 0)
        {
            // The timer stays at zero until an interstitial is ready, so the ad appears on the
            // first step where one is available.
            rvTimer = 0;
            if (MobusiImplementation.Instance.IsInterstitialReady())
            {
                rvTimer = 120f;
                PlayCheaterRv();
            }
        }
    }

    private bool ShouldRunUpdate()
    {
        return GameLoopController.ShouldRunUpdate() && PlayerProfile.CurrentPlayer.IsCheater && !TutorialManager.Instance.IsGuidedTutorialActive;
    }

    private void PlayCheaterRv()
    {
        MobusiImplementation.Instance.ShowInterstitial();
    }
}
