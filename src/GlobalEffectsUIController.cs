/*
 * Controls the global effects window. Until timed boosters unlock, it shows a locked panel with
 * the required level; otherwise it reveals the timed boost panel. It also forwards booster taps to
 * that panel.
 */
using DoozyUI;
using TMPro;
using UnityEngine;

public class GlobalEffectsUIController : MonoBehaviour
{
	[SerializeField]
	private GlobalTimedBoostUIPanel TimedBoostPanel;

	public UIElement LockedPanel;

	public TextMeshProUGUI LockedReqLevelText;

	public UIElement BlackMask;

	private bool isVisible;

	private void Start()
	{
		if (TimedBoostPanel != null)
		{
			TimedBoostPanel.Init(this);
		}
	}

	public void Refresh()
	{
		// While already visible, only the panel's contents refresh. OnShow calls this before
		// setting isVisible, so the first pass on opening chooses between the locked and unlocked
		// layout.
		if (isVisible)
		{
			TimedBoostPanel.Refresh();
		}
		else if (!HospitalGlobalEffects.Instance.AreTimedBoostersUnlocked())
		{
			UIUtil.ShowHideUiElement(LockedPanel, true);
			RefreshLockedPanelLabels();
		}
		else
		{
			TimedBoostPanel.ToggleVisibility(true);
			UIUtil.ShowHideUiElement(LockedPanel, false);
		}
	}

	private void RefreshLockedPanelLabels()
	{
		int userDisplayLevel = PlayerProfile.GetUserDisplayLevel(15);
		LockedReqLevelText.text = string.Format(LocalizationManager.GetText("GENERIC_ALERT_LOCKED_REACHLEVEL"), userDisplayLevel);
	}

	public void TryToApplyBooster(WarehouseItemType booster)
	{
		TimedBoostPanel.TryToApplyBooster(booster);
	}

	public void ToggleVisibility(bool flag)
	{
		UIUtil.ShowHideUiElement(GetComponent<UIElement>(), flag);
		UIUtil.ShowHideUiElement(BlackMask, flag);
		// Showing only reveals the root and mask; the locked or boost panel is picked later by
		// Refresh.
		if (!flag)
		{
			UIUtil.ShowHideUiElement(LockedPanel, flag);
			TimedBoostPanel.ToggleVisibility(flag);
		}
	}

	public void OnShow()
	{
		Refresh();
		isVisible = true;
	}

	public void OnHide()
	{
		isVisible = false;
	}

	public void CraftingUIHidden()
	{
		if (isVisible)
		{
			Refresh();
		}
	}
}
