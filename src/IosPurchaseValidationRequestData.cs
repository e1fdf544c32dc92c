using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// ios request data for purchase validation.
/// it needs the receiptsource from ios in a specific format.
/// that's what we extract from the product we receive and send server side for validation
/// </summary>
public class IosPurchaseValidationRequestData : PurchaseValidationRequestData
{
    [JsonProperty("receipt")]
	public string Receipt;

    [JsonProperty("advertisingId")]
    public string AdvertisingId;

    [JsonProperty("gameBundle")]
    public string GameBundle;

	public IosPurchaseValidationRequestData(IapProduct product)
	{
        JObject receiptNode = JObject.Parse(product.receipt);
       
        JToken payloadRequest = receiptNode["Payload"];
        this.Receipt = payloadRequest.ToString();

		this.AdvertisingId = AppUtil.GetAppAdvertisingId();
        this.GameBundle = AppUtil.GetAppIdentifier();
	}
}
