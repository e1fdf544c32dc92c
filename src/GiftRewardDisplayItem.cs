/*
 * Shows one reward as a UI card: it picks a sprite, name and count from whichever reward field is
 * set, swaps the background for rare quality, and plays a matching sound once its animation
 * completes. The static helpers check fields in the same order: coins, diamonds, experience,
 * reputation, item, then gift box. So a reward with several fields set is shown and heard as the
 * first one that matches. The summary overload clears Package, so OnAnimationComplete plays no
 * sound for summaries.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GiftRewardDisplayItem : MonoBehaviour
{
    public Image ItemImage;
    public Image BackgroundImage;

    public TextMeshProUGUI ItemNameText;
    public TextMeshProUGUI ItemCountText;

    public Sprite RegularCardSprite;
    public Sprite RareCardSprite;

    public RewardItemWithQuality Package = null;

    public void Init(RewardItemWithQuality package)
    {
        // The package is stored before the null check, so a null package also clears the previous
        // one and silences the later sound.
        Package = package;

        if (Package == null)
        {
            return;
        }

        UpdateContentImage(ItemImage, Package.Rewards);
        UpdateContentText(ItemNameText, ItemCountText, Package.Rewards);
        UpdateBackgroundImage(package.Quality);
    }

    //Only for summaries
    public void Init(RewardItem rewards)
    {
        // The background sprite is not touched here, so it keeps whatever it showed before.
        Package = null;

        UpdateContentImage(ItemImage, rewards);
        UpdateContentText(ItemNameText, ItemCountText, rewards);
    }

    public void UpdateBackgroundImage(RewardItemQuality quality)
    {
        // Every quality other than Rare uses the regular card sprite.
        var currentSprite = RegularCardSprite;

        switch (quality)
        {
            case RewardItemQuality.Rare:
            {
                currentSprite = RareCardSprite;
                break;
            }
        }

        if (BackgroundImage != null)
        {
            BackgroundImage.sprite = currentSprite;
        }
    }

    public void OnAnimationComplete()
    {
        // Uses the stored Package, which is null after the summary overload or a null package, and
        // in that case nothing plays.
        PlayRewardSound(Package);
    }

    public static void UpdateContentImage(Image image, RewardItem rewards)
    {
        if (rewards == null || image == null)
        {
            return;
        }

        // If no branch matches, the image is assigned a null sprite and loses its previous one.
        Sprite resultingSprite = null;

        if (rewards.MoneyReward > 0)
        {
            resultingSprite = ResourcesManager.Instance.CoinSprite;
        }
        else if (rewards.PremiumMoneyReward > 0)
        {
            resultingSprite = ResourcesManager.Instance.DiamondSprite;
        }
        else if (rewards.ExpReward > 0)
        {
            resultingSprite = ResourcesManager.Instance.ExpStarSprite;
        }
        else if (rewards.ReputationReward > 0)
        {
            resultingSprite = ResourcesManager.Instance.HeartSprite;
        }
        else if (rewards.ItemRewardType != WarehouseItemType.NONE)
        {
            var itemType = rewards.ItemRewardType;
            resultingSprite = WarehouseItemDefinition.GetItemSprite(itemType);
        }
        else if (rewards.GiftBoxRewardType != GiftBoxType.NONE)
        {
            var type = rewards.GiftBoxRewardType;
            resultingSprite = GiftManager.GetGiftBoxSprite(type);
        }

        if (image != null)
        {
            image.sprite = resultingSprite;
        }
    }

    public static void UpdateContentText(TextMeshProUGUI nameLabel, TextMeshProUGUI countLabel, RewardItem rewards)
    {
        if (rewards == null)
        {
            return;
        }

        string name = string.Empty;
        string count = string.Empty;

        // Only item rewards get the "x" prefix, so an ItemCount of 3 shows "x3" while 430 coins
        // show "430".
        bool countPrefix = false;

        if (rewards.MoneyReward > 0)
        {
            name = LocalizationManager.GetText("REWARD_COINS_NAME");
            count = rewards.MoneyReward.ToString();
        }
        else if (rewards.PremiumMoneyReward > 0)
        {
            name = LocalizationManager.GetText("REWARD_DIAMONDS_NAME");
            count = rewards.PremiumMoneyReward.ToString();
        }
        else if (rewards.ExpReward > 0)
        {
            name = LocalizationManager.GetText("REWARD_XP_NAME");
            count = rewards.ExpReward.ToString();
        }
        else if (rewards.ReputationReward > 0)
        {
            name = LocalizationManager.GetText("REWARD_REP_NAME");
            count = rewards.ReputationReward.ToString();
        }
        else if (rewards.ItemRewardType != WarehouseItemType.NONE)
        {
            var itemType = rewards.ItemRewardType;
            var itemCount = rewards.ItemCount;

            count = itemCount.ToString();
            name = WarehouseItemDefinition.GetItemName(itemType);
            countPrefix = true;
        }
        else if (rewards.GiftBoxRewardType != GiftBoxType.NONE)
        {
            // A gift box reward leaves both the name and the count empty.
            count = string.Empty;
        }
        if (nameLabel != null)
        {
            nameLabel.text = name;
        }

        if (countLabel != null)
        {
            var prefix = countPrefix ? "x" : string.Empty;
            countLabel.text = prefix + count;
        }
    }

    public static void PlayRewardSound(RewardItemWithQuality package)
    {
        if (package == null)
        {
            return;
        }

        if (package.Rewards.MoneyReward > 0)
        {
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.CoinJingle);
        }
        else if (package.Rewards.PremiumMoneyReward > 0)
        {
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.CoinJingleMusic);
        }
        else if (package.Rewards.ExpReward > 0)
        {
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
        }
        else if (package.Rewards.ReputationReward > 0)
        {
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
        }
        //Warehouse items
        else if (package.Rewards.ItemRewardType != WarehouseItemType.NONE
                 || package.Rewards.GiftBoxRewardType != GiftBoxType.NONE)
        {
            // A reward that only sets a gift box also reaches this branch, and the boost checks
            // then receive NONE as the item type.
            if (WarehouseItemDefinition.IsItemPatientBoost(package.Rewards.ItemRewardType)
                || WarehouseItemDefinition.IsItemStaffBoost(package.Rewards.ItemRewardType)
                || GlobalBoosterDefinition.IsItemBooster(package.Rewards.ItemRewardType))
            {
                AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.PatientGivenCure);
            }
            else
            {
                AudioManager.Instance.PlayRandomWhItemAddSound();
            }
        }
    }
}
