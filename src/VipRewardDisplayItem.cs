/*
 * Adds a received state to a gift reward item: RefreshReceived shows exactly one of two optional
 * images, skipping either one that is unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI component for a single VIP reward
/// </summary>
public class VipRewardDisplayItem : GiftRewardDisplayItem
{
    #region inspector
    [SerializeField]
    private GameObject receivedImage;
    [SerializeField]
    private GameObject notReceivedImage;
    #endregion

    public void RefreshReceived(bool received)
    {
        if (receivedImage != null)
        {
            receivedImage.SetActive(received);
        }
        if (notReceivedImage != null)
        {
            notReceivedImage.SetActive(!received);
        }
    }
}
