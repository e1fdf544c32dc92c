/*
 * Renders one beauty quality level, given by index, into an icon, glow, name, description,
 * required beauty and effects. The same component serves as a scroller cell and as the fixed
 * current and next rows in the dialog. Every widget is optional, and a missing one is skipped.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
using TMPro;

public class BeautyLevelListItem : EnhancedScrollerCellView
{
	[SerializeField] private Image levelIcon;
	[SerializeField] private Image iconGlow;

	[SerializeField] private TextMeshProUGUI yourLevelTitle;
	/// <summary>
	/// Set in the inspector: true makes the header read as the next level, false as your level.
	/// </summary>
	[SerializeField] private bool isNextLevelTitle;
	[SerializeField] private TextMeshProUGUI levelName;
	[SerializeField] private TextMeshProUGUI levelDesc;
	[SerializeField] private TextMeshProUGUI levelReqBeauty;
	[SerializeField] private BeautyEffectsPanel levelEffects;

	// ------------------------------------------------------------------------------------------

	public void Refresh(int beautyLevelIndex)
	{
		BeautyQualityLevel beautyLevel = AestheticsDefinition.GetBeautyQualityLevel(beautyLevelIndex);
		// An unknown index returns before touching any widget, so the cell keeps whatever it
		// showed last.
		if (beautyLevel == null)
		{
			return;
		}

		RefreshLevelIcon(beautyLevel.GetIcon());
		RefreshIconGlow(beautyLevel.IsVeryGood);
		RefreshLevelName(beautyLevel.GetName());
		RefreshLevelDesc(beautyLevel.GetDescription());
		RefreshYourLevelTitle();

		// Required beauty is computed by AestheticsNeedManager from the level, not read directly
		// from RequiredBeautyRatio.
		int reqBeautyValue = AestheticsNeedManager.Instance.GetBeautyLevelReqBeauty(beautyLevel);
		RefreshLevelRequiredBeauty(reqBeautyValue);

		RefreshLevelEffects(beautyLevel);
	}

	private void RefreshLevelIcon(Sprite icon)
	{
		if (levelIcon != null)
		{
			levelIcon.sprite = icon;
		}
	}

	private void RefreshIconGlow(bool showGlow)
	{
		if (iconGlow != null)
		{
			// The glow object is shown only for levels flagged IsVeryGood.
			iconGlow.gameObject.SetActive(showGlow);
		}
	}

	private void RefreshLevelName(string name)
	{
		if (levelName != null)
		{
			levelName.text = name;
		}
	}

	private void RefreshLevelDesc(string desc)
	{
		if (levelDesc != null)
		{
			levelDesc.text = desc;
		}
	}

	private void RefreshLevelRequiredBeauty(int reqBeauty)
	{
		if (levelReqBeauty != null)
		{
			levelReqBeauty.text = reqBeauty.ToString();
		}
	}

	private void RefreshLevelEffects(BeautyQualityLevel beautyLevel)
	{
		if (levelEffects != null)
		{
			levelEffects.Refresh(beautyLevel);
		}
	}

	private void RefreshYourLevelTitle()
	{
		if (yourLevelTitle == null)
		{
			return;
		}

		if (isNextLevelTitle)
		{
			yourLevelTitle.text = LocalizationManager.GetText("GENERIC_NEXTLEVEL_TEXT");
		}
		else
		{
			yourLevelTitle.text = LocalizationManager.GetText("GENERIC_YOURLEVEL_TEXT");
		}
	}
}
