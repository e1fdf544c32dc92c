using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Used on the ground of the factory, represents a single locked or unlocked production slot.
/// </summary>
public class ProductionSlotWorldItem : MonoBehaviour
{
    // These variables can be set from the editor but in case they are not defined we will search
    // the gameobject for the appropriate transforms by name
    [SerializeField] public GameObject LockedSlotDisplay;
    [SerializeField] public GameObject UnlockedSlotDisplay;
    [SerializeField] public GameObject BoxDisplay;
    public WarehouseProductionType ProductionType;

    private WarehouseProductionComponent prodComponent
    {
        get
        {
            switch (ProductionType)
            {
                case WarehouseProductionType.CraftSlots:
                    if (Warehouse.PlayerWarehouse != null)
                    {
                        return Warehouse.PlayerWarehouse.Production;
                    }
                    break;
                case WarehouseProductionType.InstantBoosters:
                    if (ResearchCraftManager.Instance != null)
                    {
                        return ResearchCraftManager.Instance.InstantProduction;
                    }                    
                    break;
                case WarehouseProductionType.TimedBoosters:
                    if (ResearchCraftManager.Instance != null)
                    {
                        return ResearchCraftManager.Instance.TimedProduction;
                    }
                    break;
            }
            
            return null;
        }
    }

    private WarehouseProductionSlot prodSlot
    {
        get
        {
            if (prodComponent == null)
            {
                return null;
            }

            int index = transform.GetSiblingIndex();
            return prodComponent.GetSlot(index);
        }
    }

    void Start()
    {
        // Add on click method to the buttons
        Button button = GetComponentInChildren<Button>();
        if (button != null)
        {
            button.onClick.AddListener(OnClick);    
        }

        // Find our UI transform elements if they werent set from the editor
        if (LockedSlotDisplay == null)
        {
            Transform locked = transform.FindDeepChild("locked");
            if (locked != null)
            {
                LockedSlotDisplay = locked.gameObject;
            }
        }

        if (UnlockedSlotDisplay == null)
        {
            Transform unlocked= transform.FindDeepChild("unlocked");
            if (unlocked != null)
            {
                UnlockedSlotDisplay = unlocked.gameObject;
            }
        }

        if (BoxDisplay == null)
        {
            Transform box = transform.FindDeepChild("item_box");
            if (box != null)
            {
                BoxDisplay = box.gameObject;
            }
        }
    }

    void OnMouseUpAsButton()
    {
        OnClick();
    }

    void FixedUpdate()
    {
        Refresh(prodSlot);
    }

    /// <summary>
    /// Updates all the UI of this production slot.
    /// </summary>
    public void Refresh(WarehouseProductionSlot slot)
    {
        bool isLocked = slot == null;
        bool itemReady = slot != null && slot.CanClaimItem();
        RefreshDisplay(isLocked, itemReady);
    }

    private void RefreshDisplay(bool locked, bool itemReady)
    {
        if (LockedSlotDisplay != null)
        {
            LockedSlotDisplay.SetActive(locked);
        }
        if (UnlockedSlotDisplay != null)
        {
            UnlockedSlotDisplay.SetActive(!locked);
        }
        if (BoxDisplay != null)
        {
            BoxDisplay.SetActive(itemReady && !GameStateManager.IsVisitingHospital);
        }
    }

    public void OnClick()
    {
        // Can't interact with the world while visiting the hospital
        if (GameStateManager.IsVisitingHospital)
        {
            return;
        }

        WarehouseProductionSlot productionSlot = prodSlot;
        if (productionSlot != null && productionSlot.CanClaimItem())
        {
            Sprite boxSprite = WarehouseItemDefinition.GetItemSprite(productionSlot.ItemType);
            if (TryToClaim())
            {
                Vector3 position = transform.position;
                float scale = 1.0f;
                if (ProductionType == WarehouseProductionType.InstantBoosters || ProductionType == WarehouseProductionType.TimedBoosters)
                {
                    scale = 2.5f;
                }
                VFXManager.Instance.CreateWorldSpriteUpParticle(position, boxSprite, scale);

                VFXManager.Instance.CreateWorldParticles(transform.position + new Vector3(0.0f, 1.0f, 0.0f), WorldVFXType.StarBlueBlast);
            }
        }
    }

    /// <summary>
    /// Attempts to pull the item out of this production slot and into the warehouse stock.
    /// </summary>
    public bool TryToClaim()
    {
        WarehouseProductionSlot productionSlot = prodSlot;
        if (productionSlot == null)
        {
            return false;
        }

        bool claimed = productionSlot.ClaimItem();
        if (claimed)
        {
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
            return true;
        }
        
        bool canAdd = Warehouse.PlayerWarehouse.CanAddItem(productionSlot.ItemType, 1);
        // The claim item failed and its not because the inventory is full, then show fail message.
        if (!canAdd)
        {
            UIController.Instance.ShowInfoMessage(LocalizationManager.GetText("ITEMS_PURCHASE_WAREHOUSEFULL_TEXT"));
        }
        
        return false;
    }
}
