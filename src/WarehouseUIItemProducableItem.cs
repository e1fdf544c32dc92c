/*
 * Shows a producible warehouse item card. It either reports the level needed to unlock the item
 * or, once the player's level reaches the item's production level, its price, current stock and
 * production time. Refresh runs the shared base refresh first and then sets the lock panels. It
 * fills the three detail texts only when the item is unlocked, so a locked card keeps whatever
 * detail text it had before. CanClick repeats the same level test, so a locked card ignores
 * clicks.
 */
using TMPro;
using UnityEngine;

public class WarehouseUIItemProducableItem : WarehouseUIItem {

    //time needed to produce to item
    public TextMeshProUGUI ProductionTimeText;
    //price to produce the item in Regular currency
    public TextMeshProUGUI PriceText;
    //amount we have stocked
    public TextMeshProUGUI StoredText;
    //parent of stored text
    public GameObject StoredTextPanel;

    //display when the item is locked since the player level is not high enough
    public GameObject LockedPanel;
    //the text for when the item is locked to tell player at what level the item will be unlocked
    public TextMeshProUGUI LockedText;

    //displayed when the item is unlocked and available to produce
    public GameObject UnlockedPanel;

    public override void Refresh() {
        base.Refresh();

        int productionLevel = WarehouseItemDefinition.GetItemProductionLevel(ItemType);
        // The item is locked while the player's level is strictly below its production level: at
        // level 4 an item needing level 5 is locked, and at level 5 it is open.
        bool locked = PlayerProfile.CurrentPlayer.Level < productionLevel;

        UpdateLockedDisplay(locked, productionLevel);

        if (!locked) {
            RefreshItemPrice();
            RefreshStoredText();
            RefreshProductionTime();
        }
    }

    private void RefreshItemPrice() {
        // The definition price is cast to int before formatting, which drops any fraction.
        int itemPrice = (int)WarehouseItemDefinition.GetItemPrice(ItemType);

        string moneyForDisplay = UIUtil.GetMoneyBasedColoredText(itemPrice, Currency.Regular);

        if (PriceText != null) {
            PriceText.text = moneyForDisplay;
        }
    }

    private void RefreshStoredText() {
        // Stock is written only when a player warehouse exists; otherwise the text keeps its
        // previous value and visibility.
        if (StoredText != null && Warehouse.PlayerWarehouse != null) {
            int numStocked = Warehouse.PlayerWarehouse.GetItemStocks(ItemType);

            StoredText.text = numStocked.ToString();
            StoredText.gameObject.SetActive(true);
        }
    }

    private void RefreshProductionTime() {
        float itemProductionTime = WarehouseItemDefinition.GetItemProductionTime(ItemType);

        string timeForDisplay = StringUtil.GetTimeString(itemProductionTime);

        if (ProductionTimeText != null) {
            ProductionTimeText.text = timeForDisplay;
        }
    }

    private void UpdateLockedDisplay(bool isLocked, int unlockLevel) {
        if (LockedPanel != null)
            LockedPanel.gameObject.SetActive(isLocked);

        if (isLocked && LockedText != null) {
            // The localized template gets the level converted by
            // PlayerProfile.GetUserDisplayLevel, not the raw production level.
            string lockedText = string.Format(LocalizationManager.GetText("GENERIC_ALERT_LOCKED_REACHLEVEL"), PlayerProfile.GetUserDisplayLevel(unlockLevel));
            LockedText.text = lockedText;
        }

        if (UnlockedPanel != null)
            UnlockedPanel.gameObject.SetActive(!isLocked);
    }

    protected override bool CanClick() {
        int productionLevel = WarehouseItemDefinition.GetItemProductionLevel(ItemType);
        bool locked = PlayerProfile.CurrentPlayer.Level < productionLevel;

        return !locked;
    }
}
