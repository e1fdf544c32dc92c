using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class StreakRewardUIItem : MonoBehaviour
{
    /// <summary>
    /// The card's place in the Daily Streak card panel
    /// </summary>
    private int cardIndex;
    /// <summary>
    /// The reward assoicated with this card
    /// </summary>
    public RewardItem DailyReward;

    /// <summary>
    /// The card's background image
    /// </summary>
    public Image BgImage;
    /// <summary>
    /// The img that will show up as the reward on this card
    /// </summary>
    public Image RewardImage;
    /// <summary>
    /// A mask that will cover the image once the card has been clicked & reward collected
    /// </summary>
    public GameObject AlreadyCollectedMask;
    /// <summary>
    /// A mask that will cover the image once the card has been grabbed with a Joker & reward collected
    /// </summary>
    public GameObject JokerUsedMask;
    /// <summary>
    /// A mask that will show up over the image once the card is available to be collected
    /// </summary>
    public GameObject ReadyToClaimMask;

    /// <summary>
    /// A text gameobject that will show the amount of the reward that will be given to the player
    /// </summary>
    public TextMeshProUGUI RewardAmountText;
    /// <summary>
    /// A text gameobject that will show the day for each card rewards
    /// </summary>
    public TextMeshProUGUI DayNumberText;

    /// <summary>
    /// A copy of the reward's name in case another number is needed to be attached to
    /// the start of it
    /// </summary>
    private string rewardName;

    public void Init(int day)
    {
        int league_level;
        if (LeagueManager.Instance.CurrentLeague != null)
        {
            league_level = LeagueManager.Instance.CurrentLeague.LeagueBonuses.LoginRewardLevel;
        }
        else
        {
            league_level = 0;
        }

        DailyReward = DailyLoginRewardDefinition.GetStreakReward(league_level, day);
        this.cardIndex = day + 1;
    }

    public void Refresh()
    {
        if(DailyReward == null)
            return;
        this.RefreshRewardDisplay();
        this.SetCardBGAndClick();
    }

    private void RefreshRewardDisplay()
    {
        int amount = 0;
        Sprite rewardSprite = null;
        this.rewardName = string.Empty;

        if(DailyReward.MoneyReward > 0)
        {
            amount = DailyReward.MoneyReward;
            rewardSprite = ResourcesManager.Instance.CoinSprite;
            this.rewardName = LocalizationManager.GetText("REWARD_COINS_NAME");
        }
        else if(DailyReward.PremiumMoneyReward > 0)
        {
            amount = DailyReward.PremiumMoneyReward;
            rewardSprite = ResourcesManager.Instance.DiamondSprite;
            this.rewardName = LocalizationManager.GetText("REWARD_DIAMONDS_NAME");
        }
        else if(DailyReward.ReputationReward > 0)
        {
            amount = DailyReward.ReputationReward;
            this.rewardName = LocalizationManager.GetText("REWARD_REP_NAME");
            rewardSprite = ResourcesManager.Instance.HeartSprite;
        }
        else if(DailyReward.ItemRewardType != WarehouseItemType.NONE)
        {
            amount = DailyReward.ItemCount;
            rewardSprite = WarehouseItemDefinition.GetItemSprite(DailyReward.ItemRewardType);
            this.rewardName = WarehouseItemDefinition.GetItemName(DailyReward.ItemRewardType);
        }
        else if(DailyReward.GiftBoxRewardType != GiftBoxType.NONE)
        {
            amount = DailyReward.GiftBoxRewardCount;
            rewardSprite = GiftManager.GetGiftBoxSprite(DailyReward.GiftBoxRewardType);
            this.rewardName = GiftManager.GetGiftBoxName(DailyReward.GiftBoxRewardType);
        }

        if(this.RewardAmountText != null)
        {
            if(amount > 0)
            {
                this.RewardAmountText.text = amount.ToString();
            }
            else
            {
                this.RewardAmountText.text = String.Empty;
            }
        }

        if(this.RewardImage != null)
        {
            if(rewardSprite != null)
            {
                this.RewardImage.sprite = rewardSprite;
            }
            else
            {
                this.RewardImage.sprite = null;
            }
        }

        if(this.DayNumberText != null)
        {
            this.DayNumberText.text = this.cardIndex.ToString();
        }

    }

    private void SetCardBGAndClick()
    {
        // Check whether this is the next checked item
        bool isClaimable = this.IsClaimableCard();

        // Enable the claim mask if this card is claimable
        if(this.ReadyToClaimMask != null)
        {
            this.ReadyToClaimMask.SetActive(isClaimable);
        }

        // Disable button if this isn't the first unclaimed card
        var click_button = this.transform.GetComponent<Button>();
        if(click_button != null)
        {
            click_button.interactable = isClaimable;
        }

        // Display the joker mask if the joker was used to skip this day
        if(this.JokerUsedMask != null)
        {
            this.JokerUsedMask.SetActive(DailyLoginManager.Instance.IsJokerUsed(this.cardIndex));
        }

        // Display the claimed mask if this item has already been claimed
        if(this.AlreadyCollectedMask != null)
        {
            this.AlreadyCollectedMask.SetActive(this.IsAlreadyCollected() && !DailyLoginManager.Instance.IsJokerUsed(this.cardIndex));
        }
    }

    public bool IsClaimableCard()
    {
        return (this.cardIndex == DailyLoginManager.Instance.DailyStreakLength) &&
            DailyLoginManager.Instance.IsRewardAvailableForClaiming;
    }

    private bool IsAlreadyCollected()
    {
        return this.cardIndex < DailyLoginManager.Instance.DailyStreakLength ||
            ((this.cardIndex == DailyLoginManager.Instance.DailyStreakLength) && !DailyLoginManager.Instance.IsRewardAvailableForClaiming);
    }

    /// <summary>
    /// Called when the reward card is clicked, or it's area is pressed. Shows a popup
    /// or attempts to claim the daily streak reward
    /// </summary>
    public void OnClick()
    {
        if(this.IsClaimableCard())
        {
            TryToClaim();
        }
        else
        {
            ShowInfoPopup();
        }
    }

    /// <summary>
    /// Shows the popup with the info on the reward collected
    /// </summary>
    private void ShowInfoPopup()
    {
        if(rewardName == null || rewardName.Length == 0)
            return;

        UIPopup.Instance.ShowPopup(this.GetComponent<RectTransform>(), rewardName, PopupDirection.Up, 200);
    }

    /// <summary>
    /// Gives the player the reward and marks it as claimed
    /// </summary>
    public bool TryToClaim()
    {
        if(this.IsClaimableCard())
        {
            if(DailyReward != null && DailyLoginManager.Instance.IsRewardAvailableForClaiming)
            {
                DailyReward.GrantRewards();
                DailyReward.CreateRewardParticles(this.transform);
                DailyLoginManager.Instance.RewardIsClaimed();

                string claimText = LocalizationManager.GetText("DAILY_STREAK_REWARDCLAIMED_TEXT");
                UIController.Instance.ShowInfoMessage(claimText);

                AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.QuestCompleted);
            }

            this.Refresh();
            return true;
        }

        return false;
    }
}
