/*
 * Adds a count line to a warehouse item card, refreshing the card first and then writing a
 * stock-against-requirement ratio or a plain count.
 */
using TMPro;

public class WarehouseUIItemWithCount : WarehouseUIItem {

    public TextMeshProUGUI ItemCountText;

    public virtual void RefreshItemCount(int stocked, int required = -1, bool prependX = true) {
        base.Refresh();

        string countText = string.Empty;

        // With a requirement, 2 stocked of 5 gives a red "2/5". Without one, 3 gives "x3", or "3"
        // when prependX is false.
        if (required > 0) {
            string textColor = (stocked < required) ? Constants.HexColorRed : Constants.HexColorWhite;

            countText = UIUtil.GetColoredText(textColor, stocked.ToString(), "/", required.ToString());
        } else {
            string xString = prependX ? "x" : string.Empty;
            countText = xString + stocked;
        }

        ItemCountText.text = countText;
    }
}
