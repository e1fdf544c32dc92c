/*
 * Shows the scrolling list of all beauty levels and, each time OnShow runs, positions it near the
 * player's current level.
 */
using UnityEngine;
using TMPro;

public class BeautyLevelsListPanel : UISingleton<BeautyLevelsListPanel>
{
	[SerializeField] private BeautyLevelsListController beautyLevelsList;

	[SerializeField] private TextMeshProUGUI TitleText;

	// ------------------------------------------------------------------------------------------

	public void Refresh()
	{
		int playerCurrentBeautyLevelIndex = AestheticsNeedManager.Instance.GetCurrentBeautyQualityLevelIndex();
		if (beautyLevelsList != null)
		{
			// The jump target is one entry before the current level, e.g. current 3 jumps to entry
			// 2. Current 0 gives -1, which the controller clamps to 0.
			beautyLevelsList.ReloadViewWithScroll(playerCurrentBeautyLevelIndex - 1);
		}

		TitleText.text = LocalizationManager.GetText("UI_BEAUTY_LEVELS_HEADLINE");
	}

	public void ToggleVisibility(bool flag)
	{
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
