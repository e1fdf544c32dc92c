/*
 * Fills a detail card for one item type from the item definitions and the player's current stock;
 * each image, text and panel is optional and skipped when not assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class WarehouseUIItemInfoCard : MonoBehaviour
{
    public Image ImageIcon;
    public TextMeshProUGUI NameText;
    public TextMeshProUGUI DescriptionText;
    public TextMeshProUGUI ItemTypeText;
    public WarehouseItemEffectsPanel EffectsPanel;
    public TextMeshProUGUI StoredCountText;

    public void Init(WarehouseItemType itemType)
    {
        if (ImageIcon != null)
        {
            ImageIcon.sprite = WarehouseItemDefinition.GetItemSprite(itemType);
        }

        if (NameText != null)
        {
            NameText.text = WarehouseItemDefinition.GetItemName(itemType);
        }

        if (ItemTypeText != null)
        {
            string itemTypeDesc = WarehouseItemDefinition.GetItemTypeDesc(itemType);
            ItemTypeText.text = itemTypeDesc;
        }

        if (DescriptionText != null)
        {
            DescriptionText.text = WarehouseItemDefinition.GetItemDescription(itemType);
        }

        if (StoredCountText != null)
        {
            string storedText = LocalizationManager.GetText("ROOM_MISC_STORED_TEXT");
            // The localized template receives the player warehouse's stock of this type as its
            // first format argument.
            string formatted = string.Format(storedText, Warehouse.PlayerWarehouse.GetItemStocks(itemType));
            StoredCountText.text = formatted;
        }

        if (EffectsPanel != null)
        {
            // The effects panel fills itself from the item type.
            EffectsPanel.Refresh(itemType);
        }
    }
}
