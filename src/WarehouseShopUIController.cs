/*
 * Builds and keeps up to date the shop screen where the player orders warehouse items for
 * production: one button per producible item type, one view per production slot, a button to
 * unlock another slot, and tabs that switch between production, the daily store and two crafting
 * views. Start runs Init once; Init creates the item buttons from a prefab, puts them in the order
 * of the definition comparer, and adds slot views up to the maximum. Refresh and its helpers read
 * the collections Init builds, so they depend on Init having run. A click on an item button
 * reaches OnProducableItemClick, which asks the player's warehouse production to queue the item
 * and, if that fails, picks a message that explains why. Tab methods go through ToggleDisplay and
 * the crafting controller.
 */
using TMPro;
using UnityEngine;
using System.Collections.Generic;
using System;

public class WarehouseShopUIController : MonoBehaviour
{
    public GameObject WarehouseShopWorldButton;

    public GameObject ProducableItemsParent;

    /// <summary>
    /// Keyed by item type and ordered by ProducableItemsComparer, not by enum value; the key order
    /// also sets the on-screen order of the buttons.
    /// </summary>
    private SortedDictionary<WarehouseItemType, WarehouseUIItemProducableItem> producableItems;

    public GameObject ProductionSlotsList;

    /// <summary>
    /// One view per possible slot, up to HossimSettings.MaxWarehouseProductionSlots; views beyond
    /// the warehouse's current slot count are hidden by RefreshProductionSlots.
    /// </summary>
    private List<WarehouseProductionSlotUIItem> productionSlots;

    public GameObject UnlockNewSlotButton;

    public TextMeshProUGUI UnlockNewSlotCostText;

    public GrayoutPanel UnlockNewSlotGrayout;

    public DailyStoreUIPanel DailyStorePanel;

    public DoozyUI.UIElement ProductionPanel;

    public CraftingUIController CraftingUIController;

    public GameObject BoosterLabButton;

    public GameObject PharmaFactoryButton;

    public TabButtonGroupController TabButtonGroupController;

    /// <summary>
    /// Guards Init so a second Start does not build a second set of buttons and slot views.
    /// </summary>
    private bool initialized = false;
    
    /// <summary>
    /// Names of the Doozy UI elements that ToggleVisibility shows or hides as a group.
    /// </summary>
    private static readonly string[] DoozyUIElements =
        {
            "medical_store_contents"
        };

    private void Start()
    {
        if(!initialized)
            Init();
    }

    private void Init()
    {
        CreateProducableItems();
        CreateProductionSlots();
        initialized = true;
    }

    private void CreateProducableItems()
    {
        producableItems = new SortedDictionary<WarehouseItemType, WarehouseUIItemProducableItem>(new WarehouseItemDefinition.ProducableItemsComparer());
        Action<WarehouseUIItem> itemClickAction = OnProducableItemClick;

        // disable all potential children in the scene
        WarehouseUIItem[] childItems = ProducableItemsParent.GetComponentsInChildren<WarehouseUIItem>();
        for (int i = 0; i < childItems.Length; i++)
        {
            // Only active leftovers are logged and disabled, so only the buttons created below are
            // visible; inactive children are left as they are.
            if (childItems[i].gameObject.activeSelf)
            {
                Debug.LogError("Found one active item in the warehouse shop producable items list - will disable it");
                childItems[i].gameObject.SetActive(false);
            }
        }

        // Buttons are created in the definition list's order; a duplicate type in that list would
        // make SortedDictionary.Add throw.
        List<WarehouseItemType> producableItemTypes = WarehouseItemDefinition.ProducableItems;
        for (int i = 0; i < producableItemTypes.Count; i++)
        {
            WarehouseItemType itemType = producableItemTypes[i];

            GameObject itemGameObject = Instantiate(ResourcesManager.Instance.ProducableWhItemPrefab);
            // Passing false keeps the prefab's local layout under the new parent instead of its
            // world position.
            itemGameObject.transform.SetParent(ProducableItemsParent.transform, false);

            WarehouseUIItemProducableItem item = itemGameObject.GetComponent<WarehouseUIItemProducableItem>();
            item.Init(itemType);
            item.Refresh();
            item.gameObject.SetActive(true);

            // Every button calls the same handler, which receives the clicked button and reads its
            // ItemType.
            item.AddOnClickAction(itemClickAction);

            producableItems.Add(itemType, item);
        }

        // reorder buttons, so they are in the right order
        int index = 0;
        // Example: if the list holds B then A and the comparer puts A first, A gets sibling index
        // 0 and B gets 1, so the layout follows the comparer and not the creation order.
        foreach (WarehouseItemType itemType in producableItems.Keys)
        {
            WarehouseUIItemProducableItem item = producableItems[itemType];
            item.transform.SetSiblingIndex(index++);
        }
    }

