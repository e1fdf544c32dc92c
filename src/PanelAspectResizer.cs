/*
 * Scales a panel once at start by comparing its width-to-height ratio with the main camera's.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Resizes a RectTransform to better fit the current aspect ratio
/// </summary>
public class PanelAspectResizer : MonoBehaviour {
	void Start () {
        RectTransform rect = GetComponent<RectTransform>();
        float aspect = rect.rect.width / rect.rect.height;

        // resize 
        if (aspect > Camera.main.aspect)
        {
            // For example, a panel whose aspect is twice the camera's gives ratio 2 and a scale
            // factor of 1.2932 / 2 = 0.6466.
            float ratio = aspect / Camera.main.aspect;
            float rescaleFactor = 1.2932f / ratio;

            // resize panel to match the aspect ratio
            rect.localScale *= rescaleFactor;
        }
        else if (aspect < Camera.main.aspect)
        {
            // The ratio is below 1 here; for example, 0.5 gives 1.0227 × 0.5 = 0.51135. Equal
            // aspects leave the scale untouched.
            float ratio = aspect / Camera.main.aspect;
            // we need to decrease the scale of the panel
            float rescaleFactor = 1.0227f * ratio;
            rect.localScale *= rescaleFactor;

        }
    }
}
