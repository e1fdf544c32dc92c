/*
 * Shows the progress of one IInstantTimeAction as a small fill bar or, for a few seconds after a
 * tap, a large bar with remaining time and a premium cost label. Init must be given the action
 * first, because FixedUpdate hides the whole slot while it is null. After that, FixedUpdate polls
 * the action every physics step. It refreshes the bars while the slot should be visible, counts
 * down the toggle timer and falls back to the small bar when the timer runs out. Delete hands the
 * object back to its pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstantTimeDisplay : MonoPoolObject, IInstantTimeDisplay
{
	public LoaderBarWithIcon LargeDisplayBar;
	public TMPro.TextMeshProUGUI InstantCostLabel;
	private Button largeInstantbutton;
	public LoaderBarWithIcon SmallDisplayBar;
	private Button smallDisplayBarButton;
	public GameObject SlotObject;
	private IInstantTimeAction instantActionObject;
	/// <summary>
	/// Seconds the large view stays open: both click handlers set it to 4 and FixedUpdate subtracts
	/// deltaTime from it, so the large bar collapses about 4 seconds after the last tap.
	/// </summary>
	private float displayToggleTimer;

	private bool largeDisplayShown
	{
		get { return this.displayToggleTimer > 0f; }
	}

	public void LargeDisplayButtonClicked()
	{
		if (this.instantActionObject != null)
		{
			this.instantActionObject.ExecuteInstantAction();
		}
		// Resetting here keeps the large view open after the instant action runs, so the updated
		// state stays visible.
		this.ResetDisplayToggleTimer();
	}

	public void SmallDisplayButtonClicked()
	{
		// The timer must be reset before Refresh, because RefreshDisplay fills the large widgets
		// only while largeDisplayShown (timer above zero) is true.
		this.ResetDisplayToggleTimer();
		this.Refresh();
		this.ToggleDisplay(true);
	}

	public void Init(IInstantTimeAction actionObject)
	{
		this.instantActionObject = actionObject;
		if (this.instantActionObject != null)
		{
			Sprite icon = actionObject.GetDisplayIcon();
			this.SetDisplayIcon(icon);
		}
	}

	public void Delete()
	{
		this.ReturnToPool();
	}

    public void FixedUpdate()
    {
		if (this.instantActionObject == null)
        {
			this.ToggleActive(false);
			return;
        }

		// Computed once so that refreshing and showing the slot in the same step agree.
		bool shouldDisplay = this.ShouldDisplaySlot();
		if (shouldDisplay)
		{
			this.Refresh();
		}

        this.displayToggleTimer -= Time.deltaTime;
		// Once the timer has expired, this runs every step, but ToggleDisplay skips SetActive when
		// the bars are already in the small state.
		if (this.displayToggleTimer <= 0f)
		{
			this.ToggleDisplay(false);
		}

		this.ToggleActive(shouldDisplay);
	}

	private void Refresh()
	{
		int instantCost = this.instantActionObject.GetInstantActionCost();
		// A cost of zero turns the fill green, marking that finishing now costs nothing.
		Color fillColor = instantCost > 0 ? Color.white : Color.green;
		float remainingTime = this.instantActionObject.GetRemainingTime();
		float totalTime = this.instantActionObject.GetTotalTime();
		this.RefreshDisplay(remainingTime, totalTime, instantCost, fillColor);
	}

	private void RefreshDisplay(float remainingTime, float totalTime, int instantCost, Color fillColor)
	{
		if (GameStateManager.IsVisitingHospital)
		{
			ToggleActive(false);
			return;
		}
		// Fill is the finished fraction; for example, 30 of 120 seconds remaining gives 1 - 0.25 =
		// 0.75.
		float barFillAmount = 1f - (remainingTime / totalTime);
		bool instantButtonActive = this.instantActionObject.CanBeInstant();

		if (this.InstantCostLabel != null && this.largeDisplayShown)
		{
			string coinsString = StringUtil.GetPremiumCostString(instantCost);
			// The cost text turns red when the current player cannot pay the premium cost.
			string hexColor = !PlayerProfile.CurrentPlayer.CanPay(instantCost, Currency.Premium) ? Constants.HexColorRed : Constants.HexColorGreen;
			this.InstantCostLabel.text = UIUtil.GetColoredText(hexColor, coinsString);

			this.InstantCostLabel.gameObject.SetActive(instantButtonActive);
		}

		if (this.LargeDisplayBar != null && this.largeDisplayShown)
		{
			this.LargeDisplayBar.ChangeBarFill(barFillAmount);
			this.LargeDisplayBar.ChangeBarFillColor(fillColor);
			string time = StringUtil.GetTimeString(remainingTime);
			this.LargeDisplayBar.ChangeText("" + time);
		}

		if (this.SmallDisplayBar != null)
		{
			this.SmallDisplayBar.ChangeBarFill(barFillAmount);
			this.SmallDisplayBar.ChangeBarFillColor(fillColor);
		}

		if (this.largeInstantbutton != null && this.largeDisplayShown)
		{
			if (instantButtonActive)
			{
				// Interactability is updated only while instant completion is possible; otherwise
				// the button keeps its last state.
				this.largeInstantbutton.interactable = PlayerProfile.CurrentPlayer.CanPay(instantCost, Currency.Premium) && this.instantActionObject.CanBeInstant();
			}
		}
		
	}

	private bool ShouldDisplaySlot()
	{
		// The slot is shown only if all four conditions hold.
		return !GameStateManager.IsSimulatingTime &&
			   !GameStateManager.IsVisitingHospital &&
			   UIStateManager.DisplayMode == UIDisplayMode.None && 
			   this.instantActionObject.ShouldDisplayUI();
	}

	private void ToggleDisplay(bool large)
	{
		// The activeSelf checks avoid calling SetActive again on every fixed step when nothing
		// changes.
		if (this.LargeDisplayBar != null && this.LargeDisplayBar.gameObject.activeSelf != large)
		{
			this.LargeDisplayBar.gameObject.SetActive(large);
		}

		if (this.SmallDisplayBar != null && this.SmallDisplayBar.gameObject.activeSelf != !large)
		{
			this.SmallDisplayBar.gameObject.SetActive(!large);
		}
	}

	private void ResetDisplayToggleTimer()
	{
		this.displayToggleTimer = 4f;
	}

	public void ToggleActive(bool flag)
	{
		if (this.SlotObject.activeSelf != flag)
		{
			this.SlotObject.SetActive(flag);
		}

		// Hiding the slot also collapses it to the small bar, so the large view never reappears by
		// itself when the slot is shown again.
		if (!flag)
		{
			this.ToggleDisplay(false);
		}
	}

	public void SetDisplayIcon(Sprite icon)
	{
		if (this.LargeDisplayBar != null)
		{
			this.LargeDisplayBar.ChangeIcon(icon);
		}

		if (this.SmallDisplayBar != null)
		{
			this.SmallDisplayBar.ChangeIcon(icon);
		}
	}
}
