/// <summary>
/// Labels a crafting world button with the pharma factory title when instant is set, and with the
/// booster lab title otherwise.
/// </summary>
public class WorldCraftingButton : WorldUI.WorldUIButton {

    public bool instant;

    protected override string GetButtonLabel() {
        if (instant) {
            return LocalizationManager.GetText("UI_CRAFTING_PHARMA_FACTORY_TITLE_TEXT");
        }

        return LocalizationManager.GetText("UI_CRAFTING_BOOSTER_LAB_TITLE_TEXT");
    }
}