    private void CreateProductionSlots()
    {
        productionSlots = new List<WarehouseProductionSlotUIItem>();
        // Without includeInactive, only active slot views already in the scene are picked up; the
        // loop below tops the list up to the maximum.
        productionSlots.AddRange(ProductionSlotsList.GetComponentsInChildren<WarehouseProductionSlotUIItem>());

        // If the scene already holds the maximum number of views or more, nothing is created and
        // all found views are kept.
        while (productionSlots.Count < HossimSettings.MaxWarehouseProductionSlots)
        {
            GameObject productionSlotGameObject = Instantiate(ResourcesManager.Instance.WarehouseProductionSlotPrefab);
            productionSlotGameObject.transform.SetParent(ProductionSlotsList.transform, false);

            WarehouseProductionSlotUIItem productionSlot = productionSlotGameObject.GetComponent<WarehouseProductionSlotUIItem>();
            productionSlots.Add(productionSlot);
        }
    }


    public void Refresh()
    {
        RefreshProductionSlots();

        RefreshUnlockSlotButton();

        RefreshProducableItems();

        RefreshButtons();

        // NOTE: daily store not refreshed here, because it is refreshed by its own UI panel.
    }

    public void RefreshButtons()
    {
        // Both tab buttons are optional in the scene; each one is shown only while the matching
        // booster type is unlocked.
        if (PharmaFactoryButton != null)
        {
            PharmaFactoryButton.SetActive(HospitalGlobalEffects.Instance.AreInstantBoostersUnlocked());
        }

        if (BoosterLabButton != null)
        {
            BoosterLabButton.SetActive(HospitalGlobalEffects.Instance.AreTimedBoostersUnlocked());
        }
    }

    public void RefreshDailyStore()
    {
        if (DailyStorePanel != null)
        {
            DailyStorePanel.Refresh();
        }
    }

    private void RefreshProducableItems()
    {
        foreach (WarehouseItemType itemType in producableItems.Keys)
        {
            WarehouseUIItemProducableItem item = producableItems[itemType];
            // Unity's null check also skips buttons whose objects were destroyed.
            if (item != null)
            {
                item.Refresh();
            }
        }
    }

