/*
 * One item card in an equipment or booster list: the warehouse item's name and picture (from
 * WarehouseUIItem), how many the warehouse holds, a line of text under the card and a selected
 * state. With none in stock the picture is greyed out. Subclasses change how the stock, the
 * selection and the picture are drawn and when a click counts.
 */
using TMPro;
using UnityEngine;

public class EquipmentUIItem : WarehouseUIItem
{
    public TextMeshProUGUI StoredText;
    public TextMeshProUGUI BottomText;
    public GameObject SelectedHighlight;

    public override void Refresh()
    {
        base.Refresh();
        UpdateStoredText(GetStock());
        UpdateImagesMaterial();
    }

    protected int GetStock()
    {
        if (ItemType == WarehouseItemType.NONE)
        {
            return 0;
        }
        return Warehouse.PlayerWarehouse.GetItemStocks(ItemType);
    }

    public virtual void UpdateStoredText(int stocked)
    {
        if (StoredText != null)
        {
            StoredText.text = UIUtil.GetColoredText(stocked > 0 ? Constants.HexColorWhite : Constants.HexColorRed, stocked.ToString());
        }
    }

    protected void RefreshBottomText(string text)
    {
        if (BottomText != null)
        {
            BottomText.text = text;
        }
    }

    public virtual void RefreshSelected(bool selected)
    {
        if (SelectedHighlight != null)
        {
            SelectedHighlight.SetActive(selected);
        }
    }

    protected virtual void UpdateImagesMaterial()
    {
        if (ItemImage != null)
        {
            ItemImage.material = GetStock() > 0 ? null : ResourcesManager.Instance.GrayscaleMat;
        }
    }
}
