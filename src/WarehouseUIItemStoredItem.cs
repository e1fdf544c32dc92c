/*
 * Represents one warehouse storage slot as a clickable card, with a single static selection shared
 * by all such cards. RefreshFromSlot loads the slot's item and count, or blanks the card for a
 * missing or empty slot. Clicking a filled card makes it the selected one. The SelectedItem setter
 * turns off the old card's glow before lighting the new one, so at most one card glows at a time,
 * and setting null clears it.
 */
using TMPro;
using UnityEngine;

public class WarehouseUIItemStoredItem : WarehouseUIItem {

    [SerializeField] private TextMeshProUGUI StoredText;

    public WarehouseStorageSlot StorageSlot;

    [SerializeField]
    private GameObject SelectedGlow;

    public static WarehouseUIItemStoredItem SelectedItem {
        get { return selectedItem; }
        set {
            if (selectedItem != null) {
                selectedItem.ToggleSelected(false);
            }

            selectedItem = value;

            if (selectedItem != null) {
                selectedItem.ToggleSelected(true);
            }
        }
    }
    private static WarehouseUIItemStoredItem selectedItem;

    public void RefreshFromSlot(WarehouseStorageSlot slot) {
        StorageSlot = slot;

        // Null and empty slots become NONE, which also makes CanClick false, so they can never be
        // selected.
        if (slot == null || slot.IsEmpty) {
            Init(WarehouseItemType.NONE);

            if (StoredText != null) {
                StoredText.text = string.Empty;
            }
        } else {
            Init(slot.ItemType);

            if (StoredText != null) {
                StoredText.text = slot.Count.ToString();
            }
        }

    }

    public override void OnClick() {
        if (!CanClick()) {
            return;
        }

        base.OnClick();
        SelectedItem = this;
    }

    private void ToggleSelected(bool selected) {
        if (SelectedGlow != null) {
            SelectedGlow.SetActive(selected);
        }
    }

    protected override bool CanClick() {
        return ItemType != WarehouseItemType.NONE;
    }
}
