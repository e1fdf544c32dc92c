/*
 * Shows the reputation level-up popup. Awake pre-creates one PatientNeedCard per PatientNeedType
 * under UnlockedItemsList. Refresh writes the level name and congratulation text, fills the first
 * cards from the new expectations in dictionary order, hides the rest, and then shows the popup.
 * Showing the popup hides the ReputationLevelDialog. OnShow hides the main side buttons, and
 * OnHide shows the gifts info advisor once, unless a guided tutorial is running.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ReputationLevelUpUIController : MonoBehaviour
{
    public GameObject UnlockedItemsList;

    private List<PatientNeedCard> unlockedItems;

    /// <summary>
    /// Element names that ToggleVisibility shows or hides together through
    /// UIUtil.ShowHideUiElement.
    /// </summary>
    private static string[] doozyElements = new string[] { "repup_mask", "repup_panel" };
    public TextMeshProUGUI RepLevelLabel;

    public TextMeshProUGUI CongratsText;

    private void Awake()
    {
        unlockedItems = new List<PatientNeedCard>();

        // The pool size is the number of PatientNeedType values, so Refresh can fill at most that
        // many cards and newExpectations should hold no more keys than that.
        int needTypesCount = EnumUtil.GetLength<PatientNeedType>();

        for (int i = 0; i < needTypesCount; i++)
        {
            GameObject patientNeedCard = GameObject.Instantiate(ResourcesManager.Instance.PatientNeedCard);
            // Passing false keeps the prefab's local layout instead of keeping its world position
            // under the new parent.
            patientNeedCard.transform.SetParent(UnlockedItemsList.transform, false);

            PatientNeedCard needCard = patientNeedCard.GetComponent<PatientNeedCard>();
            unlockedItems.Add(needCard);
        }
    }

    public void Refresh(PlayerReputationLevel level, Dictionary<PatientNeedType, int> newExpectations)
    {
        // The label shows the level computed from the player's current reputation.
        int playerReputation = PlayerProfile.CurrentPlayer.Reputation;
        PlayerReputationLevel playerRepLevel = PlayerReputationManager.GetPlayerReputationLevel(playerReputation);

        if (RepLevelLabel != null)
        {
            RepLevelLabel.text = playerRepLevel.Name;
        }

        RefreshRepScore();

        if (UnlockedItemsList == null)
        {
            return;
        }

        int index = 0;

        if (newExpectations != null)
        {
            // Cards are filled in the dictionary's enumeration order, with the running index
            // giving each key its card.
            foreach (PatientNeedType needType in newExpectations.Keys)
            {
                if (unlockedItems[index] != null)
                {
                    unlockedItems[index].Init(needType, newExpectations[needType]);
                }

                index++;
            }
        }

        // Filling continues from where the expectations stopped: with 3 expectations and 5 cards,
        // cards 3 and 4 are hidden.
        for (; index < unlockedItems.Count; index++)
        {
            if (unlockedItems[index] != null)
            {
                unlockedItems[index].gameObject.SetActive(false);
            }
        }

        ToggleVisibility(true);
    }

    private void RefreshRepScore()
    {
        int playerRep = PlayerProfile.CurrentPlayer.Reputation;

        string repStr = playerRep.ToString() + " " + UIUtil.GetInlineIcon(UIUtil.IconType.Heart);
        string format = LocalizationManager.GetText("UI_REPLEVEL_CONGRATS_TEXT");
        CongratsText.text = string.Format(format, repStr);
    }

    public void ToggleVisibility(bool flag)
    {
        for (int i = 0; i < doozyElements.Length; i++)
        {
            UIUtil.ShowHideUiElement(doozyElements[i], flag);
        }

        // The ReputationLevelDialog is hidden only when the popup is shown; hiding the popup
        // leaves it as it is.
        if (flag)
        {
            UISingleton<ReputationLevelDialog>.Instance.ToggleVisibility(false);
        }
    }

    public void OnShow()
    {
        UIController.Instance.ToggleMainLeftRightButtons(false);
    }

    public void OnHide()
    {
        // The advisor dialog opens only if it was never shown and no guided tutorial is active;
        // the stored flag then stops it from opening again.
        if (!(PlayerPrefsManager.GetIsInfoDialogShown(PlayerPrefsManager.GiftInfoDialogShownKey) || TutorialManager.Instance.IsGuidedTutorialActive))
        {
            GenericAdvisorDialog.Instance.ShowGiftsInfoDialog();
            PlayerPrefsManager.SetIsInfoDialogShown(PlayerPrefsManager.GiftInfoDialogShownKey, true);
        }
    }
}
