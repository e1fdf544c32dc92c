/*
 * Drives one node of the research tree for a single serialized research type. Refresh reads
 * discovery, researchability, booster level and recipe data from ResearchCraftManager and
 * CraftingDefinition, then updates the name label, background sprite, result image, grayscale
 * material, level bar and child connections. FixedUpdate separately checks whether this type is
 * the one being researched; if it is, it swaps the background for the in-progress card and uses
 * the same LevelBar as a countdown. Clicks on the child Button pass the research type to one
 * callback installed by the owning panel.
 */
using TMPro;

using UnityEngine.UI;

using UnityEngine;

public class ResearchTreeListItem : MonoBehaviour {

    [SerializeField]
    private ResearchCraftType ResearchType;

    [SerializeField]
    private TextMeshProUGUI RecipeName;

    [SerializeField]
    private Image BgImage;

    [SerializeField]
    private Image ResultImage;

    [SerializeField]
    private Image BorderImage;

    [SerializeField]
    private Sprite UnlockedSprite;

    [SerializeField]
    private Sprite LockedSprite;

    // Event functions

    private void Start() {
        // Only the first Button found on this object or its children is wired; without one,
        // OnClick can still be called directly.
        Button button = this.GetComponentInChildren<Button>();
        if(button != null) {
            button.onClick.AddListener(this.OnClick);
        }
        // The array is private and assigned only here, so it is null at this point and the lookup
        // runs once. If Refresh runs before Start, RefreshConnection sees null and skips the
        // connections.
        if(this.researchConnection == null) {
            this.researchConnection = this.GetComponentsInChildren<ResearchTreeConnection>();
        }
    }

    [SerializeField]
    private GameObject InProgressCard;

    [SerializeField]
    private LoaderBar LevelBar;

    private ResearchTreeConnection[] researchConnection;

    private System.Action<ResearchCraftType> onClickAction;

    private void FixedUpdate() {
        // Polled every physics step rather than only on Refresh, because the remaining research
        // time changes continuously.
        this.RefreshInProgress();
    }

    // Functions

    public void Refresh() {
        this.RefreshName();
        this.RefreshBgImage();
        this.RefreshImage();
        this.RefreshConnection();
        this.RefreshLevelBar();
    }

    private void RefreshInProgress() {
        // If not being researched, hide the progress card and show the background
        if(ResearchCraftManager.Instance.ItemBeingResearched != this.ResearchType) {
            this.InProgressCard.SetActive(false);
            this.BgImage.gameObject.SetActive(true);
            return;
        }
        this.InProgressCard.SetActive(true);
        this.BgImage.gameObject.SetActive(false);
        // The fill is remaining time over total time, so the bar empties as research proceeds:
        // with a 60 second slot and 15 seconds left, the fill is 0.25. While this runs, it
        // overwrites the level text set by RefreshLevelBar, and that text comes back only when
        // Refresh runs again.
        float remainingTime = ResearchCraftManager.Instance.ResearchSlot.GetRemainingTime();
        string timeString = StringUtil.GetTimeString(remainingTime, true);
        this.LevelBar.ChangeText(timeString);
        this.LevelBar.ChangeBarFill(remainingTime / ResearchCraftManager.Instance.ResearchSlot.GetDuration());
        if(!this.LevelBar.gameObject.activeSelf) {
            this.LevelBar.gameObject.SetActive(true);
        }
    }

    // Refresh the name of the item/recipe
    private void RefreshName() {
        CraftingRecipe recipe = CraftingDefinition.GetCraftRecipeDefinition(this.ResearchType);
        if(recipe == null) {
            return;
        }
        if(this.RecipeName != null) {
            string itemName = WarehouseItemDefinition.GetItemName(recipe.Result);
            this.RecipeName.text = itemName;
        }
    }

    private void RefreshLevelBar() {
        if(this.LevelBar != null) {
            // Hide/Show if discovered
            bool discovered = ResearchCraftManager.Instance.IsRecipeDiscovered(this.ResearchType);
            if(discovered) {
                // Booster level is zero-based, so one is added for display, and the max level gets
                // the same offset: booster level 2 with max level 4 shows 3/5 and a 0.6 fill.
                int level = ResearchCraftManager.Instance.GetBoosterLevel(this.ResearchType) + 1;
                this.LevelBar.ChangeText(level + "/" + (CraftingDefinition.GetMaxLevel(this.ResearchType) + 1));
                this.LevelBar.ChangeBarFill((float)level / (float)(CraftingDefinition.GetMaxLevel(this.ResearchType) + 1));
            }
            this.LevelBar.gameObject.SetActive(discovered);
        }
    }

    private void RefreshBgImage() {
        Sprite sprite;
        bool isDiscovered = ResearchCraftManager.Instance.IsRecipeDiscovered(this.ResearchType);
        bool isResearchable = ResearchCraftManager.Instance.IsRecipeResearchable(ResearchType);
        if(isDiscovered) {
            sprite = this.UnlockedSprite;
        }
        else if(isResearchable) {
            sprite = this.LockedSprite; // Locked
        }
        else {
            sprite = this.LockedSprite;
        }
        if(this.BgImage != null) {
            this.BgImage.sprite = sprite;
            // The result image's material is set again by RefreshImage, which Refresh calls right
            // after this.
            this.ResultImage.material = this.GetImageMat();
            this.BorderImage.material = this.GetImageMat();
        }
    }

    /// <summary>
    /// Returns null, which leaves a UI Image on its default material, when the recipe is
    /// researchable or already discovered; otherwise it returns the shared grayscale material.
    /// </summary>
    private Material GetImageMat() {
        bool isResearchable = ResearchCraftManager.Instance.IsRecipeResearchable(this.ResearchType) ||
                              ResearchCraftManager.Instance.IsRecipeDiscovered(this.ResearchType);
        if(isResearchable) {
            return null;
        }
        return ResourcesManager.Instance.GrayscaleMat;
    }


    // Refresh the image for the recipe result
    private void RefreshImage() {
        if(this.ResultImage != null) {
            CraftingRecipe recipe = CraftingDefinition.GetCraftRecipeDefinition(this.ResearchType);
            if(recipe != null) {
                Sprite sprite = WarehouseItemDefinition.GetItemSprite(recipe.Result);
                this.ResultImage.sprite = sprite;
                this.ResultImage.material = this.GetImageMat();
            }
        }
    }

    private void RefreshConnection() {
        if(this.researchConnection != null) {
            for(int i = 0; i < this.researchConnection.Length; i++) {
                this.researchConnection[i].Refresh(this.ResearchType);
            }
        }
    }

    public void AddOnClickAction(System.Action<ResearchCraftType> action) {
        // Replaces any earlier callback instead of adding to it; the panel gives every item the
        // same callback.
        this.onClickAction = action;
    }

    public void OnClick() {
        this.onClickAction?.Invoke(this.ResearchType);
    }
}
