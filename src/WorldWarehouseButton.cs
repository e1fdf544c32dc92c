/*
 * A world button labelled with the localized warehouse title; OnClick opens the warehouse window,
 * and the base class's visibility rules apply.
 */
using WorldUI;

public class WorldWarehouseButton : WorldUIButton
{
    protected override string GetButtonLabel()
    {
        return LocalizationManager.GetText("WAREHOUSE_UI_TITLE");
    }
    
    public void OnClick()
    {
        UISingleton<WarehouseUIController>.Instance.ToggleVisibility(true);
    }
}
