using DoozyUI;
using UnityEngine;

/// <summary>
/// Mirrors the shared main-UI alert flag that the cure-production and warehouse-full badges write.
/// </summary>
public class UIAlertMainButtonsList : UIAlertIcon
{
    protected override bool ShouldShow()
    {
        return HospitalAlertManager.Instance.ShouldShowMainUIAlert;
    }
}
