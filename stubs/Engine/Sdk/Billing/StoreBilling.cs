// Stand-in for the app store's in-app billing that Unity IAP would reach. No store exists here:
// every purchase answers at once that it was not paid, and nothing is charged or granted.
using System;

namespace UnityEngine.Purchasing
{
    public class StorePurchaseResult
    {
        public string ProductId;
        public bool Paid;
        public string Receipt;
        public string Error;
    }

    public static class StoreBilling
    {
        public static void Purchase(string productId, Action<StorePurchaseResult> onResult)
        {
            Debug.Log("Billing stand-in: purchase of " + productId + " answered unpaid");
            if (onResult != null)
            {
                onResult(new StorePurchaseResult { ProductId = productId, Paid = false, Receipt = null, Error = "BillingUnavailable" });
            }
        }
    }
}
