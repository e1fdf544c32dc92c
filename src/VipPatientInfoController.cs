/*
 * Drives the info view for a VIP patient. On each allowed update step, after the base controller's
 * work, it passes the patient to a score panel, a thoughts panel and a progressive rewards panel,
 * skipping any panel not assigned in the inspector. A button toggles a booster panel, which shows
 * how many of the warehouse item that cures the patient's illness the player holds, and grays out
 * the apply button when there are none. Applying a booster takes one such item from the player's
 * warehouse, boosts the patient's VIP data and reports the balance change to analytics.
 */
using DoozyUI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles updating UI for VIP Patients -
/// Patient controller within PatientInfo UI
/// </summary>
public class VipPatientInfoController : PatientInfoController
{
    #region inspector
    [SerializeField]
    private VipPatientScorePanel scorePanel;
    [SerializeField]
    private PatientThoughtsPanel thoughtsPanel;
    [SerializeField]
    private VipPatientRewardsPanel progressiveRewardsPanel;
    [SerializeField]
    private UIElement VipBoosterEffectsPanel;
    [SerializeField]
    private WarehouseUIItemWithCount VipBoosterDisplay;
    [SerializeField]
    private GrayoutPanel ApplyBoostButtonGrayout;
    #endregion

    /// <summary>
    /// -1 is a sentinel: a thoughts count is never negative, so right after Refresh the comparison
    /// in UpdateThoughts cannot match and the thoughts panel redraws.
    /// </summary>
    private int prevShownThoughts = -1;
    /// <summary>
    /// Mirrors whether VipBoosterEffectsPanel is shown, so one button can toggle it; Start and
    /// OnHide reset it to hidden.
    /// </summary>
    private bool vipBoosterDisplayShown = false;

    #region init
    private void Start()
    {
        vipBoosterDisplayShown = false;
    }

    /// <summary>
    /// A null patient is ignored, so the previously bound patient stays shown; otherwise the base
    /// class rebinds and the thoughts sentinel is reset.
    /// </summary>
    public override void Refresh(Patient patient)
    {
        if (patient == null)
        {
            return;
        }
        base.Refresh(patient);
        prevShownThoughts = -1;
    }
    #endregion init

    protected override void UpdateStep()
    {
        if (!GameLoopController.ShouldRunUpdate() || patient == null)
        {
            return;
        }

        base.UpdateStep();

        UpdatePatientStatus();
        UpdateScore(patient);
        UpdateThoughts(patient);
        UpdateMagicRewardsUI(patient);
    }

    private void UpdateMagicRewardsUI(Patient patient)
    {
        if (patient == null || patient.VipData == null)
        {
            return;
        }

        if (progressiveRewardsPanel != null)
        {
            progressiveRewardsPanel.Refresh(patient.VipData);
        }
    }

    private void UpdateThoughts(Patient patient)
    {
        if (thoughtsPanel != null)
        {
            if (this.patient.PatientThoughts.Count == prevShownThoughts)
            {
                return;
            }
            thoughtsPanel.Refresh(patient);
        }


    }

    private void UpdateScore(Patient patient)
    {
        if (scorePanel != null)
        {
            scorePanel.Refresh(patient);
        }
    }

    /// <summary>
    /// The patient is sent home only inside the confirm callback; the cancel action is null, so
    /// declining leaves the patient untouched.
    /// </summary>
    public override void SendPatientHomeButtonClicked()
    {
        Action onConfirm = () =>
        {
            PatientUIHelpers.SendPatientHome(patient);
        };

        string text = LocalizationManager.GetText("PATIENT_DIALOG_SENDHOME_TEXT");
        string confirmText = LocalizationManager.GetText("PATIENT_DIALOG_SENDHOME_CONFIRM");

        GenericOptionDialog.ShowDialog(text, confirmText, onConfirm, null, true);
    }

    /// <summary>
    /// Does nothing if the panel is unassigned; the display is refreshed just before showing, so
    /// the stock count is current whenever the panel opens.
    /// </summary>
    public void OnOpenVipBoostButtonClick()
    {
        if (VipBoosterEffectsPanel == null)
        {
            return;
        }

        if (vipBoosterDisplayShown)
        {
            UIUtil.ShowHideUiElement(VipBoosterEffectsPanel, flag: false, instant: false);
            vipBoosterDisplayShown = false;
        }
        else
        {
            RefreshVipBoosterDisplay();
            UIUtil.ShowHideUiElement(VipBoosterEffectsPanel, flag: true, instant: false);
            vipBoosterDisplayShown = true;
        }

    }

    /// <summary>
    /// Returns early for a patient without VIP data or an illness whose cure lookup gives NONE.
    /// Otherwise one cure item leaves the warehouse, the booster is applied, and the display
    /// refresh grays the button when stock drops to zero, e.g. stock 1 becomes 0 and
    /// ToggleGray(true) runs.
    /// </summary>
    public void OnGiveVipBoostButtonClick()
    {
        if (patient == null || patient.VipData == null)
        {
            return;
        }

        WarehouseItemType displayCureItemType = GlobalBoosterDefinition.GetCureForIllness(patient.Illness.IllnessType);

        if (displayCureItemType == WarehouseItemType.NONE)
        {
            return;
        }

        string itemType = displayCureItemType.ToString();
        Warehouse.PlayerWarehouse.RemoveItem(displayCureItemType, 1);
        patient.VipData.ApplyVipBooster();
        RefreshVipBoosterDisplay();

        // send analytics
        var purchaseParameters = AlleTro.Analytics.EventDefinitions.GetWarehouseItemParams(
            new Dictionary<WarehouseItemType, int>()
            {
                { displayCureItemType, 1 },
            });

        // The reported cost is the single cure item removed above; the purchased item is the
        // patient's class.
        var gameParams = AlleTro.Analytics.EventDefinitions.CreatePurchaseParams(
            category: "Patient",
            subcategory: "PatientGivenBooster",
            purchasedItem: patient.PatientClass.ToString(),
            costs: purchaseParameters
            );
        AnalyticsManager.SendAlleTroBalanceChangeEvent(gameParams);
    }

    /// <summary>
    /// Uses the same cure lookup as OnGiveVipBoostButtonClick; the grayout is on exactly when the
    /// summed storage stock of that item is not above zero.
    /// </summary>
    private void RefreshVipBoosterDisplay()
    {
        if (patient == null)
        {
            return;
        }
        
        WarehouseItemType displayCureItemType = GlobalBoosterDefinition.GetCureForIllness(patient.Illness.IllnessType);

        if (displayCureItemType == WarehouseItemType.NONE)
        {
            return;
        }

        // warehouse item count
        int warehouseCount = Warehouse.PlayerWarehouse.GetItemStocks(displayCureItemType);

        if (VipBoosterDisplay != null)
        {
            VipBoosterDisplay.Init(displayCureItemType);
            VipBoosterDisplay.RefreshItemCount(warehouseCount);
        }

        if (ApplyBoostButtonGrayout != null)
        {
            var canApply = warehouseCount > 0;
            ApplyBoostButtonGrayout.ToggleGray(!canApply);
        }
    }

    /// <summary>
    /// Closing the info view also hides the booster panel and clears the flag, so the next open
    /// click shows it again.
    /// </summary>
    public override void OnHide()
    {
        base.OnHide();

        UIUtil.ShowHideUiElement(VipBoosterEffectsPanel, flag: false, instant: false);
        vipBoosterDisplayShown = false;
    }
}
