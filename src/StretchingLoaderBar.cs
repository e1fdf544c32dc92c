using UnityEngine;
using UnityEngine.UI;

public class StretchingLoaderBar : LoaderBar
{
	/// <summary>
	/// The starting min width of the bar fill image. Typically will be zero.
	/// </summary>
	float minWidth;

    /// <summary>
    /// The maximum width of the bar fill image.
    /// </summary>
    [SerializeField]
    float maxWidth = -1;

    /// <summary>
    /// Save off the reference to the bar fill RectTransform for efficiency
    /// </summary>
    RectTransform barFillRect = null;
    
    void Awake()
    {
        if(this.maxWidth == -1 && this.BarFillImage != null)
        {
            var barFillParentRect = this.BarFillImage.transform.parent.GetComponent<RectTransform>();
            if(barFillParentRect != null)
            {
                this.maxWidth = barFillParentRect.sizeDelta.x;
            }
        }
        if (this.BarFillImage != null)
        {
            this.barFillRect = this.BarFillImage.GetComponent<RectTransform>();
        }
    }

    public override void ChangeBarFill(float fill)
    {
        if(this.barFillRect != null)
        {
            var width = Mathf.Lerp(this.minWidth, this.maxWidth, fill);
            var sizeDelta = this.barFillRect.sizeDelta;
            sizeDelta.x = width;
            this.barFillRect.sizeDelta = sizeDelta;
        }            
    }
}
