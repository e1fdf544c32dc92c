/*
 * Buys the shop's consumables (diamond packages, subscriptions) through the store. A paid
 * purchase is checked by IAPValidator and then handed to PremiumShopManager; an unpaid one only
 * brings the player back to the game.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class UnityShopHandler
{
    private static UnityShopHandler instance;

    public static UnityShopHandler Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UnityShopHandler();
            }
            return instance;
        }
    }

    public void BuyConsumable(string productId)
    {
        CrashManager.LogCrashlytics("Buying consumable " + productId);
        StoreBilling.Purchase(productId, PurchaseFinished);
    }

    private void PurchaseFinished(StorePurchaseResult result)
    {
        if (result == null || !result.Paid)
        {
            // The store dialog is gone without a payment: the player is back in the game.
            GameStateManager.PlayerSentOutsideForDialog = false;
            CrashManager.LogCrashlytics("Purchase not paid: " + (result != null ? result.Error : "no answer"));
            return;
        }

        IapProduct product = new IapProduct();
        product.id = result.ProductId;
        product.name = result.ProductId;
        product.receipt = result.Receipt;

        IAPValidator validator = IAPValidator.Instance;
        if (validator == null)
        {
            CrashManager.LogException("InvalidPurchase", "No purchase validator for " + product.id);
            return;
        }

        validator.ValidatePurchase(product, delegate (bool valid)
        {
            if (valid)
            {
                PremiumShopManager.PlayerPurchasedPremiumPackage(product);
            }
            else
            {
                CrashManager.LogException("InvalidPurchase", "Purchase of " + product.id + " did not validate");
            }
        });
    }
}
