/*
 * Extends the progress bar with an icon and a glow that pulse through DOTweenAnimation components
 * found on them in Awake. Starting waits for an optional delay in a coroutine, then plays both
 * tweens and shows the glow. Stopping cancels any pending start, halts both tweens and hides the
 * glow. Both calls do nothing while HossimSettings.IsTesting is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoaderBarWithIcon : LoaderBar
{
    public Image BarIconGlow;
    public Image BarIcon;

    private DG.Tweening.DOTweenAnimation iconAnim;
    private DG.Tweening.DOTweenAnimation glowAnim;
    private Coroutine iconAnimCoroutine;

    void Awake()
    {
        if (iconAnim == null && BarIcon != null)
        {
            iconAnim = BarIcon.GetComponent<DG.Tweening.DOTweenAnimation>();
        }
        if (glowAnim == null && BarIconGlow != null)
        {
            glowAnim = BarIconGlow.GetComponent<DG.Tweening.DOTweenAnimation>();
        }
    }

    public void ChangeIcon(Sprite newIcon)
    {
        if (BarIcon != null && newIcon != null)
        {
            BarIcon.sprite = newIcon;
        }
    }

    /// <summary>
    /// A delay of 0 or below plays at once. Calling again restarts the wait, so only the latest
    /// delay counts.
    /// </summary>
    public void StartIconAnimation(float delay = -1)
    {
        if (HossimSettings.IsTesting) { return; }
        if (iconAnimCoroutine != null)
        {
            StopCoroutine(iconAnimCoroutine);
        }
        iconAnimCoroutine = StartCoroutine(PlayDelayedIconAnim(delay));
    }

    IEnumerator PlayDelayedIconAnim(float delay)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        if (BarIcon != null)
        {
            UIUtil.StartStopDoTweenAnim(iconAnim, true);
        }
        if (BarIconGlow != null)
        {
            // The glow object is activated before its tween starts, because StopIconAnimation
            // leaves it inactive.
            BarIconGlow.gameObject.SetActive(true);
            UIUtil.StartStopDoTweenAnim(glowAnim, true);
        }
    }

    public void StopIconAnimation()
    {
        if (HossimSettings.IsTesting) { return; }
        // Stopping the pending coroutine keeps a delayed start from turning the icon back on after
        // this stop.
        if (iconAnimCoroutine != null)
        {
            StopCoroutine(iconAnimCoroutine);
        }
        if (BarIcon != null)
        {
            UIUtil.StartStopDoTweenAnim(iconAnim, false);
        }
        if (BarIconGlow != null)
        {
            UIUtil.StartStopDoTweenAnim(glowAnim, false);
            BarIconGlow.gameObject.SetActive(false);
        }
    }


}
