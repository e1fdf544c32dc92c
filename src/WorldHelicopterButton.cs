/// <summary>
/// Labels its world button with the localized helicopter title.
/// </summary>
public class WorldHelicopterButton : WorldUI.WorldUIButton {

    protected override string GetButtonLabel() {
        return LocalizationManager.GetText("UI_HELICOPTER_TITLE_TEXT");
    }
}
