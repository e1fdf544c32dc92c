/*
 * Grays a recipe ingredient card out, through a GrayoutPanel on the same object, while the
 * ingredient is not stocked; without that component SetIsStocked has no effect.
 */
using UnityEngine.UI;

public class WarehouseUIItemRecipeIngredient : WarehouseUIItem {
    private GrayoutPanel grayoutPanel;

    protected override void Awake() {
        base.Awake();

        grayoutPanel = GetComponent<GrayoutPanel>();
    }

    public void SetIsStocked(bool isStocked) {
        if (grayoutPanel != null) {
            grayoutPanel.ToggleGray(!isStocked);
        }
    }
}
