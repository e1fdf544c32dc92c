/*
 * Confirmation dialog for buying a subscription package. Refresh stores the package type, fills
 * the description, button and daily bonus texts from the package price and its definition, and
 * shows the dialog. The confirm button later reads the stored type. In debug builds it grants the
 * package directly through PremiumShopManager; otherwise it starts a store purchase whose result
 * arrives through the store handler.
 */
using DoozyUI;
using TMPro;
using UnityEngine;

public class PremiumSubPurchaseDialog : MonoBehaviour
{    
    /// <summary>
    /// These text fields may be left unassigned; each refresh helper skips a null field.
    /// </summary>
    [SerializeField] private TextMeshProUGUI SubDescText;
    [SerializeField] private TextMeshProUGUI ConfirmButtonText;
    [SerializeField] private TextMeshProUGUI DailyBonusText;
    
    private SubscriptionPackageType packageType;

    public void Refresh(SubscriptionPackageType packageType)
    {
        // The confirm button reads this later, so Refresh must run before confirm.
        this.packageType = packageType;

        string price = PremiumPackageDefinitions.GetPremiumSubPackage(packageType).Price;
        PremiumSubType subId = PremiumPackageDefinitions.GetPremiumSubPackage(packageType).PremiumSubType;
        PremiumSubDefinition subDef = PremiumSubDefinition.GetPremiumSubDefinition(subId);

        string descText = LocalizationManager.GetText("PREMIUM_SUB_PURCHASE_INFO_TEXT");
        // The price fills placeholder {0} and the daily diamond count fills {1} of the localized
        // description.
        descText = string.Format(descText, price, subDef.DailyDiamonds);
        
        RefreshSubDescText(descText);
        // "SUBSCRIBE\nprice / 7 days"
        string subButtonText = LocalizationManager.GetText("PREMIUM_SUB_SUBSCRIBE_BUTTON") + "\n" + price + " / " + LocalizationManager.GetText("PREMIUM_SUB_WEEK_TEXT");
        RefreshSubButtonText(subButtonText);

        int dailyBonusAmount = subDef.DailyDiamonds;
        string dailyBonusText = dailyBonusAmount.ToString();
        RefreshDailyBonusText(dailyBonusText);

        // The dialog is shown only after all texts are set.
        ToggleVisibility(true);
    }

    private void RefreshSubDescText(string text)
    {
        if (SubDescText != null)
        {
            SubDescText.text = text;
        }
    }

    private void RefreshSubButtonText(string text)
    {
        if (ConfirmButtonText != null)
        {
            ConfirmButtonText.text = text;
        }
    }

    private void RefreshDailyBonusText(string text)
    {
        if (DailyBonusText != null)
        {
            DailyBonusText.text = text;
        }
    }

    public void OnTermsButtonClicked()
    {
        Application.OpenURL("https://games.example/terms.html"); 
    }

    public void OnConfirmPurchaseButtonClicked()
    {
        // An unknown package type gives null, and both handlers then return without hiding the
        // dialog.
        PremiumShopSubscriptionPackage package = PremiumPackageDefinitions.GetPremiumSubPackage(packageType);
        if (HossimSettings.IsDebug)
        {
            DebugModePackageClicked(package);
        }
        else
        {
            ProductionModePackageClicked(package);
        }
    }

    private void DebugModePackageClicked(PremiumPackage package)
    {
        if (package == null)
        {
            return;
        }

        ToggleVisibility(false);

        // hide the dialog and trigger the debug purchase flow
        // in this flow the player purchased the item without any confirmations coming
        // from unity so we can check for this in premium shop manager
        PremiumShopManager.PlayerPurchasedPremiumPackage(
            new IapProduct
            {
                id = package.IapID,
                name = package.IapName
            });
    }

    private void ProductionModePackageClicked(PremiumPackage package)
    {
        if (package == null)
        {
            return;
        }

        ToggleVisibility(false);

        // Flags that the player leaves the game for the store dialog before the purchase request
        // is sent.
        GameStateManager.PlayerSentOutsideForDialog = true;
        UnityShopHandler.Instance.BuyConsumable(package.IapID);        
    }

    public void OnShow()
    {
    }

    public void OnHide()
    {        
    }

    public void ToggleVisibility(bool flag)
    {
        // Looks up the UIElement on this same object on each call.
        UIElement uiElem = GetComponent<UIElement>();
        UIUtil.ShowHideUiElement(uiElem, flag);
    }   
}
