/*
 * Checks a purchase by POSTing the product's validation data as JSON to a remote validator and
 * turning the reply into an IAPValidationResult. A transport error gives ServerError. Otherwise
 * the status code from the reply's STATUS header is mapped through
 * EventDefinitions.GetValidationResult, and an analytics event is sent when the product id matches
 * a diamond package. IAPValidator reads ValidationResult once the coroutine has ended.
 */
using System.Collections;
using System.Collections.Generic;
using AlleTro;
using AlleTro.Analytics;
using UnityEngine;

public class IAPValidationMethodAlleTro : IAPValidationMethod
{
    private const string AlleTroAndroidIapTarget = "https://iap-validator.example/receiptAndroid";
    private const string AlleTroIosIapTarget = "https://iap-validator.example/receipt";
    private const string HttpError400 = "400";
    
    static string GetPurchaseValidationTarget()
    {
        return AlleTroAndroidIapTarget;
    }

    public override IEnumerator ValidatePurchase(IapProduct product)
    {
        // In tests or the editor, validation waits one frame before the request is built.
        if (HossimSettings.IsTesting || Application.isEditor)
        {
            yield return null;
        }
        
        
        PurchaseValidationRequestData purchaseRequest = PurchaseValidationRequestData.CreateValidationRequestData(product);
        string jsonData = purchaseRequest.ToJson();
        
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/json");
        byte[] data = System.Text.Encoding.UTF8.GetBytes(jsonData);
        
        string target = GetPurchaseValidationTarget();
        WWW www = new WWW(target, data, headers);
        yield return www;

        if (www.error != null)
        {
            CrashManager.LogException("InvalidPurchase", "Error validating IAP receipt - AlleTro");
            CrashManager.LogCrashlytics(www.error);
            ValidationResult = IAPValidationResult.ServerError;
        }
        else
        {
            string statusCode = ParseWWWResponseCode(www);
            IAPValidationResult result = EventDefinitions.GetValidationResult(statusCode);
            
            PremiumShopDiamondPackage package = PremiumPackageDefinitions.GetDiamondPackageByID(product.id);
            if (package != null)
            {
                // The sale flag only goes into the analytics event and does not change the
                // validation result.
                bool isAffectedBySale = PremiumSaleManager.Instance.IsPackageAffectedByCurrentSale(package.PackageType);
                AnalyticsManager.SendAlleTroPurchaseEvent(product.name, product.id, product.priceValue.ToString(), statusCode, isAffectedBySale);
            }
            
            ValidationResult = result;
        }
    }

    /// <summary>
    /// Returns the second space-separated token of the STATUS header, so "HTTP/1.1 200 OK" gives
    /// "200". A null request, a missing header, or a line with fewer than three tokens such as
    /// "HTTP/1.1 200" gives "400".
    /// </summary>
    public static string ParseWWWResponseCode(WWW request)
    {
        if (request == null)
        {
            return HttpError400;
        }
        
        if (!request.responseHeaders.ContainsKey("STATUS"))
        {
            return HttpError400;
        }
        
        string status = request.responseHeaders["STATUS"];
        //THe message should be HTTP/1.1 200 OK \n X-Response-Time: 0ms 
        string[] statusStr = status.Split(' ');
        //We expect 3 substrings after the split. The second one is the status code itself, lets return that
        if (statusStr.Length < 3)
        {
            return HttpError400;
        }

        return statusStr[1];
    }
}
