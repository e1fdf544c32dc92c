/*
 * Shop card for one prop type and model variation. Init stores the pair, and Refresh redraws the
 * base card followed by the walk-effect bars, happiness bonus, bin effects, currency icon and
 * limited-time offer panel. Names, prices, icons, currencies, unlock levels and effect values all
 * come from PropDefinition, keyed by that pair. Buying goes straight through
 * GameController.BuyNewProp with no confirmation; on failure the card reports either the level
 * needed or missing currency. Awake wires the two effect info buttons to show their localized text
 * in a popup above each button.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Text;

public class ShopCardProp : ShopCard
{
    /// <summary>
    /// PropType and Variation together key every PropDefinition lookup; they are set only through
    /// Init.
    /// </summary>
    private PropType PropType;
    private int Variation;
    public GameObject HappinessPanel;
    public TextMeshProUGUI PropHappinessText;
    public GameObject TrashcanEffects;
    public GameObject ExtraContentPanel;
    public TextMeshProUGUI ExtraContentText;
    public Image CurrencyImage;

    public GameObject ModifiersPanel;
    public DiscreteLoaderBar HappinessWalkModifier;
    public DiscreteLoaderBar HealthWalkModifier;
    public Button HappinessWalkEffectInfo;
    public Button HealthWalkEffectInfo;

    private void Awake()
    {
        // Listeners are added once here in Awake, so repeated Init or Refresh calls do not add
        // more handlers.
        if (HappinessWalkEffectInfo != null)
        {
            HappinessWalkEffectInfo.onClick.AddListener(() =>
            {
                string text = LocalizationManager.GetText("PROP_EFFECT_REDUCESHAPPINESSLOSS_TEXT");
                UIPopup.Instance.ShowPopup(HappinessWalkEffectInfo.GetComponent<RectTransform>(), text, PopupDirection.Up);
            });
        }

        if (HealthWalkEffectInfo != null)
        {
            HealthWalkEffectInfo.onClick.AddListener(() =>
            {
                string text = LocalizationManager.GetText("PROP_EFFECT_REDUCESHEALTHLOSS_TEXT");
                UIPopup.Instance.ShowPopup(HealthWalkEffectInfo.GetComponent<RectTransform>(), text, PopupDirection.Up);
            });
        }
    }
    public void Init(PropType type, int modelVariation)
    {
        PropType = type;
        Variation = modelVariation;
        // Refresh runs after both fields are set, because every getter it reaches reads them.
        Refresh();
    }

    public override void Refresh()
    {
        base.Refresh();

        RefreshWalkModifiers();
        RefreshHappinessPanel();
        RefreshTrashcanPanel();
        RefreshPrice();
        RefreshExtraContentPanel();
    }

    private void RefreshTrashcanPanel()
    {
        if (TrashcanEffects == null)
        {
            return;
        }

        // Bin effects show only for PropType.Bin.
        TrashcanEffects.SetActive(PropType == PropType.Bin);
    }

    private void RefreshWalkModifiers()
    {
        int happinessModifier = PropDefinition.GetPropHappinessWalkModifier(PropType, Variation);
        int healthModifier = PropDefinition.GetPropHealthLossWalkModifier(PropType, Variation);

        // Panel shows if either modifier is positive. For example, happiness 2 and health 0 shows
        // the panel with only the happiness bar visible.
        ModifiersPanel.SetActive(happinessModifier > 0 || healthModifier > 0);

        if (HappinessWalkModifier != null)
        {
            // Bar gets the value and its maximum, e.g. 2 and MaxHappinessWalkModifier; it is then
            // hidden when the value is 0 or less.
            HappinessWalkModifier.ChangeBarFill(happinessModifier, PropDefinition.MaxHappinessWalkModifier);
            HappinessWalkModifier.gameObject.SetActive(happinessModifier > 0);
        }

        if (HealthWalkModifier != null)
        {
            HealthWalkModifier.ChangeBarFill(healthModifier, PropDefinition.MaxHealthLossWalkModifier);
            HealthWalkModifier.gameObject.SetActive(healthModifier > 0);
        }
    }

    private void RefreshPrice()
    {
        // Coin sprite is the default; only Premium switches to the diamond.
        Sprite currencySprite = ResourcesManager.Instance.CoinSprite;
        if (GetCurrency() == Currency.Premium)
        {
            currencySprite = ResourcesManager.Instance.DiamondSprite;
        }

        if (CurrencyImage != null)
        {
            CurrencyImage.sprite = currencySprite;
        }
    }

    override protected string GetLockedText()
    {
        if (!IsLocked())
        {
            return string.Empty;
        }

        int level = PropDefinition.GetPropUnlockLevel(PropType, Variation);
        // Unlock level goes through GetUserDisplayLevel before being shown, the same conversion
        // TryToPurchase uses.
        level = PlayerProfile.GetUserDisplayLevel(level);

        return string.Format(LocalizationManager.GetText("GENERIC_ALERT_LOCKED_REACHLEVEL"), level.ToString());
    }

    private void RefreshHappinessPanel()
    {
        if (HappinessPanel == null || PropHappinessText == null)
        {
            return;
        }

        int happinessValue = PropDefinition.GetPropHappinessOnUseValue(PropType, Variation);

        // A positive value shows as e.g. "+3"; zero or negative hides the panel and leaves the old
        // text in place.
        if (happinessValue > 0)
        {
            PropHappinessText.text = "+" + happinessValue.ToString();
        }

        HappinessPanel.gameObject.SetActive(happinessValue > 0);
    }

    private void RefreshExtraContentPanel()
    {
        if (ExtraContentPanel == null)
        {
            return;
        }

        bool isExtraContent = PropDefinition.GetIsPropExtraContent(PropType, Variation);
        ExtraContentPanel.SetActive(isExtraContent);

        // Not extra content: the panel stays hidden and the offer text is left unchanged.
        if (!isExtraContent)
        {
            return;
        }

        string textFormat = LocalizationManager.GetText("UI_SHOP_LIMITED_TIME_OFFER_TEXT");
        float remainingTime = TimedContentManager.Instance.GetMaxRemainingPropTime(PropType, Variation);
        // With no time remaining, the panel is hidden again even though the prop is extra content.
        if (remainingTime == 0)
        {
            ExtraContentPanel.SetActive(false);
            return;
        }

        // Remaining time is formatted by StringUtil.GetTimeString and placed into the localized
        // offer format.
        string text = string.Format(textFormat, StringUtil.GetTimeString(remainingTime, true));
        ExtraContentText.text = text;
    }

    override protected bool TryToPurchase()
    {
        // Purchase happens immediately with no confirmation dialog; a true result refreshes the
        // whole UI state.
        bool res = GameController.Instance.BuyNewProp(PropType, Variation);

        if (res)
        {
            UIController.Instance.UpdateUIState();
        }
        else
        {
            int unlockLevel = PropDefinition.GetPropUnlockLevel(PropType, Variation);
            // If the player is below the unlock level, the failure is explained by level. Any
            // other failure is treated as missing currency in the prop's currency.
            if (PlayerProfile.CurrentPlayer.Level < unlockLevel)
            {
                int level = PlayerProfile.GetUserDisplayLevel(unlockLevel);
                string message = string.Format(LocalizationManager.GetText("GENERIC_ALERT_LOCKED_REACHLEVEL"), level);
                UIController.Instance.ShowInfoMessage(message);
            }
            else
            {
                GenericAdvisorDialog.Instance.ShowMissingCurrencyDialog(GetCurrency());
            }
        }
 
        return res;
    }

    override protected string GetName()
    {
        return PropDefinition.GetPropName(PropType, Variation);
    }

    override protected long GetPrice()
    {
        return PropDefinition.GetPropPrice(PropType, Variation);
    }

    override protected Sprite GetSprite()
    {
        return PropDefinition.GetPropIcon(PropType, Variation);
    }

    override protected Currency GetCurrency()
    {
        return PropDefinition.GetPropCurrency(PropType, Variation);
    }

    override protected string GetInfoPopupText()
    {
        // Description comes first, then a health line and a happiness line, each on its own line
        // and only when that modifier is positive.
        StringBuilder builder = new StringBuilder();

        builder.Append(PropDefinition.GetPropDescription(PropType, Variation));

        int healthMod = PropDefinition.GetPropHealthLossWalkModifier(PropType, Variation);
        if (healthMod > 0)
        {
            builder.Append("\n");
            builder.Append(LocalizationManager.GetText("PROP_EFFECT_REDUCESHEALTHLOSS_TEXT"));
        }
        int happinessMod = PropDefinition.GetPropHappinessWalkModifier(PropType, Variation);
        if (happinessMod > 0)
        {
            builder.Append("\n");
            builder.Append(LocalizationManager.GetText("PROP_EFFECT_REDUCESHAPPINESSLOSS_TEXT"));
        }

        return builder.ToString();
    }

    override protected bool IsLocked()
    {
        int unlockLevel = PropDefinition.GetPropUnlockLevel(PropType, Variation);
        // Locked only while the player's level is below the unlock level. Reaching it exactly
        // unlocks, e.g. level 5 with unlock level 5.
        return PlayerProfile.CurrentPlayer.Level < unlockLevel;
    }
}
