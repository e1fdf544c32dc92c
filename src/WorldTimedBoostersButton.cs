public class WorldTimedBoostersButton : WorldUI.WorldUIButton {

    protected override string GetButtonLabel() {
        return LocalizationManager.GetText("UI_GLOBAL_TIMED_BOOSTERS_TITLE");
    }
}