    /// <summary>
    /// Binds view i to model slot i. Example: with 5 views and 2 model slots, views 0 and 1 are
    /// bound, refreshed and shown, and views 2 to 4 are hidden.
    /// </summary>
    private void RefreshProductionSlots()
    {
        int count = 0;
        Warehouse warehouse = Warehouse.PlayerWarehouse;
        WarehouseProductionComponent productionComponent = warehouse.Production;

        // With no production component, the views keep whatever state they last had.
        if (productionComponent == null)
        {
            return;
        }

        List<WarehouseProductionSlot> slots = productionComponent.ProductionSlots;
        for (; count < productionSlots.Count; count++)
        {
            if (count < slots.Count)
            {
                productionSlots[count].Init(slots[count]);
                productionSlots[count].RefreshSlotUI();
                productionSlots[count].gameObject.SetActive(true);
            }
            else
            {
                productionSlots[count].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// When another slot can be unlocked, shows its premium price, greys the button out if the
    /// player cannot pay, and moves it to the end of its siblings; otherwise it hides the button.
    /// </summary>
    private void RefreshUnlockSlotButton()
    {
        bool canUnlockNewSlot = Warehouse.PlayerWarehouse.Production.CanUnlockNewProductionSlot();

        if (canUnlockNewSlot)
        {
            int price = Warehouse.PlayerWarehouse.Production.GetProductionSlotUnlockPrice();

            if (UnlockNewSlotGrayout != null)
            {
                UnlockNewSlotGrayout.ToggleGray(!PlayerProfile.CurrentPlayer.CanPay(price, Currency.Premium));
            }

            UnlockNewSlotCostText.text = price.ToString();
            UnlockNewSlotButton.transform.SetAsLastSibling();
            UnlockNewSlotButton.gameObject.SetActive(true);
        }
        else
        {
            UnlockNewSlotButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Queues the clicked item; on failure it checks the possible reasons in a fixed order and
    /// shows only the first that applies. Example: a level-3 player who also lacks coins clicks an
    /// item unlocked at level 5 and sees only the level message.
    /// </summary>
    private void OnProducableItemClick(WarehouseUIItem uiItem)
    {
        if (uiItem == null)
            return;

        WarehouseItemType itemType = uiItem.ItemType;

        bool added = Warehouse.PlayerWarehouse.Production.TryToProduce(itemType);
        if (added)
        {
            AudioManager.Instance.PlayRandomWhItemAddSound();
        }
        else
        {
            int price = (int)WarehouseItemDefinition.GetItemPrice(itemType);
            int unlockLevel = WarehouseItemDefinition.GetItemProductionLevel(itemType);

            if (!TutorialActionManager.CanProduceItem(itemType))
            {
                UIController.Instance.ShowInfoMessage(LocalizationManager.GetText("INFOMESSAGES_WAREHOUSE_ORDERCORRECTITEM_TEXT"));
            }
            else if (PlayerProfile.CurrentPlayer.Level < unlockLevel)
            {
                // The required level goes through GetUserDisplayLevel before it is formatted into
                // the message.
                UIController.Instance.ShowInfoMessage(String.Format(LocalizationManager.GetText("GENERIC_ALERT_LOCKED_REACHLEVEL"), PlayerProfile.GetUserDisplayLevel(unlockLevel)));
            }
            else if (!PlayerProfile.CurrentPlayer.CanPay(price, Currency.Regular))
            {
                GenericAdvisorDialog.Instance.ShowMissingCurrencyDialog(Currency.Regular);
            }
            else if (!Warehouse.PlayerWarehouse.CanAddItem(itemType, 1))
            {
                UIController.Instance.ShowInfoMessage(LocalizationManager.GetText("INFOMESSAGES_WAREHOUSE_STORAGEISFULL_TEXT"));
            }
            else
            {
                // Fallback when none of the earlier checks explains the refusal.
                UIController.Instance.ShowInfoMessage(LocalizationManager.GetText("INFOMESSAGES_WAREHOUSE_TOOMANYORDERED_TEXT"));
            }
        }
    }

    /// <summary>
    /// On success, a full Refresh updates the slot views and the unlock button's price and greyout.
    /// </summary>
    public void OnUnlockSlotButtonClick()
    {
        bool unlocked = Warehouse.PlayerWarehouse.Production.TryUnlockNewProductionSlot();

        if (unlocked)
        { // newly unlocked slot costs premium - refresh store!
            Refresh();
        }
    }

    /// <summary>
    /// Hides the main left and right buttons while the shop is shown, shows them again when it is
    /// hidden, and refreshes in both cases.
    /// </summary>
    public void ToggleVisibility(bool flag)
    {
        for (int i = 0; i < DoozyUIElements.Length; i++)
        {
            UIUtil.ShowHideUiElement(DoozyUIElements[i], flag);
        }

        UIController.Instance.ToggleMainLeftRightButtons(!flag);

        Refresh();
    }

    public void OnShow()
    {
    }

    /// <summary>
    /// Tells the global-effects controller and the patient overview controller that the crafting UI
    /// has closed.
    /// </summary>
    public void OnHide()
    {
        UIController.Instance.GlobalEffectsController.CraftingUIHidden();
        UIController.Instance.PatientMassCureController.PatientOverviewUIController.CraftingUIHidden();
    }

    /// <summary>
    /// The daily store is refreshed only when it is shown, because Refresh does not cover it.
    /// </summary>
    private void ToggleDisplay(bool showProduction, bool showDaily)
    {
        UIUtil.ShowHideUiElement(ProductionPanel, showProduction);

        DailyStorePanel.ToggleVisibility(showDaily);
        if (showDaily)
        {
            DailyStorePanel.Refresh();
        }
    }

    public void ShowProduction()
    {
        // Tab indices used here: 0 production, 1 daily store, 2 pharma factory, 3 booster lab.
        ToggleDisplay(true, false);

        this.CraftingUIController.ToggleVisibility(false);
        this.TabButtonGroupController.TabButtonClicked(0);
    }

    public void ShowDaily()
    {
        ToggleDisplay(false, true);

        this.CraftingUIController.ToggleVisibility(false);
        this.TabButtonGroupController.TabButtonClicked(1);
    }

    public void ShowBoosterLab()
    {
        ToggleDisplay(false, false);

        this.CraftingUIController.OpenCraftingTimedBoostersClicked();
        this.TabButtonGroupController.TabButtonClicked(3);
    }

    public void ShowPharmaFactory()
    {
        ToggleDisplay(false, false);

        this.CraftingUIController.OpenCraftingInstantBoostersClicked();
        this.TabButtonGroupController.TabButtonClicked(2);
    }
}
