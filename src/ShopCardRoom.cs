/*
 * Shop card for one room type. Refresh redraws the base card, then the placed-over-allowed count
 * and the build time. The overrides change the locked display, and the price text when rooms of
 * this type are in storage. Locking depends on how many rooms the player's level allows. Buying
 * first asks RoomManager whether it is allowed; if it is, GameController builds the room,
 * otherwise the card explains why through an ordered set of checks.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ShopCardRoom : ShopCard
{
    public RoomType RoomType;

    public GameObject PlacedRoomCountPanel;
    public TextMeshProUGUI PlacedRoomCountText;
    public GameObject RoomBuildTimePanel;
    public TextMeshProUGUI RoomBuildTimeText;

    public Image PriceCoinImage;
    public Image StoredBoxImage;

    public void Init(RoomType type)
    {
        RoomType = type;
        Refresh();
    }

    public override void Refresh()
    {
        base.Refresh();

        RefreshRoomCount();
        RefreshRoomBuildTime();
    }

    private void RefreshRoomCount()
    {
        // count placed rooms of this type
        int maxRooms = RoomDefinition.GetAllowedRoomsForType(RoomType, PlayerProfile.CurrentPlayer.Level);
        // Count includes construction sites as well as placed rooms. For example, 2 placed plus 1
        // site with 3 allowed shows "3 / 3" and passes true to RefreshCardColor.
        int placedRooms = RoomManager.GetPlacedRoomsCount(RoomType, false);
        placedRooms += RoomManager.GetConstructionSitesCount(RoomType);

        if (PlacedRoomCountText != null)
        {
            PlacedRoomCountText.text = string.Format("{0} / {1}", placedRooms, maxRooms);
        }
        RefreshCardColor(placedRooms >= maxRooms);
    }

    override protected void RefreshLockedDisplay()
    {
        base.RefreshLockedDisplay();

        // Locked hides the count and build-time panels and shows LockedPanel; unlocked does the
        // reverse.
        if (IsLocked())
        {
            HideElementsWhenLocked();
        }
        else
        { 
            ShowElementsWhenUnlocked();
        }
    }

    override protected string GetLockedText()
    {
        if (!IsLocked())
        {
            return string.Empty;
        }

        // Text names the room's unlock level, while IsLocked itself tests the allowed room count.
        int level = RoomDefinition.GetRoomUnlockLevel(RoomType);
        level = PlayerProfile.GetUserDisplayLevel(level);

        return string.Format(LocalizationManager.GetText("GENERIC_ALERT_LOCKED_REACHLEVEL"), level.ToString());
    }

    private void RefreshRoomBuildTime()
    {
        if (RoomBuildTimeText != null)
        {
            int storedRooms = RoomManager.GetStoredRoomsOfType(RoomType);

            // A stored room takes no construction time, so the label shows zero.
            if (storedRooms > 0)
            {
                RoomBuildTimeText.text = StringUtil.GetTimeString(0, false);
            }
            else
            { 
                RoomBuildTimeText.text = StringUtil.GetTimeString(RoomManager.GetRoomConstructionTime(RoomType), false); 
            }
        }
    }

    override protected void RefreshCardPrice()
    {
        int storedRooms = RoomManager.GetStoredRoomsOfType(RoomType);
        // Stored rooms replace the price: the coin image is hidden and the stored count is shown
        // in its place. Otherwise the coin image comes back and the base price text is used.
        if (storedRooms > 0)
        {
            PriceCoinImage.gameObject.SetActive(false);
            string storedText = string.Format(LocalizationManager.GetText("ROOM_MISC_STORED_TEXT"), storedRooms);
            cardPriceText.text = storedText;
        }
        else
        {
            PriceCoinImage.gameObject.SetActive(true);
            base.RefreshCardPrice();
        }
    }

    private void HideElementsWhenLocked()
    {
        PlacedRoomCountPanel.gameObject.SetActive(false);
        RoomBuildTimePanel.gameObject.SetActive(false);
        LockedPanel.SetActive(true);
    }
    private void ShowElementsWhenUnlocked()
    {
        PlacedRoomCountPanel.gameObject.SetActive(true);
        RoomBuildTimePanel.gameObject.SetActive(true);
        LockedPanel.SetActive(false);
    }

    override protected bool TryToPurchase()
    {
        // CanPurchaseRoom gates the buy, and this method returns that check rather than whether
        // BuyNewRoom succeeded.
        bool res = RoomManager.CanPurchaseRoom(RoomType);

        if (res)
        {
            bool roomPurchased = GameController.Instance.BuyNewRoom(RoomType);
            if (roomPurchased)
            {
                UIController.Instance.UpdateUIState();
            } 
        }
        else
        {
            // Reasons are checked in order: construction not allowed, level below the unlock
            // level, can't pay the room price in regular currency. If none of these applies, the
            // type is reported as already at its allowed count.
            if (!RoomManager.IsConstructionAllowed())
            {
                UIController.Instance.ShowInfoMessage(LocalizationManager.GetText("ROOM_MISC_UNDERCONSTRUCTION_TEXT"));
            }
            else if (PlayerProfile.CurrentPlayer.Level < RoomDefinition.GetRoomUnlockLevel(RoomType))
            {
                int level = PlayerProfile.GetUserDisplayLevel(RoomDefinition.GetRoomUnlockLevel(RoomType));
                string message = string.Format(LocalizationManager.GetText("GENERIC_ALERT_LOCKED_REACHLEVEL"), level);
                UIController.Instance.ShowInfoMessage(message);
            }
            else if (!PlayerProfile.CurrentPlayer.CanPay(RoomDefinition.GetRoomPrice(RoomType), Currency.Regular))
            {
                GenericAdvisorDialog.Instance.ShowMissingCurrencyDialog(GetCurrency());
            }
            else
            {
                int maxRoomCount = RoomDefinition.GetAllowedRoomsForType(RoomType, PlayerProfile.CurrentPlayer.Level);
                // Message includes the number of rooms of this type allowed at the player's level.
                string message = string.Format(LocalizationManager.GetText("ROOM_MISC_ALREADYOWN_TEXT"), maxRoomCount);
                UIController.Instance.ShowInfoMessage(message);
            }
        }

        return res;
    }

    override protected string GetName()
    {
        return RoomDefinition.GetRoomName(RoomType);
    }

    override protected long GetPrice()
    {
        return RoomDefinition.GetRoomPrice(RoomType);
    }

    override protected Sprite GetSprite()
    {
        return RoomDefinition.GetRoomIcon(RoomType);
    }

    override protected string GetInfoPopupText()
    {
        return RoomDefinition.GetRoomDescription(RoomType);
    }

    override protected bool IsLocked()
    {
        int maxRooms = RoomDefinition.GetAllowedRoomsForType(RoomType, PlayerProfile.CurrentPlayer.Level);
        // Locked when the player's level allows zero rooms of this type; any allowed count of 1 or
        // more unlocks it.
        return maxRooms == 0;
    }
}
