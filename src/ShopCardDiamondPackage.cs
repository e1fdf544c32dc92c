/*
 * Shop card for one diamond package, chosen by PackageType. Refresh(listData) sets PackageType
 * first, then runs the base refresh followed by the diamond amount, store price and sale display,
 * so every getter reads the new package. A click skips the base purchase path. After a connection
 * check, it either simulates a purchase in debug builds or passes the store product id to the
 * store handler.
 */
using UnityEngine;
using TMPro;

public class ShopCardDiamondPackage:ShopCard
{
	public DiamondPackageType PackageType;
	public TextMeshProUGUI PackageDiamondValue;

	public TextMeshProUGUI SaleBonusLabel;
    public GameObject SaleCardOverlay;
	public TextMeshProUGUI SaleTitleLabel;

	public void Init(DiamondPackageType packageType)
	{
		this.PackageType = packageType;
		// refresh stuff
		Refresh();
	}

	protected override string GetName()
	{
		var diam = PremiumPackageDefinitions.GetDiamondPackage(PackageType);
		if(diam == null)
		{
			return string.Empty;
		}

		return diam.Name;
	}

	protected override long GetPrice()
	{
		// not used anymore!
		return 0;
	}

	public void Refresh(DiamondPackageListData listData)
	{
		// A null listData leaves the card unchanged.
		if(listData == null)
		{
			return;
		}

		// Set before base.Refresh because GetName and GetSprite read PackageType.
		this.PackageType = listData.PackageType;

		base.Refresh();

		RefreshDiamondValue();
		RefreshCardPrice();
		RefreshSaleBonus();
		RefreshSaleTitleLabel();
	}

	void RefreshDiamondValue()
	{
		var diam = PremiumPackageDefinitions.GetDiamondPackage(PackageType);
		if(diam != null && PackageDiamondValue != null)
		{
			// The amount shown comes from the sale manager, looked up by package type, rather than
			// from the definition itself.
			int amount = PremiumSaleManager.Instance.GetPremiumPurchaseAmount(diam.PackageType);
			PackageDiamondValue.text = amount.ToString();
		}
	}
		
	protected override void RefreshCardPrice()
	{
		if(cardPriceText != null)
		{
			var diam = PremiumPackageDefinitions.GetDiamondPackage(PackageType);
			// The price is a preformatted string from the definition and is written as it is, with
			// no affordability color. A missing definition or a null price leaves the previous
			// text in place.
			if(diam != null && diam.Price != null)
			{
				string price = diam.Price;
				cardPriceText.text = price;
			}
		}
	}

	void RefreshSaleBonusLabel(PremiumSale sale)
	{
		if(sale == null)
		{
			return;
		}

		string text = string.Empty;

		// this is for the multiplier sale
		if(sale.SaleType == PremiumSaleType.OneTime)
		{
			text = "x2";
		}
		else
		{
			// Other sale types show the bonus as a whole percentage with a plus sign; for example,
			// DiamondsBonus 0.25 gives "+25%".
			text = string.Format("+{0:0%}", sale.DiamondsBonus);
		}

		if(SaleBonusLabel != null)
		{
			SaleBonusLabel.text = text;
		}
	}

	void RefreshSaleTitleLabel()
	{
		if(SaleTitleLabel != null)
		{
			SaleTitleLabel.text = LocalizationManager.GetText("SALE_TITLE");
		}
	}

	void RefreshSaleBonus()
	{
		if(SaleBonusLabel == null)
		{
			return;
		}

		// The overlay and the badge, which is the label's parent object, are shown only when the
		// current sale covers this package. The label text is still updated from the current sale
		// either way, and left alone when there is no sale.
		bool showSale = PremiumSaleManager.Instance.IsPackageAffectedByCurrentSale(PackageType);

		if(SaleCardOverlay != null)
        {
			SaleCardOverlay.SetActive(showSale);
        }

        if (SaleBonusLabel != null)
		{
			SaleBonusLabel.transform.parent.gameObject.SetActive(showSale);
		}
		RefreshSaleBonusLabel(PremiumSaleManager.Instance.CurrentSale);
	}

	protected override Sprite GetSprite()
	{
		return PremiumShopManager.GetDiamondPackageSprite(PackageType);
	}

	protected override bool TryToPurchase()
	{
		// Dont use this no more!
		return false;
	}

	protected override void Clicked ()
	{
		if (GameLoopController.Instance.CheckConnectionLoss ())
		{
			return;
		}
		// Nothing happens when a connection loss is detected or the package type has no
		// definition.
		var diam = PremiumPackageDefinitions.GetDiamondPackage(PackageType);
		if(diam != null)
		{
			if(HossimSettings.IsDebug)
			{
				DebugModePackageClicked(diam);
			}
			else
			{
				ProductionModePackageClicked(diam);
			}
		}
	}

	void DebugModePackageClicked(PremiumShopDiamondPackage package)
	{
		// simulate call to purchase event
		var eventArgs = new IapProduct();
		// Only the store id and the name are filled in on the product passed to the purchase
		// handler.
		eventArgs.id = package.IapID;
		eventArgs.name = package.Name;
		PremiumShopManager.PlayerPurchasedPremiumPackage(eventArgs);
	}

    void ProductionModePackageClicked(PremiumShopDiamondPackage package)
	{
		// The flag is set before the store purchase begins, marking that the player is being sent
		// to a dialog outside the game.
		GameStateManager.PlayerSentOutsideForDialog = true;
		UnityShopHandler.Instance.BuyConsumable(package.IapID);
	}
}
