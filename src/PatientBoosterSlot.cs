/*
 * Lets a patient act as an equipment slot so warehouse booster items can be used on them.
 * Init(Patient) must be called first; until then CanBeUsed is false. EquipItem applies the item's
 * health and happiness bonuses, plays effects and sound, takes one item from the player warehouse,
 * notifies quests and sends an analytics event. The other interface members return fixed values,
 * since this slot holds no equipment and has no durability.
 */
using System.Collections.Generic;
using AlleTro.Analytics;
using UnityEngine;

public class PatientBoosterSlot : IEquipmentSlot
{
	private Patient patient;

	public PatientBoosterSlot()
	{
	}

	public Patient GetPatient()
	{
		return patient;
	}

	public void Init(Patient patient)
	{
		this.patient = patient;
	}

	public bool CanBeUsed()
	{
		return !(patient == null);
	}

	/// <summary>
	/// Requires both a booster item type and an illness the item is effective against; it reads
	/// patient.Illness, so a patient must have been set.
	/// </summary>
	public bool CanEquip(WarehouseItemType itemType)
	{
		return WarehouseItemDefinition.IsItemPatientBoost(itemType) && patient.Illness.IsCureEffective(itemType);
	}

	public bool CanLoseDurability()
	{
		return false;
	}

	public void DeleteItem()
	{
	}

	public bool EquipItem(WarehouseItemType itemType)
	{
		if (!CanEquip(itemType) || !CanBeUsed())
		{
			return false;
		}
		bool flag = patient.Illness.IsCureEffective(itemType);
		int patientHealthBonus = WarehouseItemDefinition.GetPatientHealthBonus(itemType);
		int patientHappinessBonus = WarehouseItemDefinition.GetPatientHappinessBonus(itemType);
		if (flag)
		{
			patient.Happiness += patientHappinessBonus;
			patient.Health += patientHealthBonus;
			// Particles spawn half a unit above the patient's position.
			VFXManager.Instance.CreateWorldParticles(patient.Position + new Vector3(0f, 0.5f, 0f), WorldVFXType.PatientBoosterPositive);
		}
		else
		{
			patient.Happiness -= patientHappinessBonus;
			patient.Health -= patientHealthBonus;
			VFXManager.Instance.CreateWorldParticles(patient.Position + new Vector3(0f, 0.5f, 0f), WorldVFXType.PatientBoosterNegative);
		}
		AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.PatientGivenCure);
		// Consumes exactly one item per use, and the analytics event reports the same single item.
		Warehouse.PlayerWarehouse.RemoveItem(itemType, 1);
		QuestManager.ItemEquipped(GetSlotType());
		string[] warehouseItemParams = EventDefinitions.GetWarehouseItemParams(new Dictionary<WarehouseItemType, int>
		{
			{ itemType, 1 }
		});
		AnalyticsManager.SendAlleTroBalanceChangeEvent(EventDefinitions.CreatePurchaseParams("Patient", "PatientGivenBooster", patient.PatientClass.ToString(), warehouseItemParams));
		return true;
	}

	public void EquipmentUsed()
	{
	}

	public WarehouseItemType GetCurrentEquipment()
	{
		return WarehouseItemType.NONE;
	}

	public int GetDurability()
	{
		return 0;
	}

	public int GetMaxDurability()
	{
		return 0;
	}

	public EquipmentSlotType GetSlotType()
	{
		return EquipmentSlotType.PatientBooster;
	}

	public bool HasEquipment()
	{
		return false;
	}

	/// <summary>
	/// Does nothing; the patient is set through the Init(Patient) overload instead.
	/// </summary>
	public void Init(EquipmentSlotType slotType)
	{
	}

	public bool IsBrokenDown()
	{
		return false;
	}

	public void SetDurability(int value)
	{
	}

	public bool UnequipItem()
	{
		return false;
	}

	public string GetName()
	{
		return LocalizationManager.GetText("WAREHOUSE_DEF_CATEGORY_BOOSTER_PLURAL");
	}
}
