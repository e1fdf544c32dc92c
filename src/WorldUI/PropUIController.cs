/*
 * Adds prop-specific overlay to the shared grid-item UI. It shows a progress bar while a bin's
 * cleaning timer runs and a marker for unreachable bins. It also gives a range-indicator size for
 * props that affect passing patients or that serve needs. The overrides extend the base's element
 * loading, initialisation and update steps, and the update is skipped entirely while the game loop
 * should not run.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WorldUI
{
	public class PropUIController : GridItemUIController, IPropUIController
	{
		//UI elements
		private Prop prop;
		private GameObject binUnreachableIndicator;
		public LoaderBarWithIcon PropInteractionIndicator;

		/// <summary>
		/// The prop is stored before base.Init so it is already set if base initialisation reaches
		/// the overrides here. A GridItem that is not a Prop leaves it null.
		/// </summary>
		public override void Init(GridItem gridItem)
		{
			this.prop = gridItem as Prop;
			base.Init(gridItem);
		}

		protected override void InitUIElements()
		{
			// Init common UI (selection panel, ...)
			base.InitUIElements();

			this.PropInteractionIndicator.gameObject.SetActive(false);
		}

		/// <summary>
		/// Finds the interaction bar by child name and gives it the bin-emptying icon once, at
		/// load.
		/// </summary>
		protected override void LoadUIElements()
		{
			// Fetch bin interaction indicator panel
			base.LoadUIElements();

			Transform barPanel = this.transform.FindDeepChild("PropInteractionBar");
			if (barPanel != null)
			{
				GameObject barObj = barPanel.gameObject;
				if (barObj != null)
				{
					this.PropInteractionIndicator = barObj.GetComponent<LoaderBarWithIcon>();
					this.PropInteractionIndicator.ChangeIcon(ResourcesManager.Instance.BinEmptyingSprite);
				}
			}

			Transform binUnreachableIndicatorTransform = this.transform.FindDeepChild("BinUnreachableImage");
			if (binUnreachableIndicatorTransform != null)
			{
				this.binUnreachableIndicator = binUnreachableIndicatorTransform.gameObject;
			}
		}

		/// <summary>
		/// Returning early skips the base update too, not just the bin bar.
		/// </summary>
		protected override void UpdateStep(float deltaTime)
		{
			if (!GameLoopController.ShouldRunUpdate())
			{
				return;
			}
			base.UpdateStep(deltaTime);

			this.UpdatePropInteractionIndicator();
		}

		/// <summary>
		/// Alerts mode forces the marker off, whatever the argument.
		/// </summary>
		public void UpdateBinReachability(bool unreachable)
		{
			if (UIStateManager.DisplayMode == UIDisplayMode.Alerts)
			{
				unreachable = false;
			}

			if (binUnreachableIndicator != null)
			{
				binUnreachableIndicator.SetActive(unreachable);
			}
		}

		/// <summary>
		/// Only bins are handled; for any other prop the indicator is left untouched. The fill is
		/// refreshed from TimerElapsedRatio on each update while the cleaning timer is active.
		/// </summary>
		public void UpdatePropInteractionIndicator()
		{
			 if (this.PropInteractionIndicator == null)
			{
				return;
			}

			if (this.prop != null && this.prop.IsBin)
			{
				if (this.prop.CleaningTimerActive())
				{
					this.TogglePropInteractionIndicator(true);
					this.PropInteractionIndicator.ChangeBarFill(this.prop.TimerElapsedRatio());
				}
				else
				{
					this.TogglePropInteractionIndicator(false);
				}
			}
		}

		/// <summary>
		/// Visiting another hospital always hides the bar. The text is cleared only when the
		/// visibility actually changes.
		/// </summary>
		private void TogglePropInteractionIndicator(bool flag)
		{
			if (this.PropInteractionIndicator == null)
			{
				return;
			}

			if (GameStateManager.IsVisitingHospital)
			{
				this.PropInteractionIndicator.gameObject.SetActive(false);
				return;
			}

			if (this.PropInteractionIndicator.gameObject.activeSelf != flag)
			{
				this.PropInteractionIndicator.gameObject.SetActive(flag);
				this.PropInteractionIndicator.ChangeText(string.Empty);
			}
		}

		/// <summary>
		/// A prop with any positive walk modifier uses its beauty range by type and variation, even
		/// if it is also a vending machine. A vending machine without modifiers uses the maximum
		/// need-seeking distance, and every other case returns 0.
		/// </summary>
		protected override int GetRangeIndicatorSize()
		{
			if (this.prop != null)
			{
				// Range indicator only applicable to props affecting nearby patients
				if (this.prop.HappinessWalkModifier > 0 || this.prop.HealthLossWalkModifier > 0 || this.prop.FilthWalkModifier > 0)
				{
					return PropDefinition.GetPropBeautyRange(this.prop.PropType, this.prop.ModelVariation);
				}
				else if (this.prop.IsVendingMachine)
				{
					// Vending machine, draw max need range indicator
					return HossimSettings.MaxNeedPropSeekDistance;
				}
			}

			return 0;
		}
	}
}
