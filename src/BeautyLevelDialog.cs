/*
 * Fills the beauty dialog from AestheticsNeedManager: the current beauty value and level, then
 * either the next level or a max-level note, then the bonus effects of the current level. OnShow
 * runs Refresh each time the dialog appears. The current and next rows reuse BeautyLevelListItem,
 * which is also the cell type of the scrolling level list.
 */
using UnityEngine;
using TMPro;

public class BeautyLevelDialog : UISingleton<BeautyLevelDialog>
{
	public TextMeshProUGUI CurrentBeautyText;
	public BeautyLevelListItem CurrentLevelDisplay;
	public BeautyLevelListItem NextLevelDisplay;

	public TextMeshProUGUI TitleText;
	public TextMeshProUGUI CenterInfoText;

	[SerializeField] private BeautyEffectsPanel beautyEffects;

	// ------------------------------------------------------------------------------------------

	public void Refresh()
	{
		// Each step reads live manager state, so calling Refresh again after the beauty value
		// changes updates the whole dialog.
		RefreshTitleText();
		RefreshCurrentBeautyLevel();
		RefreshNextBeautyLevel();
		RefreshBeautyBonusEffects();
	}

	private void RefreshTitleText()
	{
		TitleText.text = LocalizationManager.GetText("UI_BEAUTY_HEADLINE");
	}

	private void RefreshCurrentBeautyLevel()
	{
		if (CurrentBeautyText != null)
		{
			CurrentBeautyText.text = AestheticsNeedManager.Instance.HospitalBeautyValue.ToString();
		}

		if (CurrentLevelDisplay != null)
		{
			CurrentLevelDisplay.Refresh(AestheticsNeedManager.Instance.GetCurrentBeautyQualityLevelIndex());
		}
	}

	private void RefreshNextBeautyLevel()
	{
		// At max level the center text changes and the next row is hidden. The early return keeps
		// Refresh from asking for a level past the last one.
		bool reachedMaxLevel = AestheticsNeedManager.Instance.IsMaxBeautyQuality();
		RefreshCenterPanelInfoText(reachedMaxLevel);

		// Display or hide the next level display depending on whether the player has reached max level
		if (NextLevelDisplay != null)
		{
			NextLevelDisplay.gameObject.SetActive(!reachedMaxLevel);
		}

		// If the player has reached the max level, just hide the panel
		if (reachedMaxLevel)
		{
			return;
		}

		// If the player has not reached the max level, display the next level data
		if (NextLevelDisplay != null)
		{
			// The next level is the current index plus one, e.g. current 2 shows level 3.
			NextLevelDisplay.Refresh(AestheticsNeedManager.Instance.GetCurrentBeautyQualityLevelIndex() + 1);
		}
	}

	private void RefreshCenterPanelInfoText(bool isMaxLevel)
	{
		if (CenterInfoText != null)
		{
			string infoText = string.Empty;

			// Display different text depending on whether the player has reached the max beauty quality level yet
			if (isMaxLevel)
			{
				infoText = LocalizationManager.GetText("UI_BEAUTY_MAX_LEVEL_INFO_TEXT");
			}
			// Otherwise, display the following text to the player, explaining the concept of bonuses
			else
			{
				infoText = LocalizationManager.GetText("UI_BEAUTY_INFO_TEXT");
			}

			CenterInfoText.text = infoText;
		}
	}

	private void RefreshBeautyBonusEffects()
	{
		if (beautyEffects != null)
		{
			BeautyQualityLevel qualityLevel = AestheticsNeedManager.Instance.GetCurrentBeautyQualityLevel();
			beautyEffects.Refresh(qualityLevel);
		}
	}

	public void ToggleVisibility(bool flag)
	{
		if (flag)
		{
			// The tutorial check runs only when showing, and before the element appears; hiding
			// never triggers it.
			TutorialActionManager.CheckBeautyTutorialStart();
		}

		var element = GetComponent<DoozyUI.UIElement>();
		UIUtil.ShowHideUiElement(element, flag, false);
	}

	public void OnShow()
	{
		Refresh();
	}

	public void OnHide()
	{

	}
}
