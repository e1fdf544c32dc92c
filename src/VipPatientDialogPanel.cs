/*
 * Adds a VIP section to the patient dialog. Refresh runs the base refresh first, then shows the
 * VIP panel with score, rewards and illness name for VIP patients and hides it for anyone else.
 */
using DoozyUI;
using TMPro;
using UnityEngine;

public class VipPatientDialogPanel : PatientDialogPanel
{
    /// <summary>
    /// Names of the DoozyUI elements this panel shows and hides, returned through DoozyUIElements.
    /// </summary>
    public static   string[]          doozyUIElements =
    {
        "vip_patient_dialog_mask",
        "vip_patient_dialog_panel",
        @"patient_dialog_rewards"
    };
    public override string[]       DoozyUIElements                       { get { return doozyUIElements; }                    }

    public          UIElement         VipPatientPanel;
    public          VipPatientScorePanel VipPatientScore;
    public          VipPatientRewardsPanel VipPatientRewards;
    public          TextMeshProUGUI   PatientIllnessName;

    public override void              Refresh               ( Patient patient )
    {
        base.Refresh(patient);
        RefreshVipPatientPanel(patient);
    }

    private void RefreshVipPatientPanel( Patient patient )
    {
        // A null patient is treated like a regular one and only hides the VIP panel.
        if (patient == null || patient.PatientClass != PatientClass.Vip)
        {
            UIUtil.ShowHideUiElement(VipPatientPanel, false, false);
            return;
        }
        // Each sub-panel and label is optional and is updated only when assigned.
        if (VipPatientScore != null)
        {
            VipPatientScore.Refresh(patient);
        }
        if (VipPatientRewards != null)
        {
            VipPatientRewards.Refresh(patient.VipData);
        }
        if (PatientIllnessName != null)
        {
            PatientIllnessName.text = patient.Illness.Name;
        }
        UIUtil.ShowHideUiElement(VipPatientPanel, true, false);
    }
}
