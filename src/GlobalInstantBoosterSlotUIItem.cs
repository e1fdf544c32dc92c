/*
 * UI for the instant booster slot. It shows the equipped booster's description and target
 * illnesses, and which of the boost, produce or research buttons applies. Pressing boost spends
 * one item, keeps the same type equipped and notifies the patient overview; produce and research
 * open other screens.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GlobalInstantBoosterSlotUIItem : EquipmentSlotUIItem
{
    public GameObject NoItemPanel;

    public GameObject ActivateBoostButton;

    public GameObject ProduceBoostButton;

    public GameObject ResearchBoostButton;

    public Button BoostDescButton;

    public TextMeshProUGUI EquipmentDesc;

    public TextMeshProUGUI TargetIllnessesList;

    /// <summary>
    /// Typed view of the slot passed to Init; it is null if that slot is not a
    /// GlobalInstantBoosterSlot.
    /// </summary>
    private GlobalInstantBoosterSlot boosterSlot;

    private void Awake()
    {
        if (BoostDescButton != null)
        {
            BoostDescButton.onClick.AddListener(delegate
            {
                DescButtonClicked();
            });
        }
    }

    public override void Init(IEquipmentSlot slot)
    {
        base.Init(slot);
        boosterSlot = slot as GlobalInstantBoosterSlot;
    }
    public override void Refresh()
    {
        base.Refresh();
        RefreshBoostButton();
        RefreshTargetIllnesses();
        UpdateEquipmentDesc();
    }
    private void UpdateEquipmentDesc()
    {
        if (EquipmentDesc != null)
        {
            string text = string.Empty;
            if (Slot.HasEquipment())
            {
                WarehouseItemType currentEquipment = Slot.GetCurrentEquipment();
                text = WarehouseItemDefinition.GetItemDescription(currentEquipment);
            }
            EquipmentDesc.text = text;
        }
    }
    private void RefreshTargetIllnesses()
    {
        // With no booster or no label, the list keeps its previous text.
        if (!Slot.HasEquipment() || TargetIllnessesList == null)
        {
            return;
        }
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        System.Collections.Generic.List<IllnessType> instantBoosterIllnesses = GlobalBoosterDefinition.GetInstantBoosterIllnesses(Slot.GetCurrentEquipment());
        // One illness name per line, each followed by a newline.
        for (int i = 0; i < instantBoosterIllnesses.Count; i++)
        {
            stringBuilder.Append(IllnessManager.GetIllnessByType(instantBoosterIllnesses[i]).Name);
            stringBuilder.Append("\n");
        }
        TargetIllnessesList.text = stringBuilder.ToString();
    }
    private void RefreshBoostButton()
    {
        WarehouseItemType currentEquipment = boosterSlot.GetCurrentEquipment();
        // Buttons follow recipe and stock. Discovered with stock 2 shows only boost, and
        // discovered with 0 shows only produce. Undiscovered with 0 shows only research, and
        // undiscovered with stock shows both research and boost.
        bool recipeDiscovered = ResearchCraftManager.Instance.IsRecipeDiscovered(CraftingDefinition.GetItemCraftingRecipe(boosterSlot.GetCurrentEquipment()));
        ToggleResearchButton(!recipeDiscovered);
        bool inStock = Warehouse.PlayerWarehouse.GetItemStocks(currentEquipment) > 0;
        ToggleBoostButton(inStock);
        ToggleProduceButton(!inStock && recipeDiscovered);
    }
    public void ToggleBoostButton(bool flag)
    {
        if (ActivateBoostButton != null)
        {
            ActivateBoostButton.gameObject.SetActive(flag);
        }
    }
    public void ToggleProduceButton(bool flag)
    {
        if (ProduceBoostButton != null)
        {
            ProduceBoostButton.gameObject.SetActive(flag);
        }
    }
    public void ToggleResearchButton(bool flag)
    {
        if (ResearchBoostButton != null)
        {
            ResearchBoostButton.gameObject.SetActive(flag);
        }
    }
    public void ActivateBoostButtonClicked()
    {
        if (!boosterSlot.HasEquipment())
        {
            return;
        }
        // The type is kept because ActivateBooster unequips the slot on success.
        WarehouseItemType currentEquipment = boosterSlot.GetCurrentEquipment();
        boosterSlot.ActivateBooster();
        // Re-equipping the same type keeps it selected for another use. The final Refresh
        // recomputes the buttons; for example, after the last unit is spent with the recipe
        // discovered, produce replaces boost.
        if (!boosterSlot.HasEquipment())
        {
            boosterSlot.EquipItem(currentEquipment);
        }
        if (onEquipItemAction != null)
        {
            onEquipItemAction(this);
        }
        PatientOverviewUIController componentInParent = GetComponentInParent<PatientOverviewUIController>();
        if (componentInParent != null)
        {
            componentInParent.BoosterItemActivated(currentEquipment);
        }
        AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.PatientHealed);
        Refresh();
    }
    public void ProduceBoosterButtonClicked()
    {
        // Opens the warehouse shop straight onto the pharma factory.
        UIController.Instance.WarehouseShopController.ToggleVisibility(true);
        UIController.Instance.WarehouseShopController.ShowPharmaFactory();
    }
    public void ResearchButtonClicked()
    {
        // Closes the mass cure screen before opening research.
        UIController.Instance.PatientMassCureController.ToggleVisibility(false);
        UIController.Instance.ResearchUIController.ToggleVisibility(true);
    }
    private void DescButtonClicked()
    {
        if (BoostDescButton != null)
        {
            string itemDescription = WarehouseItemDefinition.GetItemDescription(Slot.GetCurrentEquipment());
            // The popup points down from the description button and shows the current booster's
            // item description.
            UIPopup.Instance.ShowPopup(BoostDescButton.GetComponent<RectTransform>(), itemDescription, PopupDirection.Down);
        }
    }
}
