/*
 * Button handlers for the bar used while placing or moving rooms and props. Most handlers forward
 * to GameController and then ask UIController to update UI state. ToggleVisibility shows the panel
 * and picks one of four sub-bars from the current game state; in prop movement it also shows the
 * refund and its currency icon.
 */
using UnityEngine;
using TMPro;
using DoozyUI;

public class ItemMovementBar : MonoBehaviour {
	public UIElement BarPanel;
	public GameObject RoomPlacementBar;
	public GameObject RoomMovementBar;
	public GameObject PropPlacementBar;
	public GameObject PropMovementBar;
	public TextMeshProUGUI PropSellText;
	public GameObject PropCoinSellImage;
	public GameObject PropDiamondSellImage;

	public void DeleteClicked () {
		GameController.Instance.DeleteCurrentItem ();
		UIController.Instance.UpdateUIState ();
	}

	public void CancelClicked () {
		GameController.Instance.CancelCurrentItemMovement ();
		UIController.Instance.UpdateUIState ();
	}

	public void RotateClicked () {
		GameController.Instance.Rotate ();
	}

	public void ConfirmClicked () {
		// This is read before placing, since placement can change the current item; the tip is
		// hidden only if placement was possible and a prop is still current.
		bool canPlaceCurrentItem = GameController.Instance.CanPlaceCurrentItem ();
		GameController.Instance.TryToPlaceCurrentItem ();
		UIController.Instance.UpdateUIState ();
		if (canPlaceCurrentItem && GameController.Instance.CurrentProp != null) {
			UIController.Instance.TipManager.ToggleVisibility (false);
		}
	}

	public void PlaceMoreClicked () {
		// Without a current prop this does nothing, not even a UI update.
		if (GameController.Instance.CurrentProp == null) {
			return;
		}
		GameController.Instance.TryToPlaceCurrentItem ();
		UIController.Instance.UpdateUIState ();
		UIController.Instance.TipManager.ToggleVisibility (false);
	}

	public void ToggleVisibility (bool flag) {
		UIUtil.ShowHideUiElement (this.BarPanel, flag);
		// The sub-bar is chosen only when showing; hiding leaves the sub-bars as they were.
		if (flag) {
			ToggleShownBar ();
		}
	}

	private void ToggleShownBar () {
		GameState state = GameStateManager.Instance.CurrentGameState;
		// All four are turned off first so at most one ends up active; any other game state leaves
		// all of them hidden.
		this.RoomPlacementBar.gameObject.SetActive (false);
		this.RoomMovementBar.gameObject.SetActive (false);
		this.PropPlacementBar.gameObject.SetActive (false);
		this.PropMovementBar.gameObject.SetActive (false);

		if (state == GameState.RoomPlacement) {
			this.RoomPlacementBar.gameObject.SetActive (true);
		}
		else if (state == GameState.RoomMovement) {
			this.RoomMovementBar.gameObject.SetActive (true);
		}
		else if (state == GameState.PropMovement) {
			var prop = GameController.Instance.CurrentProp;
			if (prop != null)
			{
				// If there is no current prop, the sell text and icons keep their previous values.
				var refundAmount = prop.GetRefundAmount();
				var currency = PropDefinition.GetPropCurrency(prop.PropType, prop.ModelVariation);
				UpdatePropSellDisplay(refundAmount, currency);
			}

			this.PropMovementBar.gameObject.SetActive (true);
		}
		else if (state == GameState.PropPlacement){
			this.PropPlacementBar.gameObject.SetActive (true);
		}
	}

	private void UpdatePropSellDisplay(int sellPrice, Currency currency)
	{
		// sellPrice is passed as the first format argument of the localized sell text.
		this.PropSellText.text = string.Format(LocalizationManager.GetText("ITEMS_SELL_TEXT"), sellPrice);
		// The coin icon is shown for Regular and the diamond icon for Premium; any other currency
		// shows neither.
		this.PropCoinSellImage.gameObject.SetActive(currency == Currency.Regular);
		this.PropDiamondSellImage.gameObject.SetActive(currency == Currency.Premium);
	}
}
