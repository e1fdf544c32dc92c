/*
 * Refreshes, on every FixedUpdate, two parallel arrays of UI widgets from the hospital's timed
 * booster slots, and shows a placeholder text when no slot is active. Widget i in each array
 * mirrors slot i. A widget is reset and hidden when its slot holds NONE or when there are more
 * widgets than slots. ToggleButtonClicked flips the popup's visibility through ToggleVisibility,
 * which calls OnShow only when the popup is being shown.
 */
using DoozyUI;
using UnityEngine;

public class GlobalBoostersPopupUIController : MonoBehaviour
{
    [SerializeField] private UIElement boostersPopup;
    [SerializeField] private GameObject noBoostersActiveText;

    [SerializeField] private WarehouseUIItem[] menuBoosterSlots;
    [SerializeField] private GlobalTimedBoosterPopupSlotUIItem[] activeBoostersDisplay;

    void FixedUpdate()
    {
        RefreshMenuBoosterSlots();
        RefreshActiveBoostersDisplay();
        RefreshToggleNoBoostersText();
    }

    private void RefreshMenuBoosterSlots()
    {
        for (int i = 0; i < menuBoosterSlots.Length; i++)
        {
            var boosterSlots = HospitalGlobalEffects.Instance.TimedBoosterSlots.BoosterSlots;
            // The index check hides widgets past the slot count: with 3 widgets and 1 slot,
            // widgets 1 and 2 are hidden.
            if (i < boosterSlots.Count && boosterSlots[i].GetCurrentEquipment() != WarehouseItemType.NONE)
            {
                menuBoosterSlots[i].Init(boosterSlots[i].GetCurrentEquipment());
                menuBoosterSlots[i].gameObject.SetActive(true);
            }
            else
            {
                // The widget is re-initialised with NONE before hiding, so a hidden widget no
                // longer holds the item of a slot that has since been emptied.
                menuBoosterSlots[i].Init(WarehouseItemType.NONE);
                menuBoosterSlots[i].gameObject.SetActive(false);
            }
        }
    }

    private void RefreshActiveBoostersDisplay()
    {
        for (int i = 0; i < activeBoostersDisplay.Length; i++)
        {
            var boosterSlots = HospitalGlobalEffects.Instance.TimedBoosterSlots.BoosterSlots;
            if (i < boosterSlots.Count && boosterSlots[i].GetCurrentEquipment() != WarehouseItemType.NONE)
            {
                activeBoostersDisplay[i].Init(boosterSlots[i]);
                activeBoostersDisplay[i].gameObject.SetActive(true);
            }
            else
            {
                activeBoostersDisplay[i].Init(null);
                activeBoostersDisplay[i].gameObject.SetActive(false);
            }
        }
    }

    private void RefreshToggleNoBoostersText()
    {
        if (noBoostersActiveText != null)
        {
            // This text follows IsActive, while the widgets follow the equipped item, so the two
            // can disagree for a slot that has an item but is not active.
            noBoostersActiveText.SetActive(!IsAnyBoosterActive());
        }
    }

    private bool IsAnyBoosterActive()
    {
        bool isAnyBoosterActive = false;
        var boosterSlots = HospitalGlobalEffects.Instance.TimedBoosterSlots.BoosterSlots;
        for (int i = 0; i < boosterSlots.Count; i++)
        {
            // The loop does not stop at the first match; the result is true if any slot is active.
            if (boosterSlots[i].IsActive)
                isAnyBoosterActive = true;
        }
        return isAnyBoosterActive;
    }

    public void ToggleButtonClicked()
    {
        // The new state is the opposite of the popup's visibility at the moment of the click.
        ToggleVisibility(!boostersPopup.isVisible);
    }

    public void ToggleVisibility(bool flag)
    {
        UIUtil.ShowHideUiElement(boostersPopup, flag, false);

        if (flag)
            OnShow();
    }

    private void OnShow()
    {
    }
}
