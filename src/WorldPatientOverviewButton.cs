public class WorldPatientOverviewButton : WorldUI.WorldUIButton {

    protected override string GetButtonLabel() {
        return LocalizationManager.GetText("UI_PATIENT_OVERVIEW_PATIENT_LIST_TITLE");
    }
}
