/// <summary>
/// Labels its world button with the localized paint shop title.
/// </summary>
public class WorldPaintShopButton : WorldUI.WorldUIButton {

    protected override string GetButtonLabel() {
        return LocalizationManager.GetText("PAINT_SHOP_TITLE");
    }
}
