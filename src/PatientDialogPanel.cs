/*
 * Shows a dialog for a patient whose current blocker is a PatientDialogBlocker and passes the
 * player's choice on to a result panel. Refresh stores the blocker and the patient in fields that
 * the private refresh steps, DialogOptionSelected and OnHide all read, so it must run before an
 * option can be handled. Each option button gets a DialogOption and the patient, and the chosen
 * option comes back through DialogOptionSelected. That method shows success or failure on
 * PatientDialogResultPanel, hides the main dialog panel and returns the game to idle. The panel's
 * parts are shown and hidden by DoozyUI element name.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using DoozyUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

public class PatientDialogPanel : MonoBehaviour
{
    public Image PatientPortrait;
    public TextMeshProUGUI DialogReasonText;
    public RewardsPanel RewardsPanel;

    public List<PatientDialogOptionItem> optionButtons;
    public WarehouseItemsDictPanel DialogItemsPanel;

    private PatientDialogBlocker currentDialog;

    public UIElement MainDialogPanel;
    public PatientDialogResultPanel DialogResultPanel;
    private Patient currentPatient;

    /// <summary>
    /// DoozyUI element names that ToggleVisibility shows or hides together; all instances share
    /// them because the array is static.
    /// </summary>
    public static string[] doozyUIElements = { "patient_dialog_mask", "patient_dialog_panel", "patient_dialog_rewards" };

    /// <summary>
    /// Virtual so a subclass can supply its own element names; ToggleVisibility reads this
    /// property, not the static array.
    /// </summary>
    public virtual string[] DoozyUIElements
    {
        get
        {
            return doozyUIElements;
        }
    }

    /// <summary>
    /// A patient with no blocker, or with a blocker of another type, changes nothing, and the
    /// fields keep the previous dialog. Otherwise portrait, options, required items, text and
    /// rewards are refreshed in that order, and then the panel is shown.
    /// </summary>
    public virtual void Refresh(Patient patient)
    {
        if (patient.CurrentBlocker == null || !(patient.CurrentBlocker is PatientDialogBlocker)) { return; }

        PatientDialogBlocker blocker = patient.CurrentBlocker as PatientDialogBlocker;
        currentDialog = blocker;

        if (currentDialog == null) { return; }
        currentPatient = patient;

        if (PatientPortrait != null)
        {
            Sprite portraitSprite = PersonManager.GetPatientPortrait(patient.PatientSubClass, patient.Illness.IllnessType);
            PatientPortrait.sprite = portraitSprite;
        }

        RefreshOptionButtons();
        RefreshRequiredItems();
        RefreshDialogText();
        RefreshRewards();
        ToggleVisibility(true);
    }

    private void RefreshRequiredItems()
    {
        if (DialogItemsPanel == null || currentDialog == null) { return; }

        // Only item dialogs list required items; for other dialog blockers the items panel keeps
        // what it showed before.
        PatientItemsDialogBlocker itemDialog = currentDialog as PatientItemsDialogBlocker;
        if (itemDialog != null)
        {
            DialogItemsPanel.Refresh(itemDialog.RequiredItems);
        }
    }

    private void RefreshOptionButtons()
    {
        if (currentDialog == null) { return; }

        // Options and buttons are matched by index, and a null button still uses up its index.
        // With 3 options and 4 buttons, buttons 0 to 2 are filled and shown and button 3 is
        // hidden; options past the button count are not shown.
        int optionCounter = 0;
        List<DialogOption> currentOptions = currentDialog.GetDialogOptions();
        while (optionCounter < currentOptions.Count && optionCounter < optionButtons.Count)
        {
            PatientDialogOptionItem optionButton = optionButtons[optionCounter];
            if (optionButton == null) { optionCounter++; continue; }

            optionButton.Init(currentOptions[optionCounter], currentPatient);
            optionButtons[optionCounter].gameObject.SetActive(true);
            optionCounter++;
        }

        // Hides every remaining button, so options from an earlier dialog don't stay visible.
        while (optionCounter < optionButtons.Count)
        {
            PatientDialogOptionItem optionButton = optionButtons[optionCounter];
            if (optionButton == null) { optionCounter++; continue; }
            optionButton.gameObject.SetActive(false);
            optionCounter++;
        }
    }

    private void RefreshDialogText()
    {
        if (currentDialog == null) { return; }
        string dialogReasonText = currentDialog.GetReason(null);
        if (DialogReasonText != null)
        {
            DialogReasonText.text = dialogReasonText;
        }
    }

    private void RefreshRewards()
    {
        // With no rewards the rewards panel is not refreshed and keeps its earlier display.
        if (currentDialog == null || currentDialog.Rewards == null) { return; }

        if (this.RewardsPanel != null)
        {
            this.RewardsPanel.RefreshRewardDisplay(currentDialog.Rewards);
        }
    }

    public void DialogOptionSelected(DialogOption selectedOption)
    {
        if (currentDialog == null) { return; }

        // Success depends only on the option's IsPositive flag.
        bool wasDialogSuccessful = selectedOption.IsPositive;

        if (wasDialogSuccessful)
        {
            RewardItem rewards;

            // VIP patients show the rewards from their VIP data instead of the blocker's rewards.
            if (currentPatient != null && currentPatient.VipData != null)
            {
                rewards = currentPatient.VipData.GetReceivedRewards();
            }
            else
            {
                rewards = currentDialog.Rewards;
            }

            DialogResultPanel.ShowSuccessPanel(rewards);
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.DialogCompleted);
        }
        else
        {
            DialogResultPanel.ShowFailurePanel(selectedOption.ResultText);
        }
        // Only the main dialog panel is hidden here; the mask and rewards elements stay as they
        // are.
        UIUtil.ShowHideUiElement(MainDialogPanel, false, false);
        GameController.Instance.RevertToIdle();
    }

    public void DialogRewardsClosed()
    {
        // After the reward popup closes, the warehouse view opens if the warehouse reports an
        // overflow.
        if (Warehouse.PlayerWarehouse.ShouldShowOverflowDialog())
        {
            UISingleton<WarehouseUIController>.Instance.ToggleVisibility(true);
        }
    }

    public void GoToStoreButtonClicked()
    {
        // The dialog is hidden and the game returns to idle, the UI state is refreshed, and only
        // then is the store opened.
        ToggleVisibility(false);
        GameController.Instance.RevertToIdle();
        UIController.Instance.UpdateUIState();
        GeneralUIHelpers.GoToWarehouseStore();
    }

    public void ToggleVisibility(bool flag)
    {
        for (int e = 0; e < DoozyUIElements.Length; e++)
        {
            string element = DoozyUIElements[e];
            UIUtil.ShowHideUiElement(element, flag, false);
        }
    }

    public void OnShow()
    {
        // Hides both result panels instantly, so a result from an earlier dialog is not seen when
        // the dialog opens again.
        DialogResultPanel.ToggleVisibility(false, true);
    }

    public void OnHide()
    {
        // With the patient cleared, a later option falls back to the blocker's rewards instead of
        // VIP data.
        currentPatient = null;
        GameController.Instance.RevertToIdle();
    }
}
