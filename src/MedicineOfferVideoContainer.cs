using Newtonsoft.Json;

/// <summary>
/// Saves one medicine video offer: the item it gives.
/// </summary>
public class MedicineOfferVideoContainer
{
    [JsonProperty("item_type")]
    public WarehouseItemType ItemType { get; set; }

    [JsonConstructor]
    public MedicineOfferVideoContainer()
    {
    }

    public MedicineOfferVideoContainer(RewardVideoMedicineOffer offer)
    {
        if (offer != null)
        {
            ItemType = offer.ItemType;
        }
    }
}
