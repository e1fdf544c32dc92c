/*
 * Shows up to four effect rows: percentage bonuses for patient health and happiness, and flags for
 * blocked staff energy loss and blocked patient happiness loss. It can preview one booster at its
 * research level or show the values currently held by HospitalGlobalEffects. Each row is shown or
 * hidden by toggling its text's parent object.
 */
using TMPro;
using UnityEngine;

public class GlobalTimedBoosterEffectsPanel : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI patientHealthEffect;

	[SerializeField]
	private TextMeshProUGUI patientHappinessEffect;

	[SerializeField]
	private TextMeshProUGUI staffEnergyLossBlockedEffect;

	[SerializeField]
	private TextMeshProUGUI patientHappinessLossBlockedEffect;

	private void Start()
	{
		InitPopupNames();
	}

	private void InitPopupNames()
	{
		// Each row's parent SimpleItemDisplayCard gets a localized title at Start. All four text
		// fields must be assigned, since GetComponentInParent is called on each of them directly.
		SimpleItemDisplayCard componentInParent = patientHealthEffect.GetComponentInParent<SimpleItemDisplayCard>();
		if (componentInParent != null)
		{
			componentInParent.Init(null, LocalizationManager.GetText("UI_PATIENTHEALTH_TEXT"), null);
		}
		SimpleItemDisplayCard componentInParent2 = patientHappinessEffect.GetComponentInParent<SimpleItemDisplayCard>();
		if (componentInParent2 != null)
		{
			componentInParent2.Init(null, LocalizationManager.GetText("UI_PATIENTHAPPINESS_TEXT"), null);
		}
		SimpleItemDisplayCard componentInParent3 = staffEnergyLossBlockedEffect.GetComponentInParent<SimpleItemDisplayCard>();
		if (componentInParent3 != null)
		{
			componentInParent3.Init(null, LocalizationManager.GetText("UI_GLOBAL_BOOSTERS_NO_STAFF_ENERGY_LOSS_TEXT"), null);
		}
		SimpleItemDisplayCard componentInParent4 = patientHappinessLossBlockedEffect.GetComponentInParent<SimpleItemDisplayCard>();
		if (componentInParent4 != null)
		{
			componentInParent4.Init(null, LocalizationManager.GetText("UI_GLOBAL_BOOSTERS_NO_PATIENT_HAPPINESS_LOSS_TEXT"), null);
		}
	}
	public void ShowBoosterEffects(WarehouseItemType boosterType)
	{
		// Both percentage bonuses use the booster's research level; the blocking flags depend only
		// on the booster type.
		int boosterLevel = ResearchCraftManager.Instance.GetBoosterLevel(boosterType);
		float patientHealthBoost = GlobalBoosterDefinition.GetPatientHealthBoost(boosterType, boosterLevel);
		RefreshPatientHealthBoostEffect(patientHealthBoost);
		float patientHappinessBoost = GlobalBoosterDefinition.GetPatientHappinessBoost(boosterType, boosterLevel);
		RefreshPatientHappinessBoostEffect(patientHappinessBoost);
		bool doesBoosterBlockStaffEnergyLoss = GlobalBoosterDefinition.GetDoesBoosterBlockStaffEnergyLoss(boosterType);
		RefreshStaffEnergyLossBlockedEffect(doesBoosterBlockStaffEnergyLoss);
		bool doesBoosterBlockPatientHappinessLoss = GlobalBoosterDefinition.GetDoesBoosterBlockPatientHappinessLoss(boosterType);
		RefreshPatientHappinessLossBlockedEffect(doesBoosterBlockPatientHappinessLoss);
	}

	public void ShowCurrentGlobalEffects()
	{
		// Reads the current values from HospitalGlobalEffects instead of a single booster's
		// definition.
		RefreshPatientHealthBoostEffect(HospitalGlobalEffects.Instance.PatientHealthBoost);
		RefreshPatientHappinessBoostEffect(HospitalGlobalEffects.Instance.PatientHappinessBoost);
		RefreshPatientHappinessLossBlockedEffect(HospitalGlobalEffects.Instance.PatientHappinessLossBlocked);
		RefreshStaffEnergyLossBlockedEffect(HospitalGlobalEffects.Instance.StaffEnergyLossBlocked);
	}

	private void RefreshPatientHealthBoostEffect(float boost)
	{
		if (patientHealthEffect == null)
		{
			return;
		}
		// The row shows only for a positive boost. The 0% format scales by 100, so 0.25 becomes
		// "+25%". At exactly zero, the text is left unchanged while the row is hidden.
		patientHealthEffect.transform.parent.gameObject.SetActive(boost > 0f);
		if (boost != 0f)
		{
			string text = string.Format("+{0:0%}", boost);
			patientHealthEffect.text = text;
		}
	}

	private void RefreshPatientHappinessBoostEffect(float boost)
	{
		if (patientHappinessEffect == null)
		{
			return;
		}
		// Same rule as the health row: visible above zero, with the text rewritten for any nonzero
		// value.
		patientHappinessEffect.transform.parent.gameObject.SetActive(boost > 0f);
		if (boost != 0f)
		{
			string text = string.Format("+{0:0%}", boost);
			patientHappinessEffect.text = text;
		}
	}

	private void RefreshStaffEnergyLossBlockedEffect(bool effectActive)
	{
		// Flag rows carry no value; only their visibility changes.
		if (staffEnergyLossBlockedEffect != null)
		{
			staffEnergyLossBlockedEffect.transform.parent.gameObject.SetActive(effectActive);
		}
	}

	private void RefreshPatientHappinessLossBlockedEffect(bool effectActive)
	{
		if (patientHappinessLossBlockedEffect != null)
		{
			patientHappinessLossBlockedEffect.transform.parent.gameObject.SetActive(effectActive);
		}
	}
}
