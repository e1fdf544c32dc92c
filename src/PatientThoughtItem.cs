/*
 * Fills a UI item for one thought type. It sets the thought's sprite and patient-facing text, a
 * blue or red background depending on whether the thought is positive, and a checkmark or
 * exclamation badge to match. Each image or text field is optional and skipped when unassigned.
 * Refresh also hides the description element when one is assigned.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PatientThoughtItem : MonoBehaviour
{
    public Image ItemImage;

    public Image BgImage;

    public Image SuccessImage;

    public GameObject ItemDescElement;

    public TextMeshProUGUI ItemDescText;

    private ThoughtType thoughtType;

    public void Refresh(ThoughtType thoughtType)
    {
        this.thoughtType = thoughtType;
        UpdateImage();
        UpdateBubbleText();
        PatientThoughtManager.PatientThoughtDefinition thoughtDef = PatientThoughtManager.GetPatientThought(thoughtType);
        // The background and badge are left unchanged when no definition exists for this type.
        if (thoughtDef != null)
        {
            UpdateImageBackground(thoughtDef.IsPositive);
            // Positivity is passed as success, so positive thoughts get the checkmark and negative
            // ones the exclamation mark.
            UpdateImageSuccess(true, thoughtDef.IsPositive);
        }

        if (ItemDescElement != null)
        {
            ItemDescElement.gameObject.SetActive(false);
        }
    }

    public void UpdateImageBackground(bool positive)
    {
        if (BgImage != null)
        {
            if(positive)
            {
                BgImage.sprite = ResourcesManager.Instance.ThoughtBlueBgSprite;
            }
            else
            {
                BgImage.sprite = ResourcesManager.Instance.ThoughtRedBgSprite;
            }
        }
    }

    public void UpdateImageSuccess(bool visible, bool success)
    {
        if (SuccessImage != null)
        {
            SuccessImage.gameObject.SetActive(visible);
        }

        // When the badge is hidden or unassigned, its sprite is left as it was.
        if (!visible || SuccessImage == null)
        {
            return;
        }

        if(success)
        {
            SuccessImage.sprite = ResourcesManager.Instance.CheckmarkSprite;
        }

        else
        {
            SuccessImage.sprite = ResourcesManager.Instance.ExclamationMarkSprite;
        }
    }

    private void UpdateImage()
    {
        if (ItemImage != null)
        {
            Sprite sprite = PatientThoughtManager.GetSpriteForThought(thoughtType);
            ItemImage.sprite = sprite;
        }
    }

    private void UpdateBubbleText()
    {
        if (ItemDescText != null)
        {
            string desc = PatientThoughtManager.GetPatientThought(thoughtType).PatientString;
            ItemDescText.text = desc;
        }
    }

    public void ToggleVisibility(bool flag)
    {
        gameObject.SetActive(flag);
    }
}
