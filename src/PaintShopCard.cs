/*
 * Shows one paint offer as a recycled scroller cell and turns its buttons into calls on the card
 * data it was given. Init stores the data and runs Refresh, which redraws the name, image, prices,
 * buttons, background and offer timer from that data. Buy checks the currency price and the
 * blueprints, pays, then calls the data's Purchase. Apply and Preview pass straight to the data.
 * The card keeps no state of its own except a cached selection flag, which FixedUpdate compares
 * with the data to catch changes made elsewhere.
 */
using EnhancedUI.EnhancedScroller;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// PaintShopCard, EnhancedScroller cell used in the paint shop.
/// Contains all the GUI elements.
/// </summary>
public class PaintShopCard : EnhancedScrollerCellView
{
    [SerializeField]
    private TextMeshProUGUI cardNameText;

    [SerializeField]
    private TextMeshProUGUI limitedOfferText;

    [SerializeField]
    private GameObject pricePanel;

    [SerializeField]
    private TextMeshProUGUI cardPriceText;

    [SerializeField]
    private Image cardCurrencyImage;

    [SerializeField]
    private TextMeshProUGUI cardBlueprintsPriceText;

    [SerializeField]
    private GameObject blueprintsPrice;

    [SerializeField]
    private Image cardBackground;

    [SerializeField]
    private GameObject limitedOfferBg;

    [SerializeField]
    private GameObject selectedBg;

    [SerializeField]
    private Image cardImage;

    [SerializeField]
    private Button buyButton;

    [SerializeField]
    private Button applyButton;

    [SerializeField]
    private Button previewButton;

    private PaintShopCardData cardData;

    /// <summary>
    /// Selection state seen at the last refresh; FixedUpdate compares it with the data to spot
    /// changes.
    /// </summary>
    private bool isSelected;

    private void Start()
    {
        if (buyButton != null)
            buyButton.onClick.AddListener(ClickedBuy);

        if (applyButton != null)
            applyButton.onClick.AddListener(ClickedApply);

        if (previewButton != null)
            previewButton.onClick.AddListener(ClickedPreview);
    }

    /// <summary>
    /// Polls the data every fixed step because applying another card changes this card's selection
    /// without calling it. On a change, only the buttons and background are redrawn before the flag
    /// is updated.
    /// </summary>
    private void FixedUpdate()
    {
        if (isSelected != cardData.IsSelected())
        {
            RefreshButtons();
            RefreshCardBackground();
            isSelected = cardData.IsSelected();
        }
    }

    /// <summary>
    /// Needs to run before FixedUpdate polls the data. Recycled cells receive new data here, so
    /// Refresh rewrites every element.
    /// </summary>
    public void Init(PaintShopCardData cardData)
    {
        this.cardData = cardData;

        Refresh();
    }

