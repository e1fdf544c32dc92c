/*
 * The medicine video offer: one boosting medicine the player gets for watching a rewarded video of
 * the MedicineOffer type. Refresh shows the offer at the given index; when there is none, a new one
 * is drawn. A watched video puts the medicine in the warehouse and removes the offer.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MedicineOfferVideoPanel : MonoBehaviour
{
    /// <summary>
    /// Each UI reference may be left unset; Refresh skips any that is null.
    /// </summary>
    public Image ItemImage;
    public TextMeshProUGUI ItemNameText;
    public TextMeshProUGUI ItemDescriptionText;
    public TextMeshProUGUI OfferDescriptionText;
    public GameObject WatchVideoButton;

    /// <summary>
    /// Set by each Refresh, so WatchVideoButtonClicked looks up the offer that was last shown.
    /// </summary>
    private int offerIndex;

    public void Refresh(int index)
    {
        offerIndex = index;
        RewardVideoMedicineOffer offer = RewardVideoMedicineOffer.GetOffer(index);
        int maxOffers = RewardVideoDefinition.GetMaxRVsOfType(RewardVideoType.MedicineOffer);
        // A new offer is drawn only for an empty slot while the stored offers are below the cap,
        // and a negative cap counts as no limit; for example, with a cap of 3 and 3 offers stored,
        // the slot stays empty.
        if (offer == null && (maxOffers < 0 || RewardVideoMedicineOffer.GetOffersCount() < maxOffers))
        {
            RewardVideoMedicineOffer.GenerateNewOffer();
            // The lookup can still give null, and then the image is hidden and the texts are
            // cleared.
            offer = RewardVideoMedicineOffer.GetOffer(index);
        }

        bool hasOffer = offer != null;
        if (ItemImage != null)
        {
            if (hasOffer)
            {
                ItemImage.sprite = WarehouseItemDefinition.GetItemSprite(offer.ItemType);
            }
            ItemImage.gameObject.SetActive(hasOffer);
        }
        if (ItemNameText != null)
        {
            // The name gets " x1" because an offer gives a single item.
            ItemNameText.text = hasOffer ? WarehouseItemDefinition.GetItemName(offer.ItemType) + " x1" : string.Empty;
        }
        if (ItemDescriptionText != null)
        {
            ItemDescriptionText.text = hasOffer ? WarehouseItemDefinition.GetItemDescription(offer.ItemType) : string.Empty;
        }
        if (OfferDescriptionText != null)
        {
            // The offer text always uses the first key of CuresOfferDescs, with or without an
            // offer.
            OfferDescriptionText.text = LocalizationManager.GetText(LocalizationKeys.CuresOfferDescs[0]);
        }
        if (WatchVideoButton != null)
        {
            // The button needs both an offer and a ready video, and a video is not ready while
            // another is playing.
            WatchVideoButton.SetActive(hasOffer && MobusiImplementation.Instance.IsRewardVideoReady(RewardVideoType.MedicineOffer));
        }
    }

    public void WatchVideoButtonClicked()
    {
        RewardVideoMedicineOffer offer = RewardVideoMedicineOffer.GetOffer(offerIndex);
        if (offer == null)
        {
            return;
        }
        // The index and item type are copied before the request, so the reward uses the clicked
        // offer even if a later Refresh changes offerIndex.
        int index = offerIndex;
        WarehouseItemType itemType = offer.ItemType;
        // This callback runs only after the video has been watched; if no video is ready, the
        // request does nothing and no reward is given.
        MobusiImplementation.Instance.RequestRewardVideo(RewardVideoType.MedicineOffer, delegate
        {
            RewardVideoMedicineOffer.OfferWatched(index);
            string message = string.Format(LocalizationManager.GetText("RV_ADDED_TO_WH_GENERIC_TEXT"), WarehouseItemDefinition.GetItemName(itemType));
            UIController.Instance.ShowInfoMessage(message);
            AnalyticsManager.SendAlleTroRVEvent("DailyOffer", "MedicineOffer", itemType.ToString(), "1");
            UIController.Instance.InboxUIController.VideoOfferWatched();
        });
    }
}
