/*
 * Shows one event goal as a list row: its name, trophy value per score, item or patient image,
 * tier progress bar, a give-item panel and a go-to button. Refresh stores the goal and redraws
 * every part. After that, FixedUpdate redraws only the progress bar, and only while an event
 * exists and the game loop runs. Giving an item reports it to CityEventManager, removes one unit
 * from the warehouse, then redraws the row and the leaderboard score. Most serialized references
 * are checked before use, and a part is skipped when its reference is unassigned.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CityEventGoalListItem : MonoBehaviour
{
	[SerializeField]
	private Image GoalItemImage;
	[SerializeField]
	private Image GoalPatientImage;
	[SerializeField]
	private TextMeshProUGUI GoalName;	
	[SerializeField]
	private TextMeshProUGUI GoalValue;
	[SerializeField]
	private LoaderBar GoalProgressBar;

	[SerializeField]
	private GameObject GiveItemGoalPanel;
	[SerializeField]
	private TextMeshProUGUI ItemStoredLabel;
	[SerializeField]
	private Button GiveItemButton;

	[SerializeField]
	private Button GoToButton;
	[SerializeField]
	private TextMeshProUGUI GoToButtonLabel;

	/// <summary>
	/// Image component of the give-item button, cached in Awake; it stays null when no button is
	/// assigned.
	/// </summary>
	private Image giveItemButtonImage;

	/// <summary>
	/// Goal shown by this row. It is set only through Refresh and is read by the per-step update
	/// and by both click handlers.
	/// </summary>
	private CityEventGoal currentGoal;

	private void Awake()
	{
		if (GiveItemButton != null)
		{
			giveItemButtonImage = GiveItemButton.GetComponent<Image>();
		}
	}

	private void RefreshLocalizedLabels()
	{
		if (GoToButtonLabel != null)
		{
			string localizedString = LocalizationManager.GetText("UI_STAFFSELECTION_BUTTON_GOTO_TEXT");
			GoToButtonLabel.text = localizedString;
		}
	}

	public void Refresh(CityEventGoal goal)
	{
		currentGoal = goal;
		// A null goal is still stored so that FixedUpdate stops redrawing, but the visible row
		// keeps its old contents.
		if (currentGoal == null)
		{
			return;
		}

		RefreshGoalName(currentGoal);
		RefreshGoalValue(currentGoal);
		RefreshGoalImage(currentGoal);
		RefreshGoalStatsBar(currentGoal);
		RefreshGiveItemPanel(currentGoal);
		RefreshGoToButton(currentGoal);
	}

	private void FixedUpdate()
	{
		// The tier lookups need CurrentEvent, so the bar is left alone once the event is gone.
		if (currentGoal == null || CityEventManager.CurrentEvent == null || !GameLoopController.ShouldRunUpdate())
		{
			return;
		}

		RefreshGoalStatsBar(currentGoal);
	}

	private void RefreshGoalName(CityEventGoal goal)
	{
		if (GoalName != null)
		{
			string goalName = goal.GetGoalName();
			GoalName.text = goalName;
		}
	}

	private void RefreshGoalValue(CityEventGoal goal)
	{
		if (GoalValue != null)
		{
			// Builds the goal value followed by a trophy icon, then a line break and the "for
			// each" text in black.
			string perGoalValue = goal.GoalValue.ToString() + UIUtil.GetInlineIcon(UIUtil.IconType.Trophy) + "\n" + UIUtil.GetColoredText(Constants.HexColorBlack, LocalizationManager.GetText("UI_EVENTS_FOR_EACH_TEXT"));
			GoalValue.text = perGoalValue;
		}
	}

	private void RefreshGoalImage(CityEventGoal goal)
	{
		// set item goal image
		if (GoalItemImage != null)
		{
			// Each image is shown only for its own kind of goal and hidden otherwise.
			bool imageVisible = (goal.TargetItem != WarehouseItemType.NONE); 
			GoalItemImage.gameObject.SetActive(imageVisible);

			if (imageVisible)
			{
				Sprite itemSprite = goal.GetGoalSprite();
				GoalItemImage.sprite = itemSprite;
			}
		}

		// set patient goal image
		if (GoalPatientImage != null)
		{
			bool imageVisible = (goal.TargetIllness != IllnessType.None);
			GoalPatientImage.gameObject.SetActive(imageVisible);

			if (imageVisible)
			{
				Sprite patientSprite = goal.GetGoalSprite();
				GoalPatientImage.sprite = patientSprite;
			}
		}
	}

	private void RefreshGoalStatsBar(CityEventGoal goal)
	{
		if (GoalProgressBar != null)
		{
			// The tier is chosen from the score count, and the bar fills toward that tier's
			// target. For example, 7 scores against a tier target of 15 give a fill of 7/15, about
			// 0.47, with the text "7/15". The title shows the bonus points for that tier.
			int scoreProgress = goal.TimesScored;

			// check for score difficulty scaling for more score
			int scoreTier = CityEventManager.CurrentEvent.GetGoalTargetTier(goal.TimesScored);
			int targetValue = CityEventManager.CurrentEvent.GetGoalTierTargetScore(scoreTier);
			int bonusValue = CityEventManager.CurrentEvent.GetGoalTierBonusPoints(goal.GoalValue, scoreTier);

			GoalProgressBar.ChangeBarFill((float)scoreProgress / (float)targetValue);
			string centerText = scoreProgress.ToString() + "/" + targetValue.ToString();
			GoalProgressBar.ChangeText(centerText);

			string topText = string.Format(LocalizationManager.GetText("UI_EVENTS_NEXT_BONUS_TEXT") + " {0} {1}", bonusValue, UIUtil.GetInlineIcon(UIUtil.IconType.Trophy));
			GoalProgressBar.ChangeTitleText(topText);
		}
	}

	private void RefreshGiveItemPanel(CityEventGoal goal)
	{
		if (GiveItemGoalPanel != null)
		{
			// The panel appears only for item goals, and only while the event accepts player
			// actions.
			bool panelVisible = (goal.TargetItem != WarehouseItemType.NONE) && CityEventManager.ShouldRespondToPlayerActions();
			GiveItemGoalPanel.SetActive(panelVisible);
		}

		var itemStocks = Warehouse.PlayerWarehouse.GetItemStocks(goal.TargetItem);
		// The button is shown only when stock is above zero, so an empty warehouse hides it even
		// inside a visible panel.
		bool buttonVisible = (itemStocks > 0);
		if (GiveItemButton != null)
		{
			GiveItemButton.gameObject.SetActive(buttonVisible);
		}

		if (ItemStoredLabel != null)
		{
			int stateCount = Warehouse.PlayerWarehouse.GetItemStocks(goal.TargetItem);
            string message = string.Format(LocalizationManager.GetText("ROOM_MISC_STORED_TEXT"), stateCount);
			ItemStoredLabel.text = message;
		}
	}

	public void RefreshGoToButton(CityEventGoal goal)
	{
		if (GoToButton != null)
		{
			// Shown when the goal cannot be acted on directly, which means illness goals and item
			// goals with no stock, and only while the event accepts actions.
			bool isVisible = (!goal.CanPerformGoalAction()) && CityEventManager.ShouldRespondToPlayerActions();
			GoToButton.gameObject.SetActive(isVisible);
		}
	}

	public void OnGiveItemButtonClick()
	{
		if (currentGoal.TargetItem == WarehouseItemType.NONE)
		{
			return;
		}

		// Stock is read again at click time, so a click when none is left does nothing.
		int itemStocks = Warehouse.PlayerWarehouse.GetItemStocks(currentGoal.TargetItem);
		if (itemStocks > 0)
		{
			// The event is told about the item first, then one unit is removed; the redraw that
			// follows picks up the new stock and score.
			CityEventManager.ItemGiven(currentGoal.TargetItem);
			Warehouse.PlayerWarehouse.RemoveItem(currentGoal.TargetItem, 1);

			Refresh(currentGoal);
			UIController.Instance.CityEventsPanel.EventLeaderboardPanel.RefreshLeaderboardScore();
		}
	}

	public void OnGoToButtonClick()
	{
		// hide city events window
		UIController.Instance.CityEventsPanel.ToggleVisibility(false);

		// open doctors or warehouse window depending on goal type
		if (currentGoal.TargetItem != WarehouseItemType.NONE)
		{
			UIController.Instance.WarehouseShopController.ToggleVisibility(true);
			UIController.Instance.WarehouseShopController.ShowProduction();
			UIController.Instance.WarehouseShopController.Refresh();
		}
		else if (currentGoal.TargetIllness != IllnessType.None)
		{
			UIController.Instance.CityUIController.ToggleVisibility(true);
		}
	}

	public void ToggleVisibility(bool flag)
	{
		gameObject.SetActive(flag);
	}	
}
