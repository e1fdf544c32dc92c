/*
 * Drives one symptom slot in the UI for a patient with a special illness. Awake fills any
 * unassigned image and text references by looking up child objects by name, so the prefab may
 * leave them empty in the inspector. Init then takes the symptom at a given position in the
 * illness's symptom list, shows its icon, and greys it out until the patient's own symptom list
 * contains it. Each remaining method changes one visual element and skips references that are
 * still missing.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SpecialSymptomNode : MonoBehaviour
{
    public Image SymptomIcon;
    public TextMeshProUGUI SymptomName;
    public Image GreenCheckmark;
    public Image RedCross;


    /// <summary>
    /// Position in the illness's SpecialSymptoms list; only Init sets it.
    /// </summary>
    public int SymptomIndex;

    private SpecialSymptomType symptom;

    private bool clickable;

    // MONO BEHAVIOUR METHODS
    void Awake ()
    {
        GetComponents();
    }

    // PRIVATE METHODS
    private void GetComponents ()
    {
        if (SymptomIcon == null) {
            string iconName = "icon";
            Transform iconTransform = transform.FindDeepChild(iconName);
            if (iconTransform != null) {
                SymptomIcon = iconTransform.GetComponent<Image>();
            }
        }

        if (SymptomName == null) {
            string nameName = "name";
            Transform nameTransform = transform.FindDeepChild(nameName);
            if (nameTransform != null) {
                SymptomName = nameTransform.GetComponent<TextMeshProUGUI>();
            }
        }

        if (GreenCheckmark == null) {
            string checkmarkName = "checkmark";
            Transform checkmarkTransform = transform.FindDeepChild(checkmarkName);
            if (checkmarkTransform != null) {
                GreenCheckmark = checkmarkTransform.GetComponent<Image>();
            }
        }
        if (RedCross == null) {
            string xmarkName = "xmark";
            Transform xmarkTransform = transform.FindDeepChild(xmarkName);
            if (xmarkTransform != null) {
                RedCross = xmarkTransform.GetComponent<Image>();
            }
        }
    }

    // PUBLIC METHODS

    public void Init (int symptomIndex, Patient patient)
    {
        // Returns early with nothing changed for a missing patient or an ordinary illness.
        if (patient == null || !patient.IsIllnessSpecial) {
            return;
        }

        SymptomIndex = symptomIndex;
        SpecialIllness illness = patient.Illness as SpecialIllness;

        if (illness == null) {
            return;
        }

        // The index must be within the illness's symptom list, otherwise the list indexer throws.
        symptom = illness.SpecialSymptoms[SymptomIndex];

        ChangeIcon(SpecialSymptomManager.GetSymptomSprite(symptom));

        // A symptom the patient already shows is drawn in color and marked not clickable; one not
        // yet seen is grey and clickable.
        bool symptomIsSeen = patient.SpecialSymptoms.Contains(symptom);
        this.clickable = !symptomIsSeen;
        ToggleGrayscale(!symptomIsSeen);
    }

    public void ChangeIcon (Sprite icon)
    {
        // A null sprite, such as the one returned for an ungrouped symptom, leaves the previous
        // icon in place.
        if (icon != null && SymptomIcon != null) {
            SymptomIcon.sprite = icon;
        }
    }

    public void ChangeName (string name)
    {
        if (name != null && SymptomName != null) {
            SymptomName.text = name;
        }
    }

    public void ChangeCheckmarkStatus (bool showCheckmark, bool showCross)
    {
        if (GreenCheckmark != null) {
            GreenCheckmark.gameObject.SetActive(showCheckmark);
        }
        if (RedCross != null) {
            RedCross.gameObject.SetActive(showCross);
        }
    }

    public void ToggleGrayscale (bool grayscale)
    {
        if (SymptomIcon != null) {
            if (grayscale) {
                SymptomIcon.material = ResourcesManager.Instance.GrayscaleMat;
            } else {
                // Clearing the material returns the Image to Unity's default UI material.
                SymptomIcon.material = null;
            }
        }
    }

    public void ToggleVisibility (bool flag)
    {
        gameObject.SetActive(flag);
    }
}
