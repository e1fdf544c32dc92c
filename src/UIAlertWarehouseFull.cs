using DoozyUI;
using UnityEngine;

public class UIAlertWarehouseFull : UIAlertIcon
{
    protected override bool ShouldShow()
    {
        return Warehouse.PlayerWarehouse != null && Warehouse.PlayerWarehouse.ShouldShowOverflowDialog();
    }

    protected override void ToggleDisplay(bool flag)
    {
        base.ToggleDisplay(flag);
        ResearchCraftManager research = ResearchCraftManager.Instance;
        HospitalAlertManager.Instance.ShouldShowMainUIAlert = flag
            || (Warehouse.PlayerWarehouse != null && Warehouse.PlayerWarehouse.Production != null && Warehouse.PlayerWarehouse.Production.IsAnySlotReadyToClaim())
            || (research != null && research.InstantProduction != null && research.InstantProduction.IsAnySlotReadyToClaim())
            || (research != null && research.TimedProduction != null && research.TimedProduction.IsAnySlotReadyToClaim());
    }
}
