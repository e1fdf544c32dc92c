/*
 * Keeps a shared, static list of pending reward-video medicine offers, each naming one booster
 * item. GenerateNewOffer picks a booster and appends an offer, and AddVideoOffer trims the oldest
 * offers beyond the MedicineOffer cap. OfferWatched grants one unit of the chosen offer's item and
 * removes that offer. Out-of-range indexes are ignored by both lookup and claim.
 */
using System.Collections.Generic;
using UnityEngine;

public class RewardVideoMedicineOffer 
{
    /// <summary>
    /// State shared by all callers, so an index taken from GetOffer becomes stale after any add,
    /// trim or removal.
    /// </summary>
    public static List<RewardVideoMedicineOffer> Offers = new List<RewardVideoMedicineOffer>();

    public WarehouseItemType ItemType;

    public RewardVideoMedicineOffer(WarehouseItemType itemType)
    {
        ItemType = itemType;
    }

    public static RewardVideoMedicineOffer GetOffer(int index)
    {
        if(index < 0 || index >= Offers.Count) 
        {
            return null;
        }

        return Offers[index];
    }

    public static int GetOffersCount() 
    {
        if(Offers == null) 
        {
            return 0;
        }

        return Offers.Count;
    }

    public static void OfferWatched(int index) 
    {
        if(index < 0 || index >= Offers.Count) 
        {
            return;
        }

        // A null entry grants nothing but is still removed.
        RewardVideoMedicineOffer offer = Offers[index];
        if(offer != null) 
        {
            Warehouse.PlayerWarehouse.AddItem(offer.ItemType, 1);
        }

        Offers.RemoveAt(index);   
    }

    private static readonly List<WarehouseItemType> possibleRewards = new List<WarehouseItemType>
    {
        WarehouseItemType.Booster_HerbalTea,
        WarehouseItemType.Booster_Vitamins,
        WarehouseItemType.Booster_Bandages,
        WarehouseItemType.Booster_Painkillers,
        WarehouseItemType.Booster_Antibiotics
    };

    public static void GenerateNewOffer() 
    {
        // Picks one entry of possibleRewards with the Choose extension.
        WarehouseItemType appearOffer = possibleRewards.Choose<WarehouseItemType>();
        RewardVideoMedicineOffer newOffer = new RewardVideoMedicineOffer(appearOffer);
        AddVideoOffer(newOffer);
    }

    public static void AddVideoOffer(RewardVideoMedicineOffer offer)
    {
        if(offer == null) 
        {
            return;
        }

        Offers.Add(offer);
        int maxOffers = RewardVideoDefinition.GetMaxRVsOfType(RewardVideoType.MedicineOffer);
        // Drops from the front, so the oldest offers go first. With the default cap of 1, adding a
        // second offer drops the first. A cap of 0 empties the list right after the add, and a
        // negative cap keeps every offer.
        while(maxOffers >= 0 && Offers.Count > maxOffers) 
        {
            Offers.RemoveAt(0);
        }
    }
}
