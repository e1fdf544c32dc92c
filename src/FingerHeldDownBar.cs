/*
 * The small bar over a room or prop while the player holds a finger on it: it fills as the hold
 * approaches Lean Touch's held threshold, after which the item is picked up for moving. A time of
 * zero (finger lifted or moved away) hides it.
 */
using Lean;
using UnityEngine;
using UnityEngine.UI;

public class FingerHeldDownBar : MonoBehaviour
{
    public GameObject BarObject;
    public Image FillImage;

    public void UpdateBar(float timeDown)
    {
        float fill = LeanTouch.HeldThreshold > 0f ? timeDown / LeanTouch.HeldThreshold : 1f;
        bool visible = timeDown > 0f && fill < 1f;

        if (BarObject != null && BarObject.activeSelf != visible)
        {
            BarObject.SetActive(visible);
        }
        if (FillImage != null)
        {
            FillImage.fillAmount = Mathf.Clamp01(fill);
        }
    }
}
