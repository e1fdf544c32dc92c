/*
 * Shows one booster slot in one of three states: locked when no game slot is bound, free when the
 * slot is idle, and active while a booster runs with a countdown bar. The parent panel binds a
 * game slot through Init, and the item then redraws itself on every fixed step while the game loop
 * runs. Clicking a free slot makes it the shared selected slot, which the panel later passes to
 * ActivateBooster. The unlock button asks the global slot manager for a new slot and then
 * refreshes the parent panel so every item re-binds.
 */
using DG.Tweening;
using DoozyUI;
using TMPro;
using UnityEngine;

public class GlobalTimedBoosterSlotUIItem : EquipmentSlotUIItem
{
    public GameObject FreeSlotPanel;
    public GameObject ActiveSlotPanel;
    public GameObject LockedSlotPanel;
    public LoaderBar TimerBar;
    /// <summary>
    /// Null means no game slot is behind this item, and the item then shows as locked; the as cast
    /// also yields null for a slot of another type.
    /// </summary>
    protected GlobalTimedBoosterSlot boosterSlot;
    public TextMeshProUGUI UnlockNewSlotCostText;

    public override void Init(IEquipmentSlot slot)
    {
        base.Init(slot);
        boosterSlot = slot as GlobalTimedBoosterSlot;
    }

    /// <summary>
    /// Polling every physics step keeps the bar and time text counting down without events; nothing
    /// is redrawn while GameLoopController says updates should not run.
    /// </summary>
    public void FixedUpdate()
    {
        if (!GameLoopController.ShouldRunUpdate())
        {
            return;
        }
        Refresh();
    }

    public override void Refresh()
    {
        base.Refresh();
        RefreshSlotDisplay();
        RefreshIconDisplay();
        UpdateTimer();
        RefreshUnlockSlotText();
    }

    private void RefreshSlotDisplay()
    {
        // The three panels are mutually exclusive: locked with no slot, free with an idle slot,
        // active with a running slot.
        bool hasEquipmentSlot = boosterSlot != null;
        bool isActive = hasEquipmentSlot && boosterSlot.IsActive;
        if (LockedSlotPanel != null)
        {
            LockedSlotPanel.SetActive(!hasEquipmentSlot);
        }
        if (FreeSlotPanel != null)
        {
            FreeSlotPanel.SetActive(hasEquipmentSlot && !isActive);
        }
        if (ActiveSlotPanel != null)
        {
            ActiveSlotPanel.SetActive(isActive);
        }
    }

    private void RefreshIconDisplay()
    {
        if (boosterSlot == null || EquipmentIcon == null)
        {
            return;
        }
        bool isActive = boosterSlot.IsActive;
        EquipmentIcon.gameObject.SetActive(isActive);
    }

    private void UpdateTimer()
    {
        if (boosterSlot == null || TimerBar == null)
        {
            return;
        }
        float duration = boosterSlot.BoosterTimer.Duration;
        // A zero duration would divide by zero, so it becomes 1 and the fill then equals the
        // remaining seconds; with duration 600 and 150 remaining, the fill is 0.25.
        if (duration==0)
        {
            duration = 1;
        }
        float timeRemaining = boosterSlot.BoosterTimer.TimeRemaining;
        float percentage = (timeRemaining / duration);
        TimerBar.ChangeBarFill(percentage);
        string timeText = StringUtil.GetTimeString(boosterSlot.BoosterTimer.TimeRemaining, true);
        TimerBar.ChangeText(timeText);
    }

    public override void OnButtonClick()
    {
        if (boosterSlot == null)
        {
            return;
        }
        if (boosterSlot.IsActive)
        {
            return;
        }
        // SelectedSlot is static and shared by all slot items; the panel's TryToApplyBooster reads
        // it to know where to apply.
        if (this != EquipmentSlotUIItem.SelectedSlot)
        {
            EquipmentSlotUIItem.SelectedSlot = this;
        }
        if (onClickAction != null)
        {
            onClickAction(this);
        }
    }

    public override void EquipItem(WarehouseItemType itemType)
    {
        
    }

    public void ActivateBooster(WarehouseItemType boosterType)
    {
        if (boosterSlot != null && !boosterSlot.IsActive)
        {
            // The booster type is set on the game slot first and only then is the slot activated.
            boosterSlot.EquipItem(boosterType);
            boosterSlot.ActivateItem();
        }
    }

    private void RefreshUnlockSlotText()
    {
        // Only locked items show a price, and it comes from the global slot manager, so every
        // locked item shows the same next-slot price.
        bool slotIsUnlocked = (boosterSlot != null);
        if (slotIsUnlocked)
        {
            return;
        }
        int unlockSlotPrice = HospitalGlobalEffects.Instance.TimedBoosterSlots.GetBoosterSlotUnlockPrice();
        if (UnlockNewSlotCostText != null)
        {
            UnlockNewSlotCostText.text = unlockSlotPrice.ToString();
        }
    }

    public void UnlockNewSlotButtonClicked()
    {
        bool succededUnlock = HospitalGlobalEffects.Instance.TimedBoosterSlots.TryUnlockNewBoosterSlot();
        // The panel is refreshed whatever the unlock result, so all slot items re-bind to the
        // current game slot list.
        GlobalTimedBoostUIPanel parentPanel = GetComponentInParent<GlobalTimedBoostUIPanel>();
        if(parentPanel!=null)
        {
            parentPanel.Refresh();
        }
    }

    public bool IsAvailable()
    {
        // True only for a bound, idle slot; the panel's SelectFirstSlot uses this to pick a slot.
        return (boosterSlot != null) && (!boosterSlot.IsActive);
    }
}
