/*
 * Shows a VIP booster's count through the localized ITEMS_YOUOWN_TEXT template, ignoring required
 * and prependX and skipping the base refresh.
 */
using TMPro;

public class WarehouseUIItemVipBooster : WarehouseUIItemWithCount {

    public override void RefreshItemCount(int stocked, int required = -1, bool prependX = true) {

        if (ItemCountText != null) {
            var ownText = LocalizationManager.GetText("ITEMS_YOUOWN_TEXT");
            var textToShow = string.Format(ownText, stocked);
            ItemCountText.text = textToShow;
        }
    }
}
