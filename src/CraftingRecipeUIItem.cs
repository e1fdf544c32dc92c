/*
 * Detail panel for the recipe picked in the crafting list. Init fills in the name, production
 * time, result sprite, effect stats and one widget per ingredient, then shows the panel. Each
 * ingredient widget is marked stocked or not against the player's warehouse, and repeated
 * ingredients are counted cumulatively. TryToCraft asks the research and craft manager to start
 * production on the controller's active production component; on failure it finds out why and
 * shows an info message or a missing-resources dialog.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CraftingRecipeUIItem : MonoBehaviour {
    public CraftingRecipe CurrentRecipe;
    public GameObject IngredientsListParent;
    private List<WarehouseUIItemRecipeIngredient> ingredientsDisplayItems;

    [SerializeField]
    private TextMeshProUGUI RecipeName;
    [SerializeField]
    private ResearchBoosterInfoStats ResultEffects;
    [SerializeField]
    private Image recipeResultImage;
    [SerializeField]
    private TextMeshProUGUI craftingTime;

    [SerializeField]
    private RectTransform RecipeDescPopupPosition;

    int maxCraftingIngredients = 4;

    /// <summary>
    /// Ingredient widgets are the pre-placed children of IngredientsListParent, collected once; no
    /// widgets are created later, so a recipe with more ingredients than children shows only the
    /// first ones.
    /// </summary>
    void Awake() {
        ingredientsDisplayItems = new List<WarehouseUIItemRecipeIngredient>();
        ingredientsDisplayItems.AddRange(IngredientsListParent.GetComponentsInChildren<WarehouseUIItemRecipeIngredient>());
    }

    public void Init(CraftingRecipe recipe) {
        CurrentRecipe = recipe;

        // CurrentRecipe is stored even when null, so TryToCraft and InfoButtonClicked become
        // no-ops, but the old labels stay on screen.
        if (recipe == null) {
            return;
        }

        RefreshRecipeStrings(recipe);
        RefreshRecipeResult(recipe);
        RefreshResultEffects(recipe);
        RefreshCurrentCraftingIngredients(recipe.Ingredients);
        ToggleVisibility(true);
    }

    private void RefreshRecipeStrings(CraftingRecipe recipe) {
        if (RecipeName != null) {
            string itemName = WarehouseItemDefinition.GetItemName(recipe.Result);
            RecipeName.text = itemName;
        }
        if (craftingTime != null) {
            float productionTimeSec = WarehouseItemDefinition.GetItemProductionTime(recipe.Result);
            string timeString = StringUtil.GetTimeString(productionTimeSec);
            craftingTime.text = timeString;
        }
    }

    private void RefreshRecipeResult(CraftingRecipe recipe) {
        if (recipeResultImage != null) {
            Sprite resultSprite = WarehouseItemDefinition.GetItemSprite(recipe.Result);
            recipeResultImage.sprite = resultSprite;
        }
    }

    private void RefreshResultEffects(CraftingRecipe recipe) {
        if (recipe != null && ResultEffects != null) {
            ResultEffects.Init(recipe, false);
        }
    }

    /// <summary>
    /// Hides every widget first, then fills one per ingredient in list order, up to the number of
    /// widgets.
    /// </summary>
    public void RefreshCurrentCraftingIngredients(List<WarehouseItemType> recipeIngredients) {
        for (int i = 0; i < ingredientsDisplayItems.Count; i++) {
            if (ingredientsDisplayItems[i] != null) {
                ingredientsDisplayItems[i].gameObject.SetActive(false);
            }
        }

        // Tracks how many of each ingredient type have been shown so far, so duplicates need more
        // stock than a single copy.
        var ingredientTypeToCount = new Dictionary<WarehouseItemType, int>();
        for (int i = 0; i < ingredientsDisplayItems.Count && i < recipeIngredients.Count; i++) {
            var displayItem = ingredientsDisplayItems[i];
            if (displayItem == null) {
                continue;
            }

            WarehouseItemType ingredientType = recipeIngredients[i];
            if (ingredientTypeToCount.ContainsKey(ingredientType)) {
                ingredientTypeToCount[ingredientType] += 1;
            }
            else {
                ingredientTypeToCount[ingredientType] = 1;
            }

            // For ingredients [A, A] with 1 A in stock, the first widget needs 1 and shows
            // stocked, while the second needs 2 and shows not stocked.
            bool stocked = (Warehouse.PlayerWarehouse.GetItemStocks(ingredientType) >= ingredientTypeToCount[ingredientType]);

            displayItem.Init(ingredientType);
            displayItem.SetIsStocked(stocked);
            displayItem.gameObject.SetActive(true);
        }
    }

    public void InfoButtonClicked() {
        if (CurrentRecipe != null) {
            string desc = WarehouseItemDefinition.GetItemDescription(CurrentRecipe.Result);
            UIPopup.Instance.ShowPopup(RecipeDescPopupPosition, desc, PopupDirection.Left, 250f);
        }
    }

    /// <summary>
    /// The production component comes from the crafting controller, so it must have set
    /// ActiveProduction before this is called.
    /// </summary>
    public void TryToCraft() {
        var recipe = CurrentRecipe;
        if (recipe == null) {
            return;
        }

        var production = UIController.Instance.CraftingUIController.ActiveProduction;
        // On success the ingredient widgets are redrawn because the craft changes warehouse stock.
        if (ResearchCraftManager.Instance.TryToCraft(production, recipe)) {
            RefreshCurrentCraftingIngredients(recipe.Ingredients);
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
        }
        else if (!production.IsFreeProductionSlotAvailable()) {
            string infoText = LocalizationManager.GetText("INFOMESSAGES_WAREHOUSE_TOOMANYORDERED_TEXT");
            UIController.Instance.ShowInfoMessage(infoText);
        }
        else if (!ResearchCraftManager.Instance.AreIngredientsStocked(recipe)) {
            var recipeDefinition = CraftingDefinition.GetCraftRecipeDefinition(recipe.RecipeType);
            // The dialog gets the recipe definition's full ingredient list turned into a frequency
            // dictionary; its success action tries to produce the result on the same production
            // component.
            var missing = recipeDefinition.Ingredients.FrequencyDict();
            Action successAction = () => { production.TryToProduce(recipe.Result); };
            GenericAdvisorDialog.Instance.ShowMissingResourcesDialog(0, missing, successAction, "Crafting", "CraftingStarted", recipe.RecipeType.ToString());
        }
        else if (!Warehouse.PlayerWarehouse.CanAddItem(recipe.Result, 1)) {
            string infoText = LocalizationManager.GetText("INFOMESSAGES_CRAFTING_INSUFFICIENT_STORAGE_TEXT");
            UIController.Instance.ShowInfoMessage(infoText);
        }
    }

    /// <summary>
    /// Showing and hiding go through the UIElement on this GameObject.
    /// </summary>
    public void ToggleVisibility(bool flag) {
        UIUtil.ShowHideUiElement(GetComponent<DoozyUI.UIElement>(), flag);
    }
}
