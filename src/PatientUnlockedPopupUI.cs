/*
 * Fills and shows the popup that announces a newly unlocked illness. Refresh is the entry point.
 * It stores the illness, copies name, description, portrait, required rooms and health stats into
 * the serialized fields, and then shows the popup's UI elements. The stored illness type is shared
 * state that RefreshButtonText and ZoomToPatient read later, so Refresh must run before either of
 * them. ZoomToPatient sends the camera to the first patient with that illness and closes the
 * popup.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class PatientUnlockedPopupUI : MonoBehaviour
{
    /// <summary>
    /// Element ids passed to UIUtil.ShowHideUiElement. ToggleVisibility shows or hides every entry
    /// in one call, so the panel and mask change together.
    /// </summary>
    private static readonly string[] DoozyUIElements = new string[]
    {
    "patient_popup_panel",
    "patient_popup_mask"
    };

    public TextMeshProUGUI IllnessNameText;
    public TextMeshProUGUI IllnessDescText;

    public TextMeshProUGUI StartingHealth;
    public TextMeshProUGUI HealthLossTime;

    public TextMeshProUGUI GoToButtonText;

    public Image Portrait;

    public RoomIconsList RequiredRooms;

    /// <summary>
    /// Set only by Refresh. RefreshButtonText and ZoomToPatient read it to look up patients with
    /// this illness.
    /// </summary>
    IllnessType illnessType;

    public void Refresh(IllnessType unlockedIllness)
    {
        // NO IN HOSSIM & NO IN TUTO
        if (HossimSettings.IsTesting || TutorialManager.Instance.IsGuidedTutorialActive)
        {
            return;
        }

        illnessType = unlockedIllness;

        RefreshIllnessName(unlockedIllness);
        RefreshPortrait(unlockedIllness);
        RefreshIllnessDesc(unlockedIllness);

        RefreshRequiredRooms(unlockedIllness);
        RefreshIllnessStats(unlockedIllness);

        // Runs after illnessType is assigned because it reads that field rather than taking the
        // illness as an argument.
        RefreshButtonText();

        ToggleVisibility(true);
    }

    /// <summary>
    /// The name and description refreshers skip when their text field is unassigned or the illness
    /// lookup returns null, which leaves the earlier text in place.
    /// </summary>
    private void RefreshIllnessName(IllnessType unlockedIllness)
    {
        if (IllnessNameText != null)
        {
            Illness targetIllness = IllnessManager.GetIllnessByType(unlockedIllness);
            if (targetIllness != null)
            {
                string name = targetIllness.Name;
                IllnessNameText.text = name;
            }
        }
    }

    private void RefreshIllnessDesc(IllnessType unlockedIllness)
    {
        if (IllnessDescText != null)
        {
            Illness targetIllness = IllnessManager.GetIllnessByType(unlockedIllness);
            if (targetIllness != null)
            {
                string desc = targetIllness.Description;
                IllnessDescText.text = desc;
            }
        }
    }

    private void RefreshPortrait(IllnessType unlockedIllness)
    {
        if (Portrait != null)
        {
            PatientSubClass subClass = IllnessManager.GetPatientSubClassForIllness(unlockedIllness);
            Sprite patientPortrait = PersonManager.GetPatientPortrait(subClass, unlockedIllness);
            Portrait.sprite = patientPortrait;
        }
    }

    private void RefreshRequiredRooms(IllnessType unlockedIllness)
    {
        Illness targetIllness = IllnessManager.GetIllnessByType(unlockedIllness);
        if (targetIllness != null)
        {
            List<RoomType> neededRooms = targetIllness.RoomsToVisit;
            // Builds a list parallel to neededRooms: 1 where at least one room of that type is
            // placed, -1 where none is. If the needs are [A, B] and only A is built, RequiredRooms
            // receives [1, -1].
            List<int> placedRooms = new List<int>();
            for (int i = 0; i < neededRooms.Count; i++)
            {
                int placedRoomCount = RoomManager.GetPlacedRoomsCount(neededRooms[i], false);
                if (placedRoomCount > 0)
                {
                    placedRooms.Add(1);
                }
                else
                {
                    placedRooms.Add(-1);
                }
            }
            RequiredRooms.RefreshList(neededRooms, placedRooms);
        }
    }

    private void RefreshIllnessStats(IllnessType unlockedIllness)
    {
        Illness targetIllness = IllnessManager.GetIllnessByType(unlockedIllness);

        // Example: an average starting health of 80 renders as "80 %".
        string startingHealthText = string.Format("{0} %", targetIllness.AverageStartingHealth);

        float hlinterval = targetIllness.HealthLossInterval;
        float hlAmount = targetIllness.HealthLossAmount;

        string healthLossSpeedText = IllnessManager.GetHealthLossSpeedDescription
            (hlinterval, hlAmount);

        if (StartingHealth != null)
        {
            StartingHealth.text = startingHealthText;
        }

        if (HealthLossTime != null)
        {
            HealthLossTime.text = healthLossSpeedText;
        }
    }

    public void ToggleVisibility(bool flag)
    {
        for (int i = 0; i < DoozyUIElements.Length; i++)
        {
            UIUtil.ShowHideUiElement(DoozyUIElements[i], flag, false);
        }
    }

    public void ZoomToPatient()
    {
        List<Patient> patientsWithIllness = PersonManager.GetPatientsWithIllness(illnessType);

        // With no matching patient the method returns before hiding anything, so the popup stays
        // open.
        if (patientsWithIllness == null || patientsWithIllness.IsEmpty())
        {
            return;
        }

        Patient firstPatient = patientsWithIllness[0];

        if (firstPatient != null)
        {
            CameraManager.Instance.AnimateCameraOverTarget(firstPatient.Position, false);
            // Zooms to 0.5 above the minimum zoom level, passing 2 as the second argument of
            // AnimateCameraZoom.
            CameraManager.Instance.AnimateCameraZoom(HossimSettings.MinZoomLevel + 0.5f, 2);

            GameController.Instance.RevertToIdle();
            UIController.Instance.HideAllUIElements();
        }

        ToggleVisibility(false);
    }

    public void RefreshButtonText()
    {
        List<Patient> patientsWithIllness = PersonManager.GetPatientsWithIllness(illnessType);
        string textToUse = string.Empty;

        // The label key depends on whether any patient currently has the illness:
        // GENERIC_GREAT_TEXT when none does, ILLNESS_NEW_SHOWME_TEXT otherwise. This matches
        // whether ZoomToPatient has a target.
        if (patientsWithIllness == null || patientsWithIllness.IsEmpty())
        {
            textToUse = LocalizationManager.GetText("GENERIC_GREAT_TEXT");
        }
        else
        {
            textToUse = LocalizationManager.GetText("ILLNESS_NEW_SHOWME_TEXT");
        }

        if (GoToButtonText != null)
        {
            GoToButtonText.text = textToUse;
        }
    }
}
