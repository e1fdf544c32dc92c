/*
 * Holds one beauty level's required ratio, treatment bonuses and flags, and looks up its localized
 * name, description and icon when asked.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Defines a beauty quality level in the hospital
/// </summary>
public class BeautyQualityLevel
{
	/// <summary>
	/// Not set by the constructor, so it stays 0 until assigned; the name and description lookups
	/// depend on it.
	/// </summary>
	public int LevelIndex;
	public float RequiredBeautyRatio;
	public float TreatmentHappinessBonus;
	public float TreatmentHealthBonus;
	public float TreatmentIncomeBonus;
	public bool IsBaseline;
	public readonly string IconName;
	public bool IsVeryGood;

	public BeautyQualityLevel(float requiredBeautyRatio, float happinessBonus = 0f, float healthBonus = 0f, float incomeBonus = 0f, bool isBaseline = false, string iconName = "", bool isVeryGood = false)
	{
		RequiredBeautyRatio = requiredBeautyRatio;
		TreatmentHappinessBonus = happinessBonus;
		TreatmentHealthBonus = healthBonus;
		TreatmentIncomeBonus = incomeBonus;
		IsBaseline = isBaseline;
		IconName = iconName;
		IsVeryGood = isVeryGood;
	}

	public string GetName()
	{
		List<string> nameKeys = LocalizationKeys.BeautyLevelNames;
		// Clamping reuses the last key when the index runs past the list, e.g. with 6 keys, index
		// 9 reads key 5.
		int index = Mathf.Clamp(LevelIndex, 0, nameKeys.Count - 1);
		return LocalizationManager.GetText(nameKeys[index]);
	}

	public string GetDescription()
	{
		List<string> descKeys = LocalizationKeys.BeautyLevelDescriptions;
		int index = Mathf.Clamp(LevelIndex, 0, descKeys.Count - 1);
		return LocalizationManager.GetText(descKeys[index]);
	}

	public Sprite GetIcon()
	{
		return ResourcesManager.Instance.GetBeautyLevelIcon(IconName);
	}
}
