/// <summary>
/// Labels its world button with the localized ambulance title.
/// </summary>
public class WorldAmbulanceButton : WorldUI.WorldUIButton {

    protected override string GetButtonLabel() {
        return LocalizationManager.GetText("UI_AMBULANCE_TITLE_TEXT");
    }
}
