/// <summary>
/// UI shortcuts shared by several screens.
/// </summary>
public class GeneralUIHelpers
{
    /// <summary>
    /// Opens the warehouse store on its production tab.
    /// </summary>
    public static void GoToWarehouseStore()
    {
        UIController.Instance.WarehouseShopController.ToggleVisibility(true);
        UIController.Instance.WarehouseShopController.ShowProduction();
    }

    /// <summary>
    /// Selects the staff member in the hospital as if tapped, the camera brought over them.
    /// </summary>
    public static void SelectPerson(Staff staff)
    {
        if (staff == null)
        {
            return;
        }

        GameController.Instance.DetailsTapped(staff);
        UIController.Instance.UpdateUIState();
        CameraManager.Instance.AnimateCameraOverTarget(staff.Position);
    }
}
