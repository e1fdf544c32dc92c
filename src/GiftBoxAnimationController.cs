/*
 * Links a gift box opening animation to game code. The start and finish hooks raise Unity events,
 * and the start hook also plays the package-arrived sound. CloseBox hides the box's UI element if
 * one is assigned.
 */
using UnityEngine;
using UnityEngine.Events;

public class GiftBoxAnimationController : MonoBehaviour {

    public DoozyUI.UIElement giftBox;

    public UnityEvent OnGiftOpened;

    public UnityEvent OnGiftStart;

    public void BoxOpeningStarted()
    {
        // The null checks let these hooks run even when an event field holds no UnityEvent.
        if (OnGiftStart != null)
        {
            OnGiftStart.Invoke();
        }
        AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.WhPackageArrived);
    }

    public void BoxOpeningFinished()
    {
        if (OnGiftOpened != null)
        {
            OnGiftOpened.Invoke();
        }
    }

    public void CloseBox()
    {
        if (giftBox != null)
        {
            UIUtil.ShowHideUiElement(giftBox, false);
        }
    }
}
