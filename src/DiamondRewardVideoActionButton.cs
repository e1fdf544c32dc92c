/*
 * A shop button that grants a fixed diamond amount from RewardVideoDefinition after a rewarded
 * video and shows that amount in its label. When the video completes, it credits the player and
 * tells the inbox controller. Outside testing it also plays claim particles and refreshes the
 * premium shop. It always logs an analytics event.
 */
using UnityEngine;

public class DiamondRewardVideoActionButton : RewardVideoActionButton
{
    protected override string GetButtonLabelText()
    {
        string labelDescText = LocalizationManager.GetText("RV_DIAMOND_BONUS_DESC_TEXT");
        return string.Format(labelDescText, GetDiamondRewardAmount());
    }

    private int GetDiamondRewardAmount()
    {
        return RewardVideoDefinition.RVDiamondRewardVideo;
    }

    protected override void OnVideoComplete()
    {
        int diamondsAwarded = GetDiamondRewardAmount();
        PlayerProfile.CurrentPlayer.PremiumMoney += diamondsAwarded;
        UIController.Instance.InboxUIController.VideoOfferWatched();

        // Testing mode skips only the visual feedback, so the diamond grant and the analytics
        // event still run.
        if (!HossimSettings.IsTesting)
        {
            if (VFXManager.Instance != null)
            {
                Vector3 screenPos = CameraManager.Instance.GetScreenCenter();
                VFXManager.Instance.CreateClaimParticles(screenPos, ClaimVFXType.Diamond, diamondsAwarded, false);
            }

            if (UIController.Instance != null && UIController.Instance.ShopUIController != null)
            {
                UIController.Instance.ShopUIController.RefreshPremiumShop(0f);
            }
        }

        AnalyticsManager.SendAlleTroRVEvent("Shop", "GemsReward", "Gems", diamondsAwarded.ToString());
    }
}
