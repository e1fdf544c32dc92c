using DoozyUI;
using UnityEngine;

public class UIAlertCureProduction : UIAlertIcon
{
    protected override bool ShouldShow()
    {
        return IsAnyCureReadyToClaim();
    }

    /// <summary>
    /// True while a warehouse, instant or timed production slot holds a cure to claim.
    /// </summary>
    public static bool IsAnyCureReadyToClaim()
    {
        bool shouldShow = false;
        if(Warehouse.PlayerWarehouse != null && Warehouse.PlayerWarehouse.Production != null && Warehouse.PlayerWarehouse.Production.IsAnySlotReadyToClaim())
        {
            shouldShow = true;
        }
        else if(ResearchCraftManager.Instance != null && ResearchCraftManager.Instance.InstantProduction != null && ResearchCraftManager.Instance.InstantProduction.IsAnySlotReadyToClaim())
        {
            shouldShow = true;
        }
        else if (ResearchCraftManager.Instance != null && ResearchCraftManager.Instance.TimedProduction != null && ResearchCraftManager.Instance.TimedProduction.IsAnySlotReadyToClaim())
        {
            shouldShow = true;
        }
        return shouldShow;
    }

    protected override void ToggleDisplay(bool flag)
    {
        base.ToggleDisplay(flag);
        HospitalAlertManager.Instance.ShouldShowMainUIAlert = flag || (Warehouse.PlayerWarehouse != null && Warehouse.PlayerWarehouse.ShouldShowOverflowDialog());
    }
}
