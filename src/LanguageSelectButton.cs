/*
 * A button that shows a language's localized name and, when clicked, makes that language current
 * and reloads the hospital scene so the change takes effect.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LanguageSelectButton : MonoBehaviour
{
    private TextMeshProUGUI LanguageNameLabel;
    private Image FlagImage;
    public LanguageType ButtonLanguage;

    void Start()
    {
        // Uses the first TextMeshProUGUI found on this object or its children; without one, the
        // label text is left unchanged.
        LanguageNameLabel = transform.GetComponentInChildren<TextMeshProUGUI>();
        if (LanguageNameLabel != null)
        {
            LanguageNameLabel.text = LanguagesData.GetLanguageLocalizedName(ButtonLanguage);
        }

        Button button = GetComponent<Button>();
        if (button != null)
        {
            button.onClick.AddListener(OnClick);
        }
    }

    void OnClick()
    {
        LocalizationManager.CurrentLanguage = this.ButtonLanguage;

        // load scene for changes to take effect
        GameLoopController.Instance.CloseHospitalSceneAndReload(true);
    }
}
