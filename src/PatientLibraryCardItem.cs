/*
 * A card in the patient library grid for one illness. It shows the patient portrait once the
 * illness is discovered, and a placeholder image before that. Clicking a discovered card tells the
 * library panel to show its details and moves the single shared selection highlight onto it.
 * Clicking an undiscovered card shows a message and plays an error sound instead.
 */
using UnityEngine;
using UnityEngine.UI;


public class PatientLibraryCardItem : MonoBehaviour
{
    /// <summary>
    /// This is shared by every card, so at most one card shows its highlight at a time.
    /// </summary>
    static PatientLibraryCardItem SelectedCard;

    public Image BgImage;
    public Image IllnessImage;
    public Image UnknownIllnessImage;
    public IllnessType IllnessType;

    public Image SelectedImage;


    private void Awake()
    {
        SetSelected(false);
    }

    public void Init(IllnessType illnessType)
    {
        this.IllnessType = illnessType;
        Refresh();
    }

    public void Refresh()
    {
        // Illness types with no illness data keep whatever images the prefab already had.
        if(IllnessManager.GetIllnessByType(IllnessType) == null)
        {
            return;
        }

        // Only IllnessImage is checked for null; UnknownIllnessImage is used in both branches as
        // soon as IllnessImage is present.
        if (IllnessImage != null)
        {
            if(IllnessManager.IsIllnessDiscovered(IllnessType))
            {
                PatientSubClass patientSubClass = IllnessManager.GetPatientSubClassForIllness(IllnessType);
                Sprite illnessUiImage = PersonManager.GetPatientPortrait(patientSubClass, IllnessType);
                this.IllnessImage.sprite = illnessUiImage;

                this.IllnessImage.gameObject.SetActive(true);
                this.UnknownIllnessImage.gameObject.SetActive(false);
            }
            else
            {
                this.IllnessImage.gameObject.SetActive(false);
                this.UnknownIllnessImage.gameObject.SetActive(true);
            }
        }
    }

    public void OnClick()
    {
        if (IllnessManager.IsIllnessDiscovered(IllnessType))
        {
            UISingleton<PatientLibraryPanel>.Instance.PatientCardClicked(IllnessType);
            SetSelectedCard(this);
        }
        else
        {
            string msg = LocalizationManager.GetText("UI_LIBRARY_NOTDISCOVERED_ILLNESS_TEXT");
            UIController.Instance.ShowInfoMessage(msg);
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.InvalidPlacement);
        }
    }

    public void SetSelected(bool flag)
    {
        this.SelectedImage.gameObject.SetActive(flag);
    }

    /// <summary>
    /// The old card's highlight is cleared before the new one is marked; passing null just clears
    /// the selection.
    /// </summary>
    public static void SetSelectedCard(PatientLibraryCardItem card)
    {
        if(PatientLibraryCardItem.SelectedCard != null)
        {
            PatientLibraryCardItem.SelectedCard.SetSelected(false);
        }

        PatientLibraryCardItem.SelectedCard = card;

        if(PatientLibraryCardItem.SelectedCard != null)
        {
            PatientLibraryCardItem.SelectedCard.SetSelected(true);
        }

    }

}
