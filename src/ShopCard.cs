/*
 * Base for shop cells in an EnhancedScroller list. Start wires the GameObject's Button, if there
 * is one, to Clicked. Clicked calls the subclass's TryToPurchase and plays a blip or an invalid
 * sound depending on its result. Refresh redraws the name, image, locked state and price from
 * abstract or virtual getters. A subclass therefore supplies the data and overrides only the parts
 * it draws differently.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using EnhancedUI.EnhancedScroller;

public abstract class ShopCard:EnhancedScrollerCellView
{
	[SerializeField]
	protected TextMeshProUGUI cardNameText;
	[SerializeField]
	protected TextMeshProUGUI cardLockedNameText;
	[SerializeField]
	protected TextMeshProUGUI cardPriceText;
	[SerializeField]
	protected Image cardImage;

	[SerializeField]
	protected GameObject LockedPanel;
	[SerializeField]
	protected TextMeshProUGUI LockedText;
	[SerializeField]
	protected RectTransform InfoPopupPosition;

	/// <summary>
	/// The listener is added only when a Button sits on the same GameObject. A subclass that
	/// overrides Start must call this base method to keep clicks working.
	/// </summary>
	protected virtual void Start()
	{
		var button = this.GetComponent<Button>();
		if(button != null)
		{
			button.onClick.AddListener(Clicked);
		}
	}

	protected abstract bool TryToPurchase();


	protected virtual void Clicked()
	{
		bool success = TryToPurchase();
		if (success)
		{
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
		}
		else
		{
			AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.InvalidPlacement);
		}
	}

	public virtual void Refresh()
	{
		RefreshCardName();
		RefreshCardImage();
		RefreshLockedDisplay();
		RefreshCardPrice();
	}

	protected virtual void RefreshCardName()
	{
		// The same name goes into both the normal and the locked label, so it reads the same
		// whichever panel is visible.
		string cardName = GetName ();
		if (cardNameText != null) {
			cardNameText.text = cardName;
		}

		if (cardLockedNameText != null) {
			cardLockedNameText.text = cardName;
		}
	}

	protected virtual void RefreshCardImage()
	{
		if(cardImage != null)
		{
			cardImage.sprite = GetSprite();
		}
	}

	protected abstract string GetName();

	protected virtual void RefreshCardPrice()
	{
		if(cardPriceText != null)
		{
			// by default white text, but red if cant pay
			string colorHex = Constants.HexColorWhite;
			// A price the player cannot pay in the card's currency is shown in red. For example, a
			// price of 500 that CanPay rejects becomes a red "500".
			if (!PlayerProfile.CurrentPlayer.CanPay (GetPrice (), GetCurrency ())) {
				colorHex = Constants.HexColorRed;
			}

			cardPriceText.text = UIUtil.GetColoredText (colorHex, GetPrice ().ToString ());
		}
	}

	protected virtual void RefreshLockedDisplay()
	{
		// The locked text is written whether or not the card is locked. The grayscale image and
		// the locked panel follow the locked flag.
		bool locked = IsLocked ();

		if (LockedText != null) {
			LockedText.text = GetLockedText ();
		}

		// locked text
		RefreshCardColor (locked);

		if (LockedPanel != null) {
			LockedPanel.gameObject.SetActive (locked);
		}
	}
		
	protected virtual string GetLockedText()
	{
		return string.Empty;
	}

	protected virtual void RefreshCardColor(bool locked)
	{
		// A null material gives the image its default rendering; locked cards use the shared
		// grayscale material.
		Material newMaterial = locked ? ResourcesManager.Instance.GrayscaleMat : null;
		if (cardImage != null) {
			cardImage.material = newMaterial;
		}
	}

	protected abstract long GetPrice();
	protected abstract Sprite GetSprite();

	public virtual void InfoButtonClicked()
	{
		string text = GetInfoPopupText ();
		UIPopup.Instance.ShowPopup (InfoPopupPosition, text, PopupDirection.Up, 300f);
	}

	/// <summary>
	/// Defaults for cards that don't override them: regular currency, never locked, and empty info
	/// text.
	/// </summary>
	protected virtual Currency GetCurrency()
	{
		return Currency.Regular;
	}

	protected virtual bool IsLocked()
	{
		return false;
	}

	protected virtual string GetInfoPopupText()
	{
		return string.Empty;
	}

}
