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
        HospitalAlertManager.Instance.ShouldShowMainUIAlert = flag || UIAlertCureProduction.IsAnyCureReadyToClaim();
    }
}
