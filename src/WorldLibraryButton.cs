/// <summary>
/// Labels the world library button and opens the patient library panel when it is clicked.
/// </summary>
public class WorldLibraryButton : WorldUI.WorldUIButton {

    protected override string GetButtonLabel() {
        return LocalizationManager.GetText("UI_LIBRARY_LIBRARY_HEADLINE");
    }

    public void OnClick() {
        UISingleton<PatientLibraryPanel>.Instance.ToggleVisibility(true);
    }
}
