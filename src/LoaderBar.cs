/*
 * Drives a UI progress bar: it sets the fill image and the count label directly, or animates them
 * toward a target over a short time with coroutines. Bar fill and text animations share one
 * currentAnimValue, so each starts from wherever the last one left it. The two animation entry
 * points do nothing while HossimSettings.IsTesting is set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LoaderBar : MonoBehaviour
{
    public Image BarFillImage;
    public TextMeshProUGUI BarText;
    public TextMeshProUGUI BarTitleText;

    /// <summary>
    /// Last shown value. It starts at -1, so the first animation runs up from -1 rather than 0.
    /// </summary>
    private long currentAnimValue = -1;
    private float textAnimTime = 0.1f;
    private float barFillAnimTime = 0.25f;
    private Coroutine barFillAnimCoroutine;
    private Coroutine textAnimCoroutine;

    public virtual void ChangeBarFill(float fill)
    {
        if (BarFillImage != null)
        {
            BarFillImage.fillAmount = fill;
        }
    }

    /// <summary>
    /// Shows min as a share of max. For example, (3, 10) gives 0.3, or 0.7 with reverse. A max of 0
    /// gives 0 instead of dividing by zero.
    /// </summary>
    public virtual void ChangeBarFill(float min, float max, bool reverse = false)
    {
        float fillPercentage = 0;
        if (max != 0)
        {
            fillPercentage = min / max;
        }

        if (reverse)
        {
            fillPercentage = 1 - fillPercentage;
        }
        ChangeBarFill(fillPercentage);
    }

    public void ChangeBarFillColor(Color color)
    {
        if (BarFillImage != null)
        {
            BarFillImage.color = color;
        }
    }

    /// <summary>
    /// Skipped when the target is already the current value. Otherwise any running fill animation
    /// is stopped, so only one coroutine writes the fill at a time.
    /// </summary>
    public void RestartBarFillAnimation(long targetValue, long fillStart, long fillEnd)
    {
        if (HossimSettings.IsTesting) { return; }
        if (targetValue != currentAnimValue)
        {
            if (barFillAnimCoroutine != null)
            {
                StopCoroutine(barFillAnimCoroutine);
            }
            barFillAnimCoroutine = StartCoroutine(SimpleBarFillAnim(currentAnimValue, targetValue, fillStart, fillEnd));
        }
    }

    /// <summary>
    /// Fill is measured from fillStart to fillEnd. For example, with start 0, end 10, animating 2
    /// to 8, halfway gives lerp 5 and fill 0.5.
    /// </summary>
    IEnumerator SimpleBarFillAnim(long startingValue, long targetValue, long fillStart, long fillEnd)
    {
        float timer = 0;
        float divisor = fillEnd - fillStart;
        // Equal bounds would divide by zero, so the span falls back to 1.
        if (divisor == 0)
        {
            divisor = 1;
        }
        while (timer < barFillAnimTime)
        {
            float progress = timer / barFillAnimTime;
            float lerp = Mathf.Lerp(startingValue, targetValue, progress);
            currentAnimValue = (long)lerp;
            float barFill = (lerp - fillStart) / divisor;
            ChangeBarFill(barFill);
            timer += Time.deltaTime;
            yield return null;
        }
        // The loop can end before progress reaches 1, so the exact target is set and drawn after
        // it.
        currentAnimValue = targetValue;
        {
            float barFill = (currentAnimValue - fillStart) / divisor;
            ChangeBarFill(barFill);
        }
    }

    public void ChangeText(string newText)
    {
        if (BarText != null && newText != null)
        {
            BarText.text = newText;
        }
    }

    public void ChangeTitleText(string newText)
    {
        if (BarTitleText != null && newText != null)
        {
            BarTitleText.text = newText;
        }
    }

    /// <summary>
    /// A labelValue below 0 shows only the number. textColor is passed to UIUtil.GetColoredText
    /// when it is not null.
    /// </summary>
    public void RestartTextAnimation(long newAmount, long labelValue = -1, string textColor = null)
    {
        if (HossimSettings.IsTesting) { return; }
        if (newAmount != currentAnimValue)
        {
            if (textAnimCoroutine != null)
            {
                StopCoroutine(textAnimCoroutine);
            }
            // StartCoroutine runs the first frame's step before returning, so the following
            // assignment comes after it. A call made before the animation ends compares against
            // newAmount.
            textAnimCoroutine = StartCoroutine(SimpleTextChangeAnim(currentAnimValue, newAmount, labelValue, textColor));
            currentAnimValue = newAmount;
        }
    }

    private IEnumerator SimpleTextChangeAnim(long startingValue, long targetValue, long labelValue, string textColor)
    {
        float timer = 0;
        while (timer < textAnimTime)
        {
            float progress = timer / textAnimTime;
            currentAnimValue = (long)Mathf.Lerp(startingValue, targetValue, progress);
            string text = NumberToLabeledText(currentAnimValue, labelValue, textColor);
            ChangeText(text);

            timer += Time.deltaTime;
            yield return null;
        }

        currentAnimValue = targetValue;
        ChangeText(NumberToLabeledText(currentAnimValue, labelValue, textColor));
    }

    /// <summary>
    /// For example, (3, 10, null) gives "3/10" and (3, -1, null) gives "3".
    /// </summary>
    public static string NumberToLabeledText(long number, long labelValue, string textColor)
    {
        string text = string.Empty;
        if (labelValue < 0)
        {
            text = number.ToString();
        }
        else
        {
            text = number.ToString() + "/" + labelValue.ToString();
        }

        if (textColor != null)
        {
            text = UIUtil.GetColoredText(textColor, text);
        }

        return text;
    }
}
