/*
 * Adds a dialog option that lets the player hand a patient a set of warehouse items to clear the
 * blocker. Choosing the option checks the player warehouse. With enough stock, the items are
 * removed and the success steps run at once. Otherwise a missing-resources dialog opens with a
 * callback that runs the success steps later and reports the option to the VIP or regular patient
 * dialog panel.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

public class PatientItemsDialogBlocker : PatientDialogBlocker
{
    public Dictionary<WarehouseItemType, int> RequiredItems;
    /// <summary>
    /// Entries are copied into a new dictionary, so later edits to the caller's dictionary do not
    /// change what this blocker asks for; a null requiredItems throws here.
    /// </summary>
    public PatientItemsDialogBlocker(string reason, RewardItem rewards, Dictionary<WarehouseItemType, int> requiredItems) : base(reason, rewards)
    {
        RequiredItems = new Dictionary<WarehouseItemType, int>();

        foreach(var warehouseItemType in requiredItems.Keys)
        {
            RequiredItems[warehouseItemType] = requiredItems[warehouseItemType];
        }
    }

    protected override void InitDialogOptions()
    {
        base.InitDialogOptions();

        // The option is built with a placeholder action that returns true. The real action below
        // refers to giveCuresOption, so it can only capture the option once it exists; it replaces
        // the placeholder before the option is added.
        var giveCuresOption = new DialogOption("UI_SPECREQUEST_BUTTON_GIVECURES_TEXT", "UI_SPECREQUEST_RESULT_SUCCESS_TEXT", true, (Patient patient) =>
        {
            return true;
        }, null);
        System.Func<Patient, bool> giveCuresOptionAction = (Patient patient) =>
        {
            if(RequiredItemsCheck())
            {
                TakeRequiredItems();
                SuccessfulOptionSelected(patient);
                UnityEngine.Analytics.Analytics.CustomEvent("PatientGivenCures");
                QuestManager.PatientGivenCures();
                return true;
            }
            else
            {
                // This runs only if the player confirms the missing-resources dialog. It repeats
                // the success steps and then hands the same option to whichever panel matches the
                // patient's class.
                System.Action confirmedAction = () =>
                {
                    SuccessfulOptionSelected(patient);
                    UnityEngine.Analytics.Analytics.CustomEvent("PatientGivenCures");
                    QuestManager.PatientGivenCures();
                    if (patient.PatientClass == PatientClass.Vip)
                    {
                        UIController.Instance.VipPatientDialogPanel.DialogOptionSelected(giveCuresOption);
                    }
                    else
                    {
                        UIController.Instance.PatientDialogPanel.DialogOptionSelected(giveCuresOption);
                    }
                };
                GenericAdvisorDialog.Instance.ShowMissingResourcesDialog(0, RequiredItems, confirmedAction, "Patient", "PatientGivenCures");
                // Returning false means the option did not complete here; completion is left to
                // confirmedAction.
                return false;
            }
        };
        giveCuresOption.OptionAction = giveCuresOptionAction;
        AddDialogOption(giveCuresOption);
    }

    public bool RequiredItemsCheck()
    {
        return Warehouse.PlayerWarehouse.ItemStockCheck(RequiredItems);
    }

    void TakeRequiredItems()
    {
        Warehouse.PlayerWarehouse.RemoveItems(RequiredItems);
    }
}