    /// <summary>
    /// Plays the success sound only when the purchase completed right away; a shortfall that opens
    /// a dialog counts as a failure here.
    /// </summary>
    private void ClickedBuy()
    {
        bool purchased = TryToPurchase();

        if (purchased)
        {
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
        }
        else
        {
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.InvalidPlacement);
        }
    }

    private void ClickedApply()
    {
        Apply();
    }

    private void ClickedPreview()
    {
        cardData.SetPreview();
    }

    public void Refresh()
    {
        RefreshCardName();

        RefreshCardImage();

        RefreshCardPrice();

        RefreshButtons();

        RefreshCardBackground();

        RefreshLimitedOfferText();

        isSelected = cardData.IsSelected();
    }

    /// <summary>
    /// An owned card hides buy and preview. Apply shows only for an owned card that is not the
    /// current paint, so an unowned card never shows apply.
    /// </summary>
    private void RefreshButtons()
    {
        bool owned = cardData.IsOwned();

        buyButton.gameObject.SetActive(!owned);

        previewButton.gameObject.SetActive(!owned);

        bool selected = cardData.IsSelected();

        applyButton.gameObject.SetActive(!selected && owned);
    }

    private void RefreshCardName()
    {
        string name = GetName();

        if (cardNameText != null)
            cardNameText.text = name;
    }

    private void RefreshCardImage()
    {
        if (cardImage != null)
        {
            cardImage.sprite = GetSprite();
        }
    }

    private void RefreshCardBackground()
    {
        if (selectedBg != null)
            selectedBg.gameObject.SetActive(cardData.IsSelected());

        if (limitedOfferBg != null)
        {
            // The limited-offer background appears only for extra content that the player has not
            // bought yet.
            bool showBg = !cardData.IsOwned() && cardData.IsExtraContent();
            limitedOfferBg.SetActive(showBg);
        }
    }

    private void RefreshLimitedOfferText()
    {
        if (limitedOfferText != null)
        {
            // The base data returns -1, so the timer's parent object stays hidden unless a
            // subclass reports more than zero seconds left.
            float remainingTimeSeconds = cardData.GetRemainingContentTime();
            bool isContentAvailable = remainingTimeSeconds > 0.0f;

            limitedOfferText.transform.parent.gameObject.SetActive(isContentAvailable);

            if (isContentAvailable)
            {
                string timeString = StringUtil.GetTimeString(remainingTimeSeconds, false);

                limitedOfferText.text = timeString;
            }
        }
    }

    private void RefreshCardPrice()
    {
        bool owned = cardData.IsOwned();

        if (cardPriceText != null && pricePanel != null)
        {
            // Each price panel shows only when the card is unowned and that price is above zero.
            // For example, an unowned card costing 0 coins and 5 blueprints hides the currency
            // panel but shows the blueprint one. The texts are written even while hidden.
            pricePanel.gameObject.SetActive(!owned);

            if (GetPrice() == 0)
            {
                pricePanel.gameObject.SetActive(false);
            }

            cardPriceText.text = GetPrice().ToString();

            cardCurrencyImage.sprite = GetCurrency() == Currency.Premium ? ResourcesManager.Instance.DiamondSprite : ResourcesManager.Instance.CoinSprite;
        }

        if (cardBlueprintsPriceText != null && blueprintsPrice != null)
        {
            blueprintsPrice.gameObject.SetActive(!owned);

            if (GetBlueprintsPrice() == 0)
            {
                blueprintsPrice.gameObject.SetActive(false);
            }

            cardBlueprintsPriceText.text = GetBlueprintsPrice().ToString();
        }
    }

    private Currency GetCurrency()
    {
        return cardData.GetCurrency();
    }

    private string GetName()
    {
        return cardData.GetName();
    }

    private long GetPrice()
    {
        return cardData.GetPrice();
    }

    private int GetBlueprintsPrice()
    {
        return cardData.GetBlueprintsPrice();
    }

    private Sprite GetSprite()
    {
        return cardData.GetSprite();
    }

    /// <summary>
    /// Returns true only when payment went through and the data was purchased; in every other case
    /// it returns false.
    /// </summary>
    private bool TryToPurchase()
    {
        long price = GetPrice();
        var currency = GetCurrency();

        bool playerCanPayPrice = PlayerProfile.CurrentPlayer.CanPay(price, currency);
        int blueprintsPrice = GetBlueprintsPrice();
        bool playerCanPayBlueprintsPrice = blueprintsPrice <= Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Misc_Blueprint);

        // Both checks must pass. If Pay still reports failure, no dialog is shown and false is
        // returned.
        if (playerCanPayPrice && playerCanPayBlueprintsPrice)
        {
            if (PlayerProfile.CurrentPlayer.Pay(price, currency))
            {
                UIController.Instance.PlayerReceivedMoney(-price, currency);
                Warehouse.PlayerWarehouse.RemoveItem(WarehouseItemType.Misc_Blueprint, blueprintsPrice);
                Purchase();
                return true;
            }
        }
        else if (currency == Currency.Premium && !PlayerProfile.CurrentPlayer.CanPay(price, currency))
        {
            // Reached whenever premium currency is short, regardless of the blueprint count.
            GenericAdvisorDialog.Instance.ShowMissingCurrencyDialog(currency);
        }
        else
        {
            // Any other shortfall, such as coins short with enough blueprints, opens the
            // missing-resources dialog with the price and blueprint count. Its callback runs
            // Purchase, which marks the item bought and refreshes this card.
            var resources = new Dictionary<WarehouseItemType, int>() { { WarehouseItemType.Misc_Blueprint, blueprintsPrice } };

            Action afterRecipePurchase = () => Purchase(); ;
            string context = "Paint Shop";
            string purchaseOrigin = "PaintShopPurchase";
            string title = string.Empty;
            GenericAdvisorDialog.Instance.ShowMissingResourcesDialog(price, resources, afterRecipePurchase, context, purchaseOrigin, title);
        }

        return false;
    }

    /// <summary>
    /// Refreshes after the data changes so that the prices, buttons and background reflect the new
    /// ownership.
    /// </summary>
    private void Purchase()
    {
        cardData.Purchase();

        Refresh();
    }

    private void Apply()
    {
        cardData.Apply();

        Refresh();
    }
}
