/*
 * Shows the item a recipe produces, adding its crafting time to the base card and reading its name
 * and sprite straight from the item definition.
 */
using TMPro;
using UnityEngine;

public class WarehouseUIItemRecipeResult : WarehouseUIItem {

    [SerializeField] private TextMeshProUGUI RecipeCraftTimeText;

    public override void Refresh() {
        base.Refresh();

        RefreshCraftingTime();
    }

    private void RefreshCraftingTime() {
        float productionTime = WarehouseItemDefinition.GetItemProductionTime(ItemType);
        string timeText = StringUtil.GetTimeString(productionTime);

        if (RecipeCraftTimeText != null) {
            RecipeCraftTimeText.text = timeText;
        }
    }

    protected override void RefreshItemName() {
        string itemName = WarehouseItemDefinition.GetItemName(ItemType);
        if (NameText != null) {
            NameText.text = itemName;
        }
    }

    protected override void RefreshItemImage() {
        Sprite itemSprite = WarehouseItemDefinition.GetItemSprite(ItemType);
        // The image object is activated on every refresh, whatever state it was in before.
        ItemImage.sprite = itemSprite;
        ItemImage.gameObject.SetActive(true);
    }
}
