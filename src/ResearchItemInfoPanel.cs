/*
 * Drives the research detail panel for one recipe: Refresh(recipeType) records the recipe in
 * currentRecipe, fills the serialized widgets (name, image, price, ingredients, buttons, level
 * bar, locked message, upgrade time, prerequisites and stats), then shows the panel. Nearly every
 * decision is read live from ResearchCraftManager.Instance, so apart from currentRecipe and the
 * slot lists cached in Start the panel keeps no research state of its own. FixedUpdate keeps the
 * countdown and instant-finish cost current while a research runs. The slot-finish event and the
 * three click handlers call Refresh again, so the view follows each state change.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;
using AlleTro.Analytics;

public class ResearchItemInfoPanel : MonoBehaviour
{
    /// <summary>
    /// Names of the UI elements that ToggleVisibility shows or hides together through
    /// UIUtil.ShowHideUiElement.
    /// </summary>
    private static readonly string[] ShowingUIElements = new string[]
    {
        "crafting_recipe_info_panel",
        "crafting_recipe_info_panel_mask",
    };

    public ResearchBoosterInfoStats boosterInfoStats;

    [SerializeField] private TextMeshProUGUI ResearchNameText;
    [SerializeField] private TextMeshProUGUI ResearchDescText;
    [SerializeField] private TextMeshProUGUI ResearchPrice;
    [SerializeField] private GameObject researchIngredientsList;
    [SerializeField] private Image ResearchResultImage;
    /// <summary>
    /// Built in Start from the children of researchIngredientsList; it stays null when that object
    /// isn't assigned, and RefreshResearchIngredients then does nothing.
    /// </summary>
    private List<WarehouseUIItemWithCount> ResearchIngredients;
    [SerializeField] private TextMeshProUGUI ResearchLockedMessage;
    [SerializeField] private GameObject ResearchButton; // this is the gameobject so we can hide it along with the price
    [SerializeField] private GameObject UpgradeButton;
    [SerializeField] private GameObject InstantButton;
    [SerializeField] private GameObject LevelDisplay; // this is the gameobject so we can hide it along with the bar

    // Booster Level Stuff
    [SerializeField] private LoaderBar LevelBar;
    [SerializeField] private TextMeshProUGUI CurrentBoosterLevel;
    [SerializeField] private TextMeshProUGUI NextBoosterLevel;
    [SerializeField] private GameObject NextLevelArrow;

    // Research time and instant
    [SerializeField] private TextMeshProUGUI ResearchTime;
    [SerializeField] private TextMeshProUGUI UpgradeTime;
    [SerializeField] private TextMeshProUGUI InstantButtonCost;

    // Upgrade Price
    [SerializeField] private TextMeshProUGUI MaxLevelText;
    [SerializeField] private GameObject UpgradePrice;

    // Upgrade Prerequisites List
    [SerializeField] private GameObject UpgradePrerequisites;
    /// <summary>
    /// Slots for unmet upgrade prerequisites, built in Start from the children of
    /// UpgradePrerequisites; null when that object isn't assigned.
    /// </summary>
    private List<ResearchPrerequisiteItem> PrerequisitesList;

    /// <summary>
    /// Recipe last accepted by Refresh(recipeType); the parameterless Refresh, the click handlers
    /// and the "being researched" checks all read it.
    /// </summary>
    private ResearchCraftType currentRecipe;

    /// <summary>
    /// The slot lists are built once, in hierarchy order, which fixes which slot each ingredient or
    /// prerequisite fills; GetComponentsInChildren without includeInactive leaves out children that
    /// are inactive when Start runs.
    /// </summary>
    private void Start()
    {
        if (researchIngredientsList != null)
        {
            ResearchIngredients = new List<WarehouseUIItemWithCount>(researchIngredientsList.GetComponentsInChildren<WarehouseUIItemWithCount>());
        }

        if (UpgradePrerequisites != null)
        {
            PrerequisitesList = new List<ResearchPrerequisiteItem>(UpgradePrerequisites.GetComponentsInChildren<ResearchPrerequisiteItem>());
        }
    }

    /// <summary>
    /// Subscribing on enable and removing on disable keeps a hidden panel from refreshing, and
    /// avoids adding the handler twice when the panel is shown again.
    /// </summary>
    private void OnEnable()
    {
        ResearchCraftManager.Instance.onResearchSlotFinish += Refresh;
    }

    private void OnDisable()
    {
        ResearchCraftManager.Instance.onResearchSlotFinish -= Refresh;
    }

    /// <summary>
    /// Runs every physics step, so the remaining-time labels and the instant cost follow the
    /// running timer between full refreshes.
    /// </summary>
    private void FixedUpdate()
    {
        RefreshResearchCurrentTime();
        RefreshInstantButton();
    }

    public void Refresh(ResearchCraftType recipeType)
    {
        CraftingRecipe recipeDefinition = CraftingDefinition.GetCraftRecipeDefinition(recipeType);
        // A recipe with no definition returns before anything changes, so currentRecipe and the
        // widgets keep showing the previous recipe.
        if (recipeDefinition == null)
        {
            return;
        }

        // Must be set before RefreshButtons and RefreshResearchLockedMessage, because both compare
        // currentRecipe with ItemBeingResearched.
        currentRecipe = recipeType;

        int boosterResearchLevel = ResearchCraftManager.Instance.GetBoosterUpgradeLevel(recipeType);

        // Info Panel
        RefreshResearchName(recipeDefinition.Result);
        RefreshResearchDesc(recipeDefinition.Result);
        RefreshResearchResultImage(recipeDefinition.Result);

        RefreshButtons(recipeType);

        // Price and ingredients are looked up for the recipe's current upgrade level, so the
        // figures change as the recipe levels up.
        RefreshResearchPrice(CraftingDefinition.GetResearchUnlockPrice(recipeType, boosterResearchLevel));
        RefreshResearchIngredients(CraftingDefinition.GetResearchUnlockIngredients(recipeType, boosterResearchLevel));

        RefreshResearchLockedMessage(recipeType);
        RefreshLevelDisplay(recipeType);

        // Upgrade Panel
        RefreshResearchUpgradeTime(recipeType);
        RefreshMaxLevelReachedText(recipeType);
        RefreshUpgradePriceDisplay(recipeType);
        RefreshPrerequisitesList(recipeType);

        // Stats panel
        boosterInfoStats.Init(recipeDefinition, true);

        ToggleVisibility(true);
    }

    /// <summary>
    /// Re-renders whatever recipe was last given to Refresh(recipeType).
    /// </summary>
    public void Refresh()
    {
        Refresh(currentRecipe);
    }

    // Info Panel -----

    private void RefreshResearchName(WarehouseItemType result)
    {
        string itemName = WarehouseItemDefinition.GetItemName(result);

        if (ResearchNameText != null)
        {
            ResearchNameText.text = itemName;
        }
    }

    private void RefreshResearchDesc(WarehouseItemType result)
    {
        string itemDesc = WarehouseItemDefinition.GetItemDescription(result);

        if (ResearchDescText != null)
        {
            ResearchDescText.text = itemDesc;
        }
    }

    private void RefreshResearchResultImage(WarehouseItemType result)
    {
        Sprite itemSprite = WarehouseItemDefinition.GetItemSprite(result);
        if (ResearchResultImage != null)
        {
            ResearchResultImage.sprite = itemSprite;
        }
    }

    private void RefreshButtons(ResearchCraftType recipeType)
    {
        bool researchable = ResearchCraftManager.Instance.IsRecipeResearchable(recipeType);
        bool researched = ResearchCraftManager.Instance.IsRecipeDiscovered(recipeType);
        bool upgradable = ResearchCraftManager.Instance.CanUpgradeRecipe(recipeType);
        // True only while a research runs on a different recipe. Example: researching A while
        // viewing B hides both buttons; viewing A itself leaves them governed by researchable,
        // researched and upgradable.
        bool isBeingResearched = ResearchCraftManager.Instance.IsResearchUnderway() &&
                                    (currentRecipe != ResearchCraftManager.Instance.ItemBeingResearched);

        if (ResearchButton != null)
        {
            ResearchButton.SetActive(researchable && !isBeingResearched);
        }

        if (UpgradeButton != null)
        {
            UpgradeButton.SetActive(researched && upgradable && !isBeingResearched);
        }
    }

    /// <summary>
    /// The level bar, the level labels and the arrow are only updated when LevelDisplay is
    /// assigned.
    /// </summary>
    private void RefreshLevelDisplay(ResearchCraftType recipeType)
    {
        bool researched = ResearchCraftManager.Instance.IsRecipeDiscovered(recipeType);

        if (LevelDisplay != null)
        {
            LevelDisplay.SetActive(researched);
            RefreshBoosterLevel(recipeType, researched);
        }
    }

    // new booster level stuff
    private void RefreshBoosterLevel(ResearchCraftType recipeType, bool researched)
    {
        // The stored booster level is zero-based, so one is added for display. Example: stored 0
        // with max level 2 gives "1/3" and a fill of 0.333; stored 2 gives "3/3" and a full bar.
        int level = ResearchCraftManager.Instance.GetBoosterLevel(recipeType) + 1;
        if (LevelBar != null)
        {
            LevelBar.ChangeText(level + "/" + (CraftingDefinition.GetMaxLevel(recipeType) + 1));
            LevelBar.ChangeBarFill((float)level / (float)(CraftingDefinition.GetMaxLevel(recipeType) + 1));
        }

        if (CurrentBoosterLevel != null)
        {
            CurrentBoosterLevel.text = string.Format(LocalizationManager.GetText("LEVEL_TEXT"), level);
        }

        if (NextBoosterLevel != null && NextLevelArrow != null)
        {
            // The arrow and the next-level number show only below the top level. Example: max 2
            // and displayed level 1 shows "2"; at displayed level 3, 3 < 3 is false, so the arrow
            // is hidden and the text is emptied.
            bool showNext = level < CraftingDefinition.GetMaxLevel(recipeType) + 1; // not a mistake.. show both current level and next level
            NextLevelArrow.SetActive(showNext);
            NextBoosterLevel.text = (!showNext) ? string.Empty : (level + 1).ToString();
        }
    }

    private void RefreshResearchPrice(int unlockPrice)
    {
        if (ResearchPrice != null)
        {
            string priceText = UIUtil.GetMoneyBasedColoredText(unlockPrice, Currency.Regular);
            ResearchPrice.text = priceText;
            // The price label is hidden when the price is zero or less, so a free unlock shows no
            // price.
            ResearchPrice.gameObject.SetActive(unlockPrice > 0);
        }
    }

    private void RefreshResearchUpgradeTime(ResearchCraftType recipeType)
    {
        // While a research runs this returns early, so the live countdown written by
        // RefreshResearchCurrentTime is not replaced by the full duration; both labels always
        // share one text.
        if (ResearchCraftManager.Instance.IsResearchUnderway())
        {
            return;
        }

        int bosterUpgradeLevel = ResearchCraftManager.Instance.GetBoosterUpgradeLevel(recipeType);
        string timeText = StringUtil.GetTimeString(CraftingDefinition.GetRecipeUpgradeTime(recipeType, bosterUpgradeLevel), false);

        if (ResearchTime != null)
        {
            ResearchTime.text = timeText;
        }

        if (UpgradeTime != null)
        {
            UpgradeTime.text = timeText;
        }
    }

    private void RefreshResearchCurrentTime()
    {
        // Counterpart of RefreshResearchUpgradeTime: it writes only while a research runs, and it
        // shows the slot's remaining time.
        if (!ResearchCraftManager.Instance.IsResearchUnderway())
        {
            return;
        }

        string timeText = StringUtil.GetTimeString(ResearchCraftManager.Instance.ResearchSlot.GetRemainingTime(), true);

        if (ResearchTime != null)
        {
            ResearchTime.text = timeText;
        }

        if (UpgradeTime != null)
        {
            UpgradeTime.text = timeText;
        }
    }

    private void RefreshResearchIngredients(Dictionary<WarehouseItemType, int> unlockIngredients)
    {
        // A null dictionary returns early and leaves the slots as the last refresh set them.
        if (unlockIngredients == null)
        {
            return;
        }

        if (ResearchIngredients != null)
        {
            // Ingredients fill slots in dictionary enumeration order; ingredients beyond the slot
            // count are dropped, and any leftover slots are hidden. Example: two ingredients and
            // four slots show slots 0 and 1 and hide slots 2 and 3.
            int i = 0;
            foreach (KeyValuePair<WarehouseItemType, int> ingredientPair in unlockIngredients)
            {
                if (i >= ResearchIngredients.Count)
                {
                    break;
                }

                // whItem is declared inside the loop, so each click lambda captures its own item
                // rather than the last one.
                WarehouseItemType whItem = ingredientPair.Key;
                int requiredCount = ingredientPair.Value;

                int stocks = Warehouse.PlayerWarehouse.GetItemStocks(whItem);

                ResearchIngredients[i].Init(whItem);
                // Each slot gets both the player's warehouse stock and the required count for this
                // level.
                ResearchIngredients[i].RefreshItemCount(stocks, requiredCount, true);

                ResearchIngredients[i].gameObject.SetActive(true);

                // Add popup
                ResearchIngredients[i].AddOnClickAction(item =>
                {
                    string itemName = WarehouseItemDefinition.GetItemName(whItem);
                    UIPopup.Instance.ShowPopup(item.GetComponent<RectTransform>(), itemName, PopupDirection.Up, 0.0f);
                });

                i++;
            }

            for (; i < ResearchIngredients.Count; i++)
            {
                ResearchIngredients[i].gameObject.SetActive(false);
            }
        }
    }

    private void RefreshResearchLockedMessage(ResearchCraftType recipeType)
    {
        // Branch order matters: a research running on another recipe wins over every other case;
        // then researchable, max level or discovered hides the message; only a recipe below its
        // unlock level gets the level requirement text.
        if (ResearchCraftManager.Instance.IsResearchUnderway() && (currentRecipe != ResearchCraftManager.Instance.ItemBeingResearched))
        {
            // use the same message as "in progress" ... I thought it would be helpful for player to know what's going on behind the scenes?
            ResearchLockedMessage.text = LocalizationManager.GetText("UI_ROOMUPGRADE_INPROGRESS_TEXT");
            ResearchLockedMessage.gameObject.SetActive(true);
        }
        // if we are cool with unlocking it
        else if (ResearchCraftManager.Instance.IsRecipeResearchable(recipeType))
        {
            ResearchLockedMessage.gameObject.SetActive(false);
        }
        // we dont want to see for max level items
        else if (ResearchCraftManager.Instance.IsMaxLevel(recipeType))
        {
            ResearchLockedMessage.gameObject.SetActive(false);
        }
        // if it's researched then we are cool
        else if (ResearchCraftManager.Instance.IsRecipeDiscovered(recipeType))
        {
            ResearchLockedMessage.gameObject.SetActive(false);
        }
        // if we dont have the right level then let us know
        else if (!ResearchCraftManager.Instance.HasPlayerReachedUnlockLevel(recipeType, PlayerProfile.CurrentPlayer.Level))
        {
            int reqResUnlockLevel = CraftingDefinition.GetResearchUnlockLevel(recipeType);
            // A negative unlock level returns early, leaving the message in whatever state the
            // last refresh gave it.
            if (reqResUnlockLevel < 0) { return; }

            ResearchLockedMessage.text = string.Format(LocalizationManager.GetText("GENERIC_ALERT_LOCKED_REACHLEVEL"),
                                         PlayerProfile.GetUserDisplayLevel(reqResUnlockLevel));
            ResearchLockedMessage.gameObject.SetActive(true);
        }
        else
        {
            ResearchLockedMessage.gameObject.SetActive(false);
        }
    }

    // Upgrade Panel

    private void RefreshPrerequisitesList(ResearchCraftType recipeType)
    {
        // Prerequisites shown are those for the recipe's current upgrade level.
        int nextBoosterLevel = ResearchCraftManager.Instance.GetBoosterUpgradeLevel(recipeType);

        // The block is visible only when the player has reached the unlock level, the recipe can't
        // be upgraded yet, it isn't at max level, and no research runs.
        bool showPrereqs = ResearchCraftManager.Instance.HasPlayerReachedUnlockLevel(recipeType, PlayerProfile.CurrentPlayer.Level) &&
                           !ResearchCraftManager.Instance.CanUpgradeRecipe(recipeType) &&
                           !ResearchCraftManager.Instance.IsMaxLevel(recipeType) &&
                           !ResearchCraftManager.Instance.IsResearchUnderway();

        if (UpgradePrerequisites != null)
        {
            UpgradePrerequisites.SetActive(showPrereqs);
        }

        if (PrerequisitesList == null)
        {
            return;
        }

        Dictionary<ResearchCraftType, int> RequiredResearchTechs = CraftingDefinition.GetRecipeRequiredTechs(recipeType, nextBoosterLevel);
        int i = 0;
        // Only requirements not yet met take a slot, and i advances only for those, so met
        // requirements leave no gap. Example: with three required techs where the middle one is
        // met, slots 0 and 1 show the first and third, and the rest are hidden.
        foreach (KeyValuePair<ResearchCraftType, int> researchTechPair in RequiredResearchTechs)
        {
            if (i >= PrerequisitesList.Count)
            {
                break;
            }

            if (!ResearchCraftManager.Instance.IsRecipeUpgraded(researchTechPair.Key, researchTechPair.Value))
            {
                // The level shown is one above the stored value, matching the +1 display offset in
                // RefreshBoosterLevel.
                PrerequisitesList[i].Init(researchTechPair.Key, researchTechPair.Value + 1);
                PrerequisitesList[i].gameObject.SetActive(true);
                i++;
            }
        }

        for (; i < PrerequisitesList.Count; i++)
        {
            PrerequisitesList[i].gameObject.SetActive(false);
        }
    }

    private void RefreshInstantButton()
    {
        if (InstantButton != null)
        {
            // The button and its cost appear only while the panel's own recipe is the one being
            // researched; the cost text is updated only then.
            bool researching = ResearchCraftManager.Instance.IsResearchUnderway() && (currentRecipe == ResearchCraftManager.Instance.ItemBeingResearched);

            if (InstantButtonCost != null && researching)
            {
                string premiumCostString = StringUtil.GetPremiumCostString(ResearchCraftManager.Instance.ResearchSlot.GetInstantPrice(), true, false);
                InstantButtonCost.text = premiumCostString;
            }

            InstantButton.SetActive(researching);
        }
    }

    private void RefreshMaxLevelReachedText(ResearchCraftType recipeType)
    {
        if (MaxLevelText != null)
        {
            bool isMaxLevel = ResearchCraftManager.Instance.IsMaxLevel(recipeType);
            // Max level shows the max-level text, and RefreshUpgradePriceDisplay hides the upgrade
            // price for the same case.
            MaxLevelText.gameObject.SetActive(isMaxLevel);
        }
    }

    private void RefreshUpgradePriceDisplay(ResearchCraftType recipeType)
    {
        if (UpgradePrice != null)
        {
            bool isMaxLevel = ResearchCraftManager.Instance.IsMaxLevel(recipeType);
            UpgradePrice.SetActive(!isMaxLevel);
        }
    }

    public void BeginResearchClicked()
    {
        // Ignored while any research runs. On failure the missing-resources dialog is offered only
        // if the recipe is still researchable; otherwise the click does nothing.
        if (ResearchCraftManager.Instance.IsResearchUnderway())
        {
            return;
        }
        
        if (ResearchCraftManager.Instance.TryToBeginResearch(currentRecipe, true))
        {
            Refresh(currentRecipe);
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
        }
        else if (ResearchCraftManager.Instance.IsRecipeResearchable(currentRecipe))
        {
            int boosterResearchLevel = ResearchCraftManager.Instance.GetBoosterUpgradeLevel(currentRecipe);
            int unlockPrice = CraftingDefinition.GetResearchUnlockPrice(currentRecipe, boosterResearchLevel);
            Dictionary<WarehouseItemType, int> unlockIngredients = CraftingDefinition.GetResearchUnlockIngredients(currentRecipe, boosterResearchLevel);

            // The dialog's purchase action retries the start with the second argument false, then
            // refreshes.
            System.Action purchaseAction = delegate()
            {
                ResearchCraftManager.Instance.TryToBeginResearch(currentRecipe, false);
                Refresh(currentRecipe);
            };

            GenericAdvisorDialog.Instance.ShowMissingResourcesDialog(
                unlockPrice,
                unlockIngredients,
                purchaseAction,
                "Research",
                "ResearchStarted",
                currentRecipe.ToString());
        }
    }

    public void BeginUpgradeClicked()
    {
        if (ResearchCraftManager.Instance.IsResearchUnderway())
        {
            return;
        }
        
        // Unlike BeginResearchClicked, every failed attempt opens the missing-resources dialog,
        // using the research unlock price and ingredients for the current upgrade level.
        if (ResearchCraftManager.Instance.TryBeginUpgrade(currentRecipe, true))
        {
            Refresh(currentRecipe);
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
        }
        else
        {
            int boosterResearchLevel = ResearchCraftManager.Instance.GetBoosterUpgradeLevel(currentRecipe);
            int unlockPrice = CraftingDefinition.GetResearchUnlockPrice(currentRecipe, boosterResearchLevel);
            Dictionary<WarehouseItemType, int> unlockIngredients = CraftingDefinition.GetResearchUnlockIngredients(currentRecipe, boosterResearchLevel);

            System.Action purchaseAction = delegate()
            {
                ResearchCraftManager.Instance.TryBeginUpgrade(currentRecipe, false);
                Refresh(currentRecipe);
            };

            GenericAdvisorDialog.Instance.ShowMissingResourcesDialog(
                unlockPrice,
                unlockIngredients,
                purchaseAction,
                "Research",
                "ResearchStarted",
                currentRecipe.ToString());
        }
    }

    public void InstantButtonClicked()
    {
        if (!ResearchCraftManager.Instance.IsResearchUnderway())
        {
            return;
        }

        // The price can be zero, since GetInstantPrice returns 0 in the tutorial's free-instant
        // case.
        int price = ResearchCraftManager.Instance.ResearchSlot.GetInstantPrice();

        // After a successful payment, the UI is given the negative amount, a purchase analytics
        // event is sent, and the research is finished and the panel refreshed; a failed payment
        // opens the missing-premium-currency dialog.
        if (PlayerProfile.CurrentPlayer.Pay(price, Currency.Premium))
        {
            UIController.Instance.PlayerReceivedPremiumMoney(-1 * price);
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.CoinJingle);
            
            Dictionary<string, Dictionary<string, string>> analyticsParams = EventDefinitions.CreatePurchaseParams(
                "Research",
                "ResearchInstant",
                string.Empty,
                EventDefinitions.GetDiamondParams(price));
            AnalyticsManager.SendAlleTroBalanceChangeEvent(analyticsParams);

            ResearchCraftManager.Instance.FinishResearch();
            Refresh(currentRecipe);
        }
        else
        {
            GenericAdvisorDialog.Instance.ShowMissingCurrencyDialog(Currency.Premium);
        }
    }

    private void ResearchBegun()
    {
        // Refreshes the whole research UI through UIController.
        UIController.Instance.ResearchUIController.Refresh();
    }

    public void ToggleVisibility(bool flag)
    {
        for (int i = 0; i < ShowingUIElements.Length; i++)
        {
            UIUtil.ShowHideUiElement(ShowingUIElements[i], flag);
        }
    }

    public void OnShow()
    {

    }

    public void OnHide()
    {
        // Refreshes the research tree on hide, so tree items reflect anything started, upgraded or
        // finished while the panel was open.
        UIController.Instance.ResearchUIController.ResearchTreePanel.Refresh();
    }
}
