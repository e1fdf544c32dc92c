/*
 * Fills the premium shop scroller with one data object per row and turns each row into a cell
 * view. On Start the list is built once in a fixed order: the diamond reward-video row, then one
 * row per coin package type, diamond package type and subscription package type, then one row per
 * purchasable gift box. The scroller then asks GetCellView for each index, which picks the prefab
 * that matches the row's data type and refreshes that view from the row's data.
 */
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// List controller for the premium diamond shop tab.
/// </summary>
public class PremiumShopListController : EnhancedListController
{
	/// <summary>
	/// One cell prefab per row data type; GetCellView pairs each prefab with its data class.
	/// </summary>
	public EnhancedScrollerCellView CoinPackageListPrefab;
	public EnhancedScrollerCellView DiamondPackageListPrefab;
	public EnhancedScrollerCellView GiftBoxListPrefab;
	public EnhancedScrollerCellView DiamondRVListPrefab;
	public EnhancedScrollerCellView PremiumSubListPrefab;

    protected override void Start()
    {
        base.Start();
        InitData();
    }

	private void InitData() 
	{
		Data.Add(new DiamondRewardVideoListData());

		// Rows are appended in enum order, so enum order decides row order within each group.
		IEnumerable<CoinPackageType> coinTypes = EnumUtil.GetValues<CoinPackageType>();
		foreach (CoinPackageType packType in coinTypes) {
			CoinPackageListData data = new CoinPackageListData(packType);
			Data.Add(data);
		}

		foreach (DiamondPackageType diamondType in EnumUtil.GetValues<DiamondPackageType>()) {
			Data.Add(new DiamondPackageListData(diamondType));
		}

		foreach (SubscriptionPackageType subType in EnumUtil.GetValues<SubscriptionPackageType>()) {
			Data.Add(new PremiumSubListData(subType));
		}

		// Gift rows come from GiftManager's purchasable list rather than from an enum, so only
		// gifts in that list appear.
		List<GiftBoxType> giftBoxTypes = GiftManager.PurchasableGifts;
		foreach (GiftBoxType giftPackType in giftBoxTypes) {
			GiftBoxListData data = new GiftBoxListData(giftPackType);
			Data.Add(data);
		}
	}

    public void ReloadData(float scrollFactor = 0.0f)
    {
        ScrollView.ReloadData(scrollFactor);
    }

    /// <summary>
    /// Scrolls to the first package element that is on sale.
    /// </summary>
    public void ScrollToPackageOnSale()
    {
        // Stays 1.0 when no diamond package row is affected by the current sale.
        float scrollFactor = 1.0f;
        for (int i = 0; i < Data.Count; i++) {
            // Rows that are not diamond packages are skipped, so only a diamond package can be the
            // scroll target.
            DiamondPackageListData data = Data[i] as DiamondPackageListData;
            if (data == null) {
                continue;
            }
            if (PremiumSaleManager.Instance.IsPackageAffectedByCurrentSale(data.PackageType)) {
                // Turns the row index into a fraction of the list, then moves the position 0.1
                // earlier; for example, row 8 of 20 gives 0.4 - 0.1 = 0.3.
                scrollFactor = ((float) i) / Data.Count;
                scrollFactor -= 0.1f;
                break;
            }
        }
        ScrollView.ReloadData(scrollFactor);
    }

    public override EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        object obj = Data[dataIndex];
        EnhancedScrollerCellView cellview = null;

        // The data type is checked in turn; a row of any other type leaves cellview null, and null
        // is returned.
        if (obj is CoinPackageListData) {
            cellview = ScrollView.GetCellView(CoinPackageListPrefab);
            ShopCardMoneyPackage scmp = cellview as ShopCardMoneyPackage;
            scmp.Refresh(obj as CoinPackageListData);
        }
        else if (obj is GiftBoxListData) {
            cellview = ScrollView.GetCellView(GiftBoxListPrefab);
            ShopCardGiftBox scmp = cellview as ShopCardGiftBox;
            scmp.Refresh(obj as GiftBoxListData);
        }
        else if (obj is DiamondPackageListData) {
            cellview = ScrollView.GetCellView(DiamondPackageListPrefab);
            (cellview as ShopCardDiamondPackage).Refresh(obj as DiamondPackageListData);
        }
        else if (obj is DiamondRewardVideoListData) {
            cellview = ScrollView.GetCellView(DiamondRVListPrefab);
            (cellview as ShopCardDiamondRewardVideo).Refresh();
        }
        else if (obj is PremiumSubListData) {
            cellview = ScrollView.GetCellView(PremiumSubListPrefab);
            (cellview as ShopCardPremiumSub).Refresh(obj as PremiumSubListData);
        }

        // Only a view found for a matched row is activated before it is handed back.
        if (cellview != null) {
            cellview.gameObject.SetActive(true);
        }

        return cellview;
    }

    public override void RefreshCellViewData(EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
    {
    }
}
