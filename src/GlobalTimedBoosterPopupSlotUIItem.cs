/*
 * Timed booster slot item that, after the base refresh, also previews the equipped booster's
 * effects in its effects panel.
 */
using TMPro;
using UnityEngine;

public class GlobalTimedBoosterPopupSlotUIItem : GlobalTimedBoosterSlotUIItem
{
	[SerializeField]
	private GlobalTimedBoosterEffectsPanel boosterEffects;

	public override void Refresh()
	{
		base.Refresh();
		if (boosterEffects != null && boosterSlot != null)
		{
			boosterEffects.ShowBoosterEffects(boosterSlot.GetCurrentEquipment());
		}
	}
}
