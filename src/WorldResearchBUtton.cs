public class WorldResearchBUtton : WorldUI.WorldUIButton {

    protected override string GetButtonLabel() {
        return LocalizationManager.GetText("UI_RESEARCH_TITLE_TEXT");
    }
}
