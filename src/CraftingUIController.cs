/*
 * Main crafting screen controller. The open handlers choose the timed or instant production
 * component as ActiveProduction, check its lock overlay, and only when unlocked refresh and show
 * the contents. Refresh syncs the pre-placed production-slot widgets with the component's slots,
 * rebuilds the recipe list from pooled tiles, and updates the unlock-slot button. Clicking a
 * recipe tile loads it into RecipeUI; the craft button forwards to RecipeUI, which reads
 * ActiveProduction from here, and then refreshes. Both the selected tile and ActiveProduction are
 * shared state that other classes read.
 */
using System;
using System.Collections.Generic;
using DoozyUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CraftingUIController : MonoBehaviour {

    public UIElement ContentsPanel;

    private List<CraftingProductionSlotUIItem> productionSlots;
    [SerializeField]
    private GameObject productionSlotsList;

    public GameObject WorldCraftingButton;
    public CraftingRecipeUIItem RecipeUI;
    public GameObject RecipesListParent;
    private List<CraftingRecipeSmallUIItem> discoveredRecipesItems;

    public CraftingResearchLockedPanel InstantLockedPanel;
    public CraftingResearchLockedPanel TimedLockPanel;
    public GameObject UnlockNewSlotButton;
    public TextMeshProUGUI UnlockNewSlotCostText;

    /// <summary>
    /// Read by CraftingRecipeUIItem when crafting; most methods do nothing while it is null.
    /// </summary>
    public WarehouseProductionComponent ActiveProduction;

    /// <summary>
    /// Recipe tiles are created on demand, while production-slot widgets must already exist under
    /// productionSlotsList.
    /// </summary>
    void Start() {
        discoveredRecipesItems = new List<CraftingRecipeSmallUIItem>();
        CreateProductionSlots();
    }

    private void CreateProductionSlots() {
        productionSlots = new List<CraftingProductionSlotUIItem>();
        productionSlots.AddRange(productionSlotsList.GetComponentsInChildren<CraftingProductionSlotUIItem>());
    }

    private void CreateDiscoveredRecipeItem(CraftingRecipe recipe) {
        if (recipe == null) {
            return;
        }

        Action<CraftingRecipe> onClickAction = DiscoveredRecipeItemClicked;
        // New tiles come from a prefab held by ResourcesManager and are parented with
        // worldPositionStays false, so they take the list's layout.
        GameObject recipeItem = Instantiate(ResourcesManager.Instance.DiscoveredRecipeWhItemPrefab);
        recipeItem.transform.SetParent(RecipesListParent.transform, false);

        var item = recipeItem.GetComponent<CraftingRecipeSmallUIItem>();
        item.Init(recipe);
        item.AddOnClickAction(onClickAction);
        discoveredRecipesItems.Add(item);
    }

    /// <summary>
    /// Nothing refreshes until an open handler has set ActiveProduction.
    /// </summary>
    public void Refresh() {
        if (ActiveProduction == null) {
            return;
        }

        RefreshProductionSlots();
        var currentRecipe = RecipeUI.CurrentRecipe;
        RefreshDiscoveredRecipesList();
        RefreshUnlockSlotButton();
    }

    /// <summary>
    /// The cost turns red when the player cannot pay the premium price, and the button moves to the
    /// end of its parent so it sits after the slots.
    /// </summary>
    private void RefreshUnlockSlotButton() {
        var canUnlock = ActiveProduction.CanUnlockNewProductionSlot();
        if (canUnlock) {
            var slotPrice = ActiveProduction.GetProductionSlotUnlockPrice();
            var color = PlayerProfile.CurrentPlayer.CanPay(slotPrice, Currency.Premium) ? Constants.HexColorWhite : Constants.HexColorRed;
            UnlockNewSlotCostText.text = UIUtil.GetColoredText(color, slotPrice.ToString());
            UnlockNewSlotButton.transform.SetAsLastSibling();
            UnlockNewSlotButton.gameObject.SetActive(true);
        }
        else {
            UnlockNewSlotButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// With 5 slot widgets and 3 production slots, widgets 0 to 2 are bound and shown and 3 to 4
    /// are hidden; slots beyond the widget count are never shown.
    /// </summary>
    private void RefreshProductionSlots() {
        int i = 0;

        var production = ActiveProduction;
        if (production == null) {
            return;
        }

        var slots = production.ProductionSlots;
        for (; i < productionSlots.Count; i++) {
            if (i < slots.Count) {
                productionSlots[i].Init(slots[i]);
                productionSlots[i].RefreshSlotUI();
                productionSlots[i].gameObject.SetActive(true);
            }
            else {
                productionSlots[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Tiles are pooled: existing ones are reused in order, new ones are created only when the list
    /// outgrows the pool, and leftovers are hidden rather than destroyed.
    /// </summary>
    private void RefreshDiscoveredRecipesList() {
        int index = 0;

        var recipesList = GetCraftingRecipesList();
        for (int i = 0; i < recipesList.Count; i++) {
            var recipe = recipesList[i];
            if (index >= discoveredRecipesItems.Count) {
                CreateDiscoveredRecipeItem(recipe);
            }
            else {
                var item = discoveredRecipesItems[index];
                item.Init(recipe);
                item.gameObject.SetActive(true);
            }
            index++;
        }

        for (; index < discoveredRecipesItems.Count; index++) {
            var item = discoveredRecipesItems[index];
            item.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only recipes whose result the active production can make are kept; with no active production
    /// the list is empty.
    /// </summary>
    private List<CraftingRecipe> GetCraftingRecipesList() {
        var recipesList = new List<CraftingRecipe>();
        foreach (var craftType in CraftingDefinition.ResearchCraftDefinitions.Keys) {
            var recipe = ResearchCraftManager.GetCraftingRecipe(craftType);
            if (ActiveProduction == null || !ActiveProduction.CanProduceItem(recipe.Result)) {
                continue;
            }
            recipesList.Add(recipe);
        }
        // Discovered recipes come first, then ascending unlock level, then recipe type; for
        // example, an undiscovered level 2 recipe sorts after a discovered level 10 one.
        recipesList.Sort((r1, r2) => {
            bool r1Discovered = ResearchCraftManager.Instance.IsRecipeDiscovered(r1.RecipeType);
            bool r2Discovered = ResearchCraftManager.Instance.IsRecipeDiscovered(r2.RecipeType);
            if (r1Discovered == r2Discovered) {
                if (r1.UnlockLevel.CompareTo(r2.UnlockLevel) == 0) {
                    return r1.RecipeType.CompareTo(r2.RecipeType);
                }
                return r1.UnlockLevel.CompareTo(r2.UnlockLevel);
            }

            if (r1Discovered) {
                return -1;
            }
            else {
                return 1;
            }
        });
        return recipesList;
    }

    /// <summary>
    /// Refreshes after every attempt, successful or not, so slots and stock counts stay current.
    /// </summary>
    public void CraftButtonClicked() {
        RecipeUI.TryToCraft();
        Refresh();
    }

    /// <summary>
    /// Tiles only invoke this for discovered recipes, since undiscovered tiles ignore clicks.
    /// </summary>
    private void DiscoveredRecipeItemClicked(CraftingRecipe recipe) {
        if (recipe == null) {
            return;
        }

        RecipeUI.Init(recipe);
        Refresh();
    }

    /// <summary>
    /// A pending research tutorial takes over and stops the screen from opening.
    /// </summary>
    public void OpenCraftingTimedBoostersClicked() {
        if (TutorialActionManager.CheckResearchTutorialStart()) {
            return;
        }

        // ActiveProduction switches even when the production turns out to be locked, and the other
        // lock overlay is hidden so only one can show.
        ActiveProduction = ResearchCraftManager.Instance.TimedProduction;
        bool locked = TimedLockPanel.RefreshCraftingLockedPanel(ActiveProduction);
        InstantLockedPanel.ToggleVisibility(false);

        if (locked) {
            return;
        }

        Refresh();
        ToggleVisibility(true);
    }

    public void OpenCraftingInstantBoostersClicked() {
        if (TutorialActionManager.CheckResearchTutorialStart()) {
            return;
        }

        // Mirrors the timed handler with the instant production and its own lock overlay.
        ActiveProduction = ResearchCraftManager.Instance.InstantProduction;
        bool locked = InstantLockedPanel.RefreshCraftingLockedPanel(ActiveProduction);
        TimedLockPanel.ToggleVisibility(false);

        if (locked) {
            return;
        }

        Refresh();
        ToggleVisibility(true);
    }

    /// <summary>
    /// The screen refreshes only when the unlock succeeded.
    /// </summary>
    public void UnlockNewSlotClicked() {
        if (ActiveProduction == null) {
            return;
        }

        var unlocked = ActiveProduction.TryUnlockNewProductionSlot();
        if (unlocked) {
            Refresh();
        }
    }

    /// <summary>
    /// Hiding the contents also hides both lock overlays; showing leaves them untouched.
    /// </summary>
    public void ToggleVisibility(bool flag) {
        UIUtil.ShowHideUiElement(ContentsPanel, flag);

        if (!flag) {
            InstantLockedPanel.ToggleVisibility(false);
            TimedLockPanel.ToggleVisibility(false);
        }
    }

    public void OnShow() {
        Refresh();

        if (RecipesListParent != null) {
            var scroll = RecipesListParent.GetComponentInParent<ScrollRect>();
            if (scroll != null) {
                // A normalized vertical position of 1 scrolls the recipe list to the top.
                scroll.verticalNormalizedPosition = 1f;
            }
        }

        // The detail panel starts hidden until a recipe tile is clicked.
        RecipeUI.ToggleVisibility(false);
    }

    public void OnHide() {
        // Clears the shared static selection, which also removes the highlight from the last
        // selected tile.
        CraftingRecipeSmallUIItem.SelectedItem = null;
        RecipeUI.ToggleVisibility(false);
    }
}
