/*
 * Displays one production slot and handles its buttons. After Init binds a slot, UpdateStep runs
 * on each FixedUpdate that the game loop allows and on RefreshSlotUI. It works out which of three
 * states the slot is in (free, ready to claim, or in production) and sets the panels, item image,
 * progress bar and instant-cost text to match. The instant button pays diamonds, ends the timer
 * now and claims the item. A successful claim refreshes the warehouse shop and crafting UIs
 * through RefreshUIOnClaim, which subclasses can override along with UpdateStep.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;
using Analytics = AlleTro.Analytics;
using System.Collections.Generic;

public class WarehouseProductionSlotUIItem : MonoBehaviour 
{
    protected WarehouseProductionSlot productionSlot;

    //display
    public Image CurrentItemImage;
    
    public GameObject ClaimTextPanel;
    public DOTweenAnimation ClaimItemAnim;

    public LoaderBar ProductionBar;
    public TextMeshProUGUI InstantCostText;

    public GameObject ClaimPanel;
    public GameObject InProductionPanel;
    public GameObject AvailablePanel;

    //*****

    public WarehouseItemType ItemInProduction
    {
        get 
        { 
            if (productionSlot == null)
            {
                return WarehouseItemType.NONE;
            }

            return productionSlot.ItemType; 
        }
    }

    public void Init(WarehouseProductionSlot slot)
    {
        this.productionSlot = slot;
    }

    public void FixedUpdate()
    {
        if (GameLoopController.ShouldRunUpdate() == false)
        {
            return;
        }

        UpdateStep();
    }

    public void RefreshSlotUI()
    {
        UpdateStep();
    }

    protected virtual void UpdateStep()
    {
        if (productionSlot == null)
            return;

        bool productionSlotAvailable = this.productionSlot.IsAvailable;
        bool canClaim = this.productionSlot.CanClaimItem();
        // Exactly one of the three states holds: free, claimable, or in production, which means
        // neither of the other two.
        bool inProduction = (productionSlotAvailable == false && canClaim == false);

        UpdateSlotDisplay();

        if (AvailablePanel != null)
        {
            AvailablePanel.SetActive(productionSlotAvailable);
        }

        if (canClaim == true)
        {
            UpdateClaimAnim();
        }

        if (ClaimPanel != null)
        {
            ClaimPanel.SetActive(canClaim);
        }

        if (inProduction == true)
        {
            UpdateProductionBar();
            UpdateInstantCostText();
        }

        if (InProductionPanel != null)
        {
            InProductionPanel.SetActive(inProduction);
        }
    }

    private void UpdateSlotDisplay()
    {
        if (CurrentItemImage == null)
            return;

        if (this.productionSlot.IsAvailable == true)
        {
            CurrentItemImage.gameObject.SetActive(false);
        }
        else
        {
            Sprite itemSprite = GetItemSprite();
            CurrentItemImage.sprite = itemSprite;
            CurrentItemImage.gameObject.SetActive(true);
        }
    }

    public Sprite GetItemSprite()
    {
        if (this.productionSlot == null || this.productionSlot.ItemType == WarehouseItemType.NONE)
        {
            return null;
        }
        
        return WarehouseItemDefinition.GetItemSprite(this.productionSlot.ItemType);
    }

    private void UpdateClaimAnim()
    {

    }
        
    private void UpdateProductionBar()
    {
        if (ProductionBar == null)
            return;

        float duration = this.productionSlot.GetDuration();
        // A zero duration is replaced by 1 to avoid dividing by zero.
        if (duration == 0f)
        {
            duration = 1f;
        }

        float remaining = this.productionSlot.GetRemainingTime();

        // The fill is the fraction of time remaining, so the bar shrinks as production goes on.
        // For example, 30 s left of 120 s gives 0.25.
        float factor = remaining / duration;
        ProductionBar.ChangeBarFill(factor);

        string remainingString = StringUtil.GetTimeString(remaining);
        ProductionBar.ChangeText(remainingString);
    }

    private void UpdateInstantCostText()
    {
        if (this.productionSlot.IsAvailable == true ||
            this.productionSlot.CanClaimItem() == true)
        {
            return;
        }

        int price = this.productionSlot.GetInstantPrice();
        string priceString = StringUtil.GetPremiumCostString(price, true);

        if (InstantCostText != null)
            InstantCostText.text = priceString;
    }

    //*****

    public void OnInstantButtonClick()
    {
        if (this.productionSlot.IsAvailable == true)
            return;

        int price = this.productionSlot.GetInstantPrice();
        // In the free cases GetInstantPrice returns 0, and the button pays 0.
        if (PlayerProfile.CurrentPlayer.Pay(price, Currency.Premium) == true)
        {
            //set end time as now
            this.productionSlot.InitTimer(TimeManager.Now);

            UIController.Instance.PlayerReceivedPremiumMoney(-price);

            // The item type has to be read before the claim, because a successful claim resets it
            // to NONE.
            WarehouseItemType itemType = this.productionSlot.ItemType;
            // If the warehouse is full, the diamonds are already spent but the item stays in the
            // slot with its timer finished. It can be claimed later with the claim button.
            if (TryToClaim() == true)
            {
                LogAnalytics(price, itemType);
            }
            else
            {
                //this would mean that the item cannot be claimed because there are too many
                AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
            }
        }
    }

    private void LogAnalytics(int price, WarehouseItemType itemType)
    {
        // Free instant finishes are not logged.
        if(price <= 0)
        {
            return;
        }

        string eventName = null;
        if (GlobalBoosterDefinition.IsItemInstantBooster(itemType) == true)
        {
            eventName = "D_InstantCraftingInstantItemFinish";
        }
        else if (GlobalBoosterDefinition.IsItemTimedBooster(itemType) == true)
        {
            eventName = "D_InstantCraftingTimedItemFinish";
        }
        else
        {
            eventName = "D_InstantWarehouseItemFinish";
        }
        AnalyticsManager.SendOnlineAnalytics(eventName,
            AnalyticsManager.DiamondCostAndItemNameDictionary(price, itemType.ToString()));

        Dictionary<string, Dictionary<string, string>> fields =
            AlleTro.Analytics.EventDefinitions.CreatePurchaseParams("Crafting", "MedicalSuppliesInstantClaimed", itemType.ToString(), AlleTro.Analytics.EventDefinitions.GetDiamondParams(price));
        AnalyticsManager.SendAlleTroBalanceChangeEvent(fields);
    }

    protected virtual void RefreshUIOnClaim()
    {
        UIController.Instance.WarehouseShopController.Refresh();
        UIController.Instance.WarehouseShopController.CraftingUIController.Refresh();
    }

    //*****

    public void OnClaimButtonClick()
    {
        TryToClaim();
    }

    public bool TryToClaim()
    {
        if (this.productionSlot.ClaimItem() == true)
        {
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);

            RefreshUIOnClaim();
            return true;
        }

        // The warehouse-full message appears only when there is no room. A claim that fails
        // because the item is not finished fails silently.
        if (Warehouse.PlayerWarehouse.CanAddItem(this.productionSlot.ItemType) == false)
        {
            UIController.Instance.ShowInfoMessage(LocalizationManager.GetText("ITEMS_PURCHASE_WAREHOUSEFULL_TEXT"));
        }

        return false;
    }

    public void SpeedUpProduction(int seconds)
    {
        if (this.productionSlot == null)
            return;

        // Does nothing when no slot is bound. The slot itself ignores the call when it is free.
        this.productionSlot.SpeedUpProduction(seconds);
    }
}
