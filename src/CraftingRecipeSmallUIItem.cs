/*
 * Small clickable recipe tile in the crafting list. Init stores a recipe and Refresh draws its
 * result sprite and warehouse stock count, and greys it out when the recipe is not discovered. A
 * click on a discovered tile runs the registered callback and then makes the tile the single
 * selected one. That selection lives in one static field shared by every tile, so choosing a tile
 * clears the highlight on the previous one.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CraftingRecipeSmallUIItem : MonoBehaviour {

    [SerializeField]
    private GameObject SelectedBg;
    [SerializeField]
    private Image ResultImage;
    [SerializeField]
    private GrayoutPanel GrayoutPanel;
    [SerializeField]
    private TextMeshProUGUI ResultWhStored;

    private Action<CraftingRecipe> onClickAction;

    public CraftingRecipe CraftingRecipe;

    private bool discovered;

    /// <summary>
    /// Shared by all instances; assigning through the property switches the highlight off on the
    /// old tile before switching it on for the new one, and assigning null only clears the
    /// highlight.
    /// </summary>
    private static CraftingRecipeSmallUIItem selectedItem;
    public static CraftingRecipeSmallUIItem SelectedItem {
        get {
            return selectedItem;
        }
        set {
            if (selectedItem!= null) {
                selectedItem.RefreshSelected(false);
            }
            selectedItem = value;
            if (selectedItem != null) {
                selectedItem.RefreshSelected(true);
            }
        }
    }

    /// <summary>
    /// The click listener is wired only when a Button sits on the same GameObject; without one the
    /// tile never reacts to clicks.
    /// </summary>
    private void Awake() {
        var button = GetComponent<Button>();
        if (button != null) {
            button.onClick.AddListener(OnClick);
        }
    }

    public void Init(CraftingRecipe recipe) {
        CraftingRecipe = recipe;
        Refresh();
    }

    public void Refresh() {
        if (CraftingRecipe == null) {
            return;
        }
        RefreshImage();
        RefreshWhStored();
        // The cached discovered flag also gates OnClick, so it stays stale until the next Refresh
        // or Init.
        discovered = ResearchCraftManager.Instance.IsRecipeDiscovered(CraftingRecipe.RecipeType);
        RefreshDiscoveredStatus(discovered);
    }

    private void RefreshImage() {
        Sprite sprite = WarehouseItemDefinition.GetItemSprite(CraftingRecipe.Result);
        if (ResultImage != null) {
            ResultImage.sprite = sprite;
        }
    }

    private void RefreshWhStored() {
        if (ResultWhStored != null) {
            int itemStocks = Warehouse.PlayerWarehouse.GetItemStocks(CraftingRecipe.Result);
            ResultWhStored.text = itemStocks.ToString();
        }
    }

    private void RefreshDiscoveredStatus(bool discovered) {
        if (GrayoutPanel != null) {
            GrayoutPanel.ToggleGray(!discovered);
        }
    }

    private void RefreshSelected(bool selected) {
        if (SelectedBg != null) {
            SelectedBg.SetActive(selected);
        }
    }

    /// <summary>
    /// Only one callback is kept: a later call replaces the earlier one, and a null action leaves
    /// the current one in place.
    /// </summary>
    public void AddOnClickAction(Action<CraftingRecipe> action) {
        if (action == null) {
            return;
        }
        onClickAction = action;
    }

    private void OnClick() {
        // Undiscovered tiles ignore clicks entirely, with no callback and no selection change.
        if (!discovered) {
            return;
        }

        if (onClickAction != null) {
            onClickAction(CraftingRecipe);
        }

        // Selection is set after the callback, so the callback still sees the previously selected
        // tile in SelectedItem.
        SelectedItem = this;
    }

}
