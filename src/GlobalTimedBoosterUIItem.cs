/*
 * Shows the card for one booster type in the booster selection list. Refresh treats the booster as
 * discovered when its crafting recipe is discovered, and uses that to choose the locked or
 * unlocked panel and to allow clicks. It also shows the description, the duration for the current
 * booster level and the booster effects. It shows either the activate or the craft button,
 * depending on warehouse stock. The buttons open the booster lab or research, or apply the booster
 * through the global effects controller, which works on the selected slot.
 */
using DG.Tweening;
using DoozyUI;
using TMPro;
using UnityEngine;

public class GlobalTimedBoosterUIItem : EquipmentUIItem
{
    [SerializeField]
    private GlobalTimedBoosterEffectsPanel BoosterEffects;

    [SerializeField]
    private GameObject ActivateBoostButton;
    [SerializeField]
    private GameObject CraftBoostButton;
    [SerializeField]
    private TextMeshProUGUI DurationText;

    [SerializeField]
    private GameObject LockedPanel;
    [SerializeField]
    private GameObject UnlockedPanel;

    /// <summary>
    /// Written only by Refresh and read by CanClick, so clicks are refused until the first Refresh
    /// finds the recipe discovered.
    /// </summary>
    private bool itemDiscovered = false;

    public override void Refresh()
    {
        base.Refresh();
        // Discovery is taken from the booster's crafting recipe in research, not from the
        // warehouse item itself.
        ResearchCraftType recipeType = CraftingDefinition.GetItemCraftingRecipe(this.ItemType);
        itemDiscovered = ResearchCraftManager.Instance.IsRecipeDiscovered(recipeType);

        ToggleLockedPanel(!itemDiscovered);
        RefreshBottomText(WarehouseItemDefinition.GetItemDescription(ItemType));
        RefreshDuration();
        ToggleBoosterActionButtons();

		if (BoosterEffects != null) 
        {
			BoosterEffects.ShowBoosterEffects (ItemType);
		}
    }

    private void RefreshDuration()
    {
        if (DurationText != null)
        {
			// The duration grows with the booster's research level, so this text changes after
			// research even when stock stays the same.
			int level = ResearchCraftManager.Instance.GetBoosterLevel(ItemType);
			float seconds = GlobalBoosterDefinition.GetTimedBoosterDuration(ItemType, level);
			DurationText.text = StringUtil.GetTimeString(seconds,false);
        }
    }

    protected override void UpdateImagesMaterial()
    {
        
    }

    protected override bool CanClick()
    {
        return itemDiscovered;
    }

    private void ToggleLockedPanel(bool isLocked)
    {
        if (LockedPanel != null)
        {
            LockedPanel.SetActive(isLocked);
        }
        if (UnlockedPanel != null)
        {
            UnlockedPanel.SetActive(!isLocked);
        }
    }

    private void ToggleBoosterActionButtons()
    {
        // Any stock above zero counts as crafted; with zero stock the craft button replaces the
        // activate button.
        bool itemIsCrafted = Warehouse.PlayerWarehouse.GetItemStocks(ItemType) > 0;
        if (ActivateBoostButton != null)
        {
            ActivateBoostButton.SetActive(itemIsCrafted);
        }
        if (CraftBoostButton != null)
        {
            CraftBoostButton.SetActive(!itemIsCrafted);
        }
    }

    public override void UpdateStoredText(int stocked)
    {
        if (StoredText != null)
        {
            // Shows the bare stock count with no other formatting.
            StoredText.text = stocked.ToString();
        }
    }

    public void OnProduceButtonClick()
    {
        UIController.Instance.WarehouseShopController.ToggleVisibility(true);
        UIController.Instance.WarehouseShopController.ShowBoosterLab();
    }

    public void OnApplyButtonClick()
    {
        // Applying goes to whichever slot is currently selected; Refresh afterwards redraws the
        // buttons and stored count after the attempt.
        UIController.Instance.GlobalEffectsController.TryToApplyBooster(this.ItemType);
        Refresh();
    }

    public void GoToResearchButtonClick()
    {
        UIController.Instance.ResearchUIController.ToggleVisibility(true);
    }
}
