/*
 * Shows one patient need as a clickable card. Init finds the level for a need type and quality
 * code through that type's manager, sets the icon and the localized level name, then activates the
 * card. A click opens a popup above the card with the same name. Awake wires the click and caches
 * the RectTransform, so it must run before any click.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PatientNeedCard : MonoBehaviour
{
    public Image NeedImage;

    public TextMeshProUGUI NeedName;

    private string currentNeedName;

    private RectTransform rectTransform;

    private void Awake()
    {
        Button btn = GetComponent<Button>();
        if (btn != null)
        {
            btn.onClick.AddListener(OnClick);
        }

        rectTransform = GetComponent<RectTransform>();
    }
    
    public void Init(PatientNeedType needType, int quality)
    {
        PatientNeedManager.PatientNeedLevel level = PatientNeedManager.GetNeedManagerForNeed(needType).GetNeedLevelFromIntCode(quality);
        // An unknown quality code returns here before anything is set, so a card that was inactive
        // stays inactive and keeps its old icon and name.
        if (level == null)
        {
            return;
        }

        Sprite icon = PatientNeedManager.GetNeedIcon(needType);
        RefreshNeedImage(icon);

        currentNeedName = level.GetName();
        RefreshNeedName();
        gameObject.SetActive(true);
    }

    private void RefreshNeedImage(Sprite sprite)
    {
        if (NeedImage != null)
        {
            NeedImage.sprite = sprite;
        }
    }

    private void RefreshNeedName()
    {
        if (NeedName != null)
        {
            NeedName.text = currentNeedName;
        }
    }

    private void OnClick()
    {
        UIPopup.Instance.ShowPopup(rectTransform, currentNeedName, PopupDirection.Up, 0f);
    }
}
