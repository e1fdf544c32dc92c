/*
 * Saves medicine video offers as a JSON list under "medicine_offers" and rebuilds them on load.
 * The constructor wraps each non-null live offer. InitOffers later creates a new offer from each
 * saved item type and registers it through AddVideoOffer.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class VideoOffersContainer : DataContainer
{
    /// <summary>
    /// A null list is left out of the JSON, and on load InitOffers then adds nothing.
    /// </summary>
    [JsonProperty( "medicine_offers", NullValueHandling = NullValueHandling.Ignore )]
    public List< MedicineOfferVideoContainer > MedicineOffers;

    [JsonConstructor]
    public VideoOffersContainer( ) { }

    public VideoOffersContainer( List< RewardVideoMedicineOffer > offers )
    {
        if( offers != null )
        {
            MedicineOffers = new List< MedicineOfferVideoContainer >( offers.Count );
            for( int i = 0; i < offers.Count; i++ )
            {
                if( offers[i] != null )
                    MedicineOffers.Add( new MedicineOfferVideoContainer( offers[i] ) );
            }
        }
    }

    public void InitOffers( )
    {
        if( MedicineOffers != null )
        {
            foreach( var offerContainer in MedicineOffers )
            {
                var offer = new RewardVideoMedicineOffer( offerContainer.ItemType );
                RewardVideoMedicineOffer.AddVideoOffer( offer );
            }
        }
    }
}
