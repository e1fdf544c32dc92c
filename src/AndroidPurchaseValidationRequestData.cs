/*
 * Builds the body of an Android purchase-validation request, serialized with Newtonsoft.Json under
 * the names "receipt" and "publicKey". The constructor unwraps the product's receipt string. It
 * takes the json and signature entries out of the nested Payload, adds the app identifier, and
 * attaches the app's public key.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;


// NOTE: Whenever this class is changed (names of fields and etc.) you need to create a new AlleTroAPI.Purchase.Android type on the platform's end.
public class AndroidPurchaseValidationRequestData : PurchaseValidationRequestData
{
    /// <summary>
    /// The JSON names are fixed by these attributes, and the receiving type depends on them.
    /// </summary>
    [JsonProperty("receipt")] public Dictionary<string, string> Receipt;
    [JsonProperty("publicKey")] public string PublicKey;

    public AndroidPurchaseValidationRequestData(IapProduct product)
    {
        Receipt = GetPurchaseReceiptData(product);
		PublicKey = AppUtil.GetPublicKey();
    }

    private Dictionary<string, string> GetPurchaseReceiptData(IapProduct product)
    {
        // The receipt is a JSON string whose "Payload" value is itself a JSON-encoded string, so
        // it is parsed twice.
        var unfolded_receipt = JObject.Parse(product.receipt);
        var payload = unfolded_receipt["Payload"];
        var unfolded_payload = JObject.Parse(payload.ToString());

        var signature = unfolded_payload["signature"];
        var json_data = unfolded_payload["json"];

        // "data" holds the purchase JSON exactly as it was encoded, next to its "signature", so
        // the two can be checked against each other.
        return new Dictionary<string, string>()
        {
            { "gameBundle", AppUtil.GetAppIdentifier() },
            { "data", json_data.ToString() },
            { "signature", signature.ToString() }
        };
    }
}
