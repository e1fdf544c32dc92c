/*
 * Runs the timed-booster screen: a row of slot items, the booster selection list and the current
 * global effects. Start collects the slot items under boosterSlotList once. Each Refresh binds
 * them by index to the game's booster slots, selects the first available slot and hands it to the
 * selection list. Applying a booster acts on the static SelectedSlot and then refreshes everything
 * again. While enabled, the panel reloads the selection list data when a research slot finishes,
 * and FixedUpdate redraws the active effects every step.
 */
using DG.Tweening;
using DoozyUI;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GlobalTimedBoostUIPanel : MonoBehaviour 
{
    [SerializeField]
    private GlobalTimedBoosterEffectsPanel currentGlobalEffects;
    [SerializeField]
    private GameObject boosterSlotList;
    /// <summary>
    /// Filled once in Start in hierarchy order, and that order decides which game slot each item
    /// shows.
    /// </summary>
    private List<GlobalTimedBoosterSlotUIItem> boosterSlots;
    private GlobalEffectsUIController parent;
    public EquippableItemsListPanel boosterSelectionList;

    private void Start()
    {
        CreateBoosterSlotUiItems();
    }
    private void OnEnable()
    {
        // Removing before adding keeps a single subscription even if OnEnable runs again.
        ResearchCraftManager.Instance.onResearchSlotFinish -= boosterSelectionList.EquipmentList.RefreshData;
        ResearchCraftManager.Instance.onResearchSlotFinish += boosterSelectionList.EquipmentList.RefreshData;
    }

    private void OnDisable()
    {
        ResearchCraftManager.Instance.onResearchSlotFinish -= boosterSelectionList.EquipmentList.RefreshData;
    }

    private void CreateBoosterSlotUiItems()
    {
        boosterSlots = new List<GlobalTimedBoosterSlotUIItem>();
        // The parameterless GetComponentsInChildren skips inactive objects, so slot items that are
        // inactive at Start never take part.
        boosterSlots.AddRange(boosterSlotList.GetComponentsInChildren<GlobalTimedBoosterSlotUIItem>());
    }

    public void Init(GlobalEffectsUIController globalEffectsUIController)
    {
        parent = globalEffectsUIController;
    }

    public void FixedUpdate()
    {
        RefreshCurrentBoosterEffects();
    }

    public void Refresh()
    {
        // While timed boosters are locked, the method returns at once and leaves the slots and
        // list untouched.
        bool nonTimedBoostersAreUnlocked = HospitalGlobalEffects.Instance.AreTimedBoostersUnlocked();
        if (!nonTimedBoostersAreUnlocked)
        {
            return;
        }
        RefreshBoosterSlots();
        SelectFirstSlot(); //in case it was disabled, to make sure we can apply a booster
        // This is null when no slot is available, for example when all unlocked slots are active.
        GlobalTimedBoosterSlotUIItem selectedSlot = EquipmentSlotUIItem.SelectedSlot as GlobalTimedBoosterSlotUIItem;
        boosterSelectionList.Refresh(selectedSlot);
    }

    private void RefreshBoosterSlots()
    {
        // Items past the game slot count are given null and show as locked; with 4 items and 2
        // game slots, items 0 and 1 are bound and items 2 and 3 show the unlock price.
        for (int i = 0; i < boosterSlots.Count; i++)
        {
            List<GlobalTimedBoosterSlot> gameBoosterSlots = HospitalGlobalEffects.Instance.TimedBoosterSlots.BoosterSlots;
            if (i < gameBoosterSlots.Count)
            {
                boosterSlots[i].Init(gameBoosterSlots[i]);
                boosterSlots[i].gameObject.SetActive(true);
            }
            else
            {
                boosterSlots[i].Init(null);
                boosterSlots[i].gameObject.SetActive(true);
            }
        }
    }

    private void RefreshCurrentBoosterEffects()
    {
        if (currentGlobalEffects != null)
        {
            currentGlobalEffects.ShowCurrentGlobalEffects(); 
        }
    }

    public void OnUnlockSlotButtonClick()
    {
        // The screen is redrawn only when a slot was actually unlocked.
        bool unlockedSkillSlot = HospitalGlobalEffects.Instance.TimedBoosterSlots.TryUnlockNewBoosterSlot();
        if (unlockedSkillSlot)
        {
            Refresh();
        }
    }

    public void TryToApplyBooster(WarehouseItemType booster)
    {
        // A None booster is ignored before any slot is touched.
        bool boosterIsNone = (booster == WarehouseItemType.NONE);
        if (boosterIsNone)
        {
            return;
        }
        GlobalTimedBoosterSlotUIItem selectedSlot = EquipmentSlotUIItem.SelectedSlot as GlobalTimedBoosterSlotUIItem;
        bool selectedSlotIsNotNull = (selectedSlot!=null) ;
        // Without a selected slot, nothing is applied and nothing is redrawn.
        if (selectedSlotIsNotNull)
        {
            selectedSlot.ActivateBooster(booster);
            Refresh();
        }
    }

    private void ClearSlotSelection()
    {
        EquipmentSlotUIItem.SelectedSlot = null;
    }

    private void SelectFirstSlot()
    {
        // The selection is cleared first so that, when no slot is available, it stays null instead
        // of pointing at an active or locked slot.
        ClearSlotSelection();

        for (int i = 0; i < boosterSlots.Count; i++)
        {
            GlobalTimedBoosterSlotUIItem currnetSlot = boosterSlots[i];
            if (currnetSlot.IsAvailable())
            {
                // Going through OnButtonClick sets the selection and runs the click action exactly
                // as a tap would.
                currnetSlot.OnButtonClick();
                return;
            }
        }
    }

    public void ToggleVisibility(bool flag)
    {
        UIUtil.ShowHideUiElement(GetComponent<UIElement>(), flag, false);
    }

    public void OnShow()
    {
        bool timedBoostersUnlocked = HospitalGlobalEffects.Instance.AreTimedBoostersUnlocked();
        bool isInfoDialogShown = PlayerPrefsManager.GetIsInfoDialogShown(PlayerPrefsManager.GlobalBoosterInfoDialogShownKey);
        // The info dialog shows only once, with the flag kept in player prefs; during a guided
        // tutorial it is held back until a later OnShow.
        if (timedBoostersUnlocked && !isInfoDialogShown 
            && !TutorialManager.Instance.IsGuidedTutorialActive)
        {
            GenericAdvisorDialog.Instance.ShowGlobalBoostersInfoDialog();
            PlayerPrefsManager.SetIsInfoDialogShown(PlayerPrefsManager.GlobalBoosterInfoDialogShownKey,true);
        }

        Refresh();
    }

    public void OnHide()
    {
      
    }

}
