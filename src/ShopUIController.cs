/*
 * Coordinates the shop screen. It shows or hides the shop's UI elements by name, picks which card
 * list is visible, keeps the current room and prop modes, and reloads the room, prop and premium
 * lists. Each outside entry point shows the shop, selects a list index, highlights the matching
 * tab, and reloads the premium list with a scroll factor where needed. ChangeStoreMode uses the
 * position in shopCardLists as the list index, so that array's order must match the tab values
 * callers pass.
 */
using UnityEngine;

public class ShopUIController : MonoBehaviour 
{
    /// <summary>
    /// Shop UI elements that ToggleVisibility shows or hides together.
    /// </summary>
    private static string[] shopDoozyElements = new string[] { "shop_bg", "shop_mask", "shop_side_buttons", "shop_tabs_room", "shop_tabs_prop", "shop_cards_prop_submenu" };
    /// <summary>
    /// Order matters: ChangeStoreMode shows the entry whose index equals tab, e.g. 0 is the premium
    /// list and 2 the room list.
    /// </summary>
    private static string[] shopCardLists = new string[] {"shop_cards_premium", "shop_cards_prop", "shop_cards_room", "shop_cards_prop_submenu" };

    /// <summary>
    /// Mode passed to the room list on every reload; changed only by ChangeRoomStoreMode.
    /// </summary>
    private ShopModeRooms currentRoomShopMode;
    [SerializeField]
    private RoomListController roomListController;

    private ShopModeProps currentPropShopMode;
    [SerializeField]
    private PropListController propListController;

    [SerializeField]
    public PremiumShopListController premiumListController;

    public PremiumSalePurchaseDialog SalePurchaseDialog;
    public PremiumSubPurchaseDialog SubscriptionPurchaseDialog;

    public TabButtonGroupController TabButtonGroupController;

    // back button needs to be controlled manually because it was making the right button not show up on click??
    public GameObject BackButton;

    /// <summary>
    /// Scroll factor passed when the shop is opened for diamonds.
    /// </summary>
    private const float DiamondPackagesScrollFactor = 0.45f;

    public void Refresh()
    {
        RefreshRooms();
        RefreshProps();
        RefreshPremiumShop();
    }

    public void RefreshRooms()
    {
        roomListController.ReloadData(currentRoomShopMode);
    }

    public void RefreshProps()
    {
        propListController.ReloadData(currentPropShopMode);
    }

    /// <summary>
    /// Default of 0 is what most entry points use.
    /// </summary>
    public void RefreshPremiumShop(float scrollFactor = 0)
    {
        premiumListController.ReloadData(scrollFactor);
    }

    public void ToggleVisibility(bool visible)
    {
        for (int i = 0; i < shopDoozyElements.Length; i++)
        {
            UIUtil.ShowHideUiElement(shopDoozyElements[i], visible);
        }

        // Card lists are hidden only when closing; opening leaves them as they are until
        // ChangeStoreMode picks one.
        if (!visible)
        {
            // hide all card lists so they are ready when shop is opened
            for (int i = 0; i < shopCardLists.Length; i++)
            {
                UIUtil.ShowHideUiElement(shopCardLists[i], visible);
            }
        }
    }

    public void ChangeStoreMode(int tab)
    {
        for(int i =0; i < shopCardLists.Length; i++)
        {
            // Only the matching list is shown; a tab outside the array's range hides them all.
            bool show = (i == tab);
            UIUtil.ShowHideUiElement(shopCardLists[i], show);
        }

        Refresh();

        RefreshBackButton(tab);
    }

    public void ChangeRoomStoreMode(int mode)
    {
        // The int from the UI callback is cast straight to the enum, then all lists reload.
        currentRoomShopMode = (ShopModeRooms)mode;
        Refresh();
    }

    public void ChangePropStoreMode(int mode)
    {
        currentPropShopMode = (ShopModeProps)mode;
        Refresh();
    }

    public void OpenShopButtonClicked()
    {
        ToggleVisibility(true); // required to build list
        // Room mode is set before the room list is selected, so the list loads with that mode.
        ChangeRoomStoreMode(2);
        ChangeStoreMode(2); // starting room mode

        TabButtonGroupController.TabButtonClicked((int)ShopButtonsTab.Rooms);

        Refresh();

        UIController.Instance.ToggleMainLeftRightButtons(false);
    }

    public void BuyCoinsButtonClicked()
    {
        ToggleVisibility(true);
        ChangeStoreMode(0);

        TabButtonGroupController.TabButtonClicked((int)ShopButtonsTab.Shop);

        RefreshPremiumShop();
        UIController.Instance.ToggleMainLeftRightButtons(false);
    }

    public void BuyDiamondsButtonClicked()
    {
        ToggleVisibility(true);
        ChangeStoreMode(0);

        TabButtonGroupController.TabButtonClicked((int)ShopButtonsTab.Shop);

        RefreshPremiumShop(DiamondPackagesScrollFactor);
        UIController.Instance.ToggleMainLeftRightButtons(false);
    }

    public void WatchDiamondRVButtonClicked()
    {
        ToggleVisibility(true);
        ChangeStoreMode(0);

        TabButtonGroupController.TabButtonClicked((int)ShopButtonsTab.Shop);

        RefreshPremiumShop();
        UIController.Instance.ToggleMainLeftRightButtons(false);
    }

    public void BuyMoreBoxesButtonClicked()
    {
        ToggleVisibility(true);
        ChangeStoreMode(0);

        TabButtonGroupController.TabButtonClicked((int)ShopButtonsTab.Shop);

        // Scrolls with factor 1, and unlike the other premium entry points it leaves the main left
        // and right buttons as they are.
        RefreshPremiumShop(1f);
    }

    public void BuyPackageOnSaleButtonClicked()
    {
        ToggleVisibility(true);
        ChangeStoreMode(0);

        TabButtonGroupController.TabButtonClicked((int)ShopButtonsTab.Shop);

        RefreshPremiumShop();
        // Called after the reload, so it scrolls within the freshly loaded list.
        premiumListController.ScrollToPackageOnSale();
        UIController.Instance.ToggleMainLeftRightButtons(false);
    }

    private void RefreshBackButton(int storeMode)
    {
        if (BackButton != null)
        {
            // Back button shows only when the mode equals ShopButtons.Props.
            BackButton.SetActive(storeMode == (int)ShopButtons.Props);
        }
    }
}
