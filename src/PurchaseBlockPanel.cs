/*
 * Drives the dialog for buying a block region. Refresh stores the region id and then fills the
 * coin and blueprint costs, the level-lock text, the buy buttons and the floor preview. While
 * enabled, it listens for warehouse changes and reruns Refresh for the stored region, so the
 * blueprint counts stay current. A purchase either goes ahead directly when the player can afford
 * it, or opens the missing-resources dialog, whose confirm action completes it. Visibility is
 * switched through named UI elements, and showing the dialog hides the main left and right
 * buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System;

public class PurchaseBlockPanel : UISingleton<PurchaseBlockPanel>
{
    public TextMeshProUGUI CostText;

    public TextMeshProUGUI BlueprintsCostText;

    public TextMeshProUGUI UnlockLevelText;

    public GameObject RegularBuyButton;

    public GameObject BuyWithDiamondsButton;

    public TextMeshProUGUI DiamondCostLabel;

    public Image BlockFloorImage;

    public GameObject GetMoreBlueprintsButton;

    /// <summary>
    /// Region from the last Refresh; the click handlers and the warehouse callback all act on it,
    /// so Refresh must run before they are used.
    /// </summary>
    private int currentRegionId;

    /// <summary>
    /// Element names passed to UIUtil.ShowHideUiElement so that ToggleVisibility shows or hides the
    /// dialog as a group.
    /// </summary>
    private static readonly string[] PurchaseBlockUIElements = new[]
    {
        "expand_hospital_black_mask",
        "expand_hospital_dialog",
    };

    private void OnEnable()
    {
        Warehouse playerWarehouse = Warehouse.PlayerWarehouse;
        // Subscribed here and removed in OnDisable, so the handler is attached only while the
        // panel is enabled and is not added twice.
        playerWarehouse.onWarehouseChange += WarehouseRefreshed;
    }

    private void OnDisable()
    {
        Warehouse playerWarehouse = Warehouse.PlayerWarehouse;
        playerWarehouse.onWarehouseChange -= WarehouseRefreshed;
    }

    private void WarehouseRefreshed()
    {
        // The refresh is skipped when GameLoopController says updates should not run, and under
        // test settings.
        if (GameLoopController.ShouldRunUpdate() && !HossimSettings.IsTesting)
        {
            Refresh(currentRegionId);
        }
    }

    public void Refresh(int selectedRegionId)
    {
        currentRegionId = selectedRegionId;

        RefreshCostText();
        RefreshBlueprintsCostText();
        RefreshGetMoreBlueprintsButton();

        RefreshLevelUnlockedText();

        RefreshPurchaseButtons();
        RefreshFloorImage();
    }

    private void RefreshCostText()
    {
        string costString = BlockManager.Instance.GetBlockRegionPrice(currentRegionId).ToString();
        CostText.text = costString;
    }

    private void RefreshBlueprintsCostText()
    {
        int blueprintsCost = BlockManager.Instance.GetBlockBlueprintsPrice(currentRegionId);
        int blueprintsAmount = Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Misc_Blueprint);
        // Shows the owned count over the needed count; for example, 3 blueprints owned against a
        // price of 5 gives "3 / 5".
        string blueprintsText = string.Format("{0} / {1}", blueprintsAmount, blueprintsCost);

        BlueprintsCostText.text = blueprintsText;
    }

    private void RefreshGetMoreBlueprintsButton()
    {
        if (GetMoreBlueprintsButton != null)
        {
            int blueprintsCost = BlockManager.Instance.GetBlockBlueprintsPrice(currentRegionId);
            int blueprintsAmount = Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Misc_Blueprint);
            // The button shows only when stock is strictly below the cost; exactly enough
            // blueprints hides it.
            if (blueprintsAmount < blueprintsCost)
            {
                GetMoreBlueprintsButton.SetActive(true);
            }
            else
            {
                GetMoreBlueprintsButton.SetActive(false);
            }
        }
    }

    private void RefreshLevelUnlockedText()
    {
        if (!BlockManager.Instance.IsBlockRegionLevelUnlocked(currentRegionId))
        {
            int requiredLevel = BlockManager.Instance.GetBlockRegionUnlockLevel(currentRegionId);

            // The required level is converted through GetUserDisplayLevel before it is formatted
            // into the localized lock text.
            int playerLevel = PlayerProfile.GetUserDisplayLevel(requiredLevel);
            string reachLevelText = LocalizationManager.GetText("GENERIC_ALERT_LOCKED_REACHLEVEL");
            string displayText = string.Format(reachLevelText, playerLevel);

            UnlockLevelText.text = displayText;
            UnlockLevelText.gameObject.SetActive(true);
        }
        else
        {
            UnlockLevelText.gameObject.SetActive(false);
        }
    }

    public void RefreshFloorImage()
    {
        if (BlockFloorImage != null)
        {
            Sprite floorSprite = PaintDefinition.GetFloorDefinition(PaintShop.Instance.CurrentFloorPaint).GetSprite();
            BlockFloorImage.sprite = floorSprite;
        }
    }

    private void RefreshPurchaseButtons()
    {
        // A level-locked region hides both buy buttons, whatever the player's funds.
        if (!BlockManager.Instance.IsBlockRegionLevelUnlocked(currentRegionId))
        {
            if (RegularBuyButton != null)
            {
                RegularBuyButton.SetActive(false);
            }

            if (BuyWithDiamondsButton != null)
            {
                BuyWithDiamondsButton.SetActive(false);
            }

            return;
        }

        bool canAfford = BlockManager.Instance.CanAffordBlockRegion(currentRegionId);

        string buttonText = LocalizationManager.GetText("BLOCK_PURCHASE_UI_EXPAND_BUTTON");
        // The diamond price is computed only when the player cannot afford the region: the
        // blueprint shortfall and the coin shortfall are priced together into a single diamond
        // amount for the label.
        if (!canAfford)
        {
            int blueprintsCost = BlockManager.Instance.GetBlockBlueprintsPrice(currentRegionId);
            Dictionary<WarehouseItemType, int> additionalResources = new Dictionary<WarehouseItemType, int>
            {
                { WarehouseItemType.Misc_Blueprint, blueprintsCost }
            };
            Dictionary<WarehouseItemType, int> missingResources = GenericAdvisorDialog.GetMissingItems(additionalResources);

            int coinCost = BlockManager.Instance.GetBlockRegionPrice(currentRegionId);
            long missingCoins = GenericAdvisorDialog.GetMissingCoins(coinCost);

            int diamondCost = GenericAdvisorDialog.GetResourcesDiamondCost(missingCoins, missingResources);
            if (DiamondCostLabel != null)
            {
                DiamondCostLabel.text = diamondCost.ToString();
            }
        }

        // For an unlocked region, exactly one of the two buttons is active, chosen by canAfford.
        if (BuyWithDiamondsButton != null)
        {
            BuyWithDiamondsButton.SetActive(!canAfford);
        }

        if (RegularBuyButton != null)
        {
            RegularBuyButton.SetActive(canAfford);
        }
    }

    public void PurchaseButtonClicked()
    {
        // The lock is checked again because this handler runs without regard to which buttons are
        // visible.
        if (!BlockManager.Instance.IsBlockRegionLevelUnlocked(currentRegionId))
        {
            return;
        }

        if (!BlockManager.Instance.CanAffordBlockRegion(currentRegionId))
        {
            int blueprintsCost = BlockManager.Instance.GetBlockBlueprintsPrice(currentRegionId);
            Dictionary<WarehouseItemType, int> resources = new Dictionary<WarehouseItemType, int>
            {
                { WarehouseItemType.Misc_Blueprint, blueprintsCost }
            };
            int coinsCost = BlockManager.Instance.GetBlockRegionPrice(currentRegionId);

            // The lambda reads currentRegionId when it is invoked, so it buys whichever region is
            // current when the dialog confirms.
            Action buyAction = () =>
            {
                BlockManager.Instance.PurchaseBlockRegion(currentRegionId, false);
                // DoBlockPurchase is called with false here, so it subtracts no coin amount on
                // this path.
                DoBlockPurchase(currentRegionId, false);
            };

            GenericAdvisorDialog.Instance.ShowMissingResourcesDialog(coinsCost, resources, buyAction, "Construction", "BlockPurchase", string.Empty);
        }
        else
        {
            // On the direct path, the purchase follow-up runs only when PurchaseBlockRegion
            // reports success.
            if (BlockManager.Instance.PurchaseBlockRegion(currentRegionId, true))
            {
                DoBlockPurchase(currentRegionId, true);
            }
        }
    }

    public void InstantBlockPurchaseButtonClicked()
    {
        // Uses the same flow as the regular button; PurchaseButtonClicked picks the resources
        // dialog when the player cannot afford the region.
        PurchaseButtonClicked();
    }

    public void GetMoreBlueprintsButtonClicked()
    {
        UIController.Instance.InboxUIController.ToggleVisibility(true);
    }

    private void DoBlockPurchase(int regionId, bool deductCost)
    {
        // After a purchase, the game returns to the idle state, the selected item is cleared and
        // the dialog is closed.
        GameStateManager.Instance.CurrentGameState = GameState.Idle;
        GameController.Instance.DeselectCurrentItem();
        ToggleVisibility(false);

        if (deductCost)
        {
            int blockRegionCost = BlockManager.Instance.GetBlockRegionPrice(currentRegionId);
            // The cost is widened to long and negated, so PlayerReceivedMoney gets a negative
            // amount.
            UIController.Instance.PlayerReceivedMoney(-(long)blockRegionCost);
        }
    }

    public void OnHide()
    {
        GameController.Instance.RevertToIdle();
    }

    public void ToggleVisibility(bool flag)
    {
        for (int i = 0; i < PurchaseBlockUIElements.Length; ++i)
        {
            UIUtil.ShowHideUiElement(PurchaseBlockUIElements[i], flag, false);
        }
        // The main left and right buttons are set to the opposite of the dialog's visibility.
        UIController.Instance.ToggleMainLeftRightButtons(!flag);
    }
}
