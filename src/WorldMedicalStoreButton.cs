/// <summary>
/// Labels its world button with the localized medical store title.
/// </summary>
public class WorldMedicalStoreButton : WorldUI.WorldUIButton {

    protected override string GetButtonLabel() {
        return LocalizationManager.GetText("UI_MEDICAL_STORE_TITLE");
    }
}
