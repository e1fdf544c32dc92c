/*
 * Builds one reward card per daily login reward at Start, then on every physics step shows the
 * time left until midnight. When the clock wraps past midnight, it asks the login manager to
 * re-check the streak and redraws everything. Refresh writes the remaining reward days and the
 * count of grace days, and refreshes every card. The rewardCards list is created by
 * CreateRewardCards; RefreshCards does nothing until that list exists. On hide, at most one
 * pending reward is claimed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DailyStreakRewardsUIPanel : MonoBehaviour
{
    public GameObject RewardCardsList;

    private List<StreakRewardUIItem> rewardCards;

    private static readonly string[] DoozyUIElements = new string[] { "daily_streak", "daily_streak_mask" };

    [SerializeField]
    private TMPro.TextMeshProUGUI DaysRemainingText;
    [SerializeField]
    private TMPro.TextMeshProUGUI NextItemInText;

    [SerializeField]
    private TMPro.TextMeshProUGUI GraceDaysLeftNumber;

    /// <summary>
    /// Time of day seen on the previous tick; it starts at zero, so the first tick cannot look like
    /// a midnight rollover.
    /// </summary>
    private TimeSpan oldTime;

    private void Start()
    {
        CreateRewardCards();
    }
    
    private void FixedUpdate()
    {
        RefreshTimer();
    }

    public void CreateRewardCards()
    {
        rewardCards = new List<StreakRewardUIItem>();
        int rewardsCount = DailyLoginRewardDefinition.GetRewardsCount();
        for(int i = 0; i < rewardsCount; i++)
        {
            CreateRewardCard(i);
        }
    }

    StreakRewardUIItem CreateRewardCard(int day)
    {
        GameObject rewardCardGO = Instantiate<GameObject>(ResourcesManager.Instance.StreakRewardCardPrefab);
        // Passing false keeps the prefab's own local layout values instead of preserving its world
        // position under the list.
        rewardCardGO.transform.SetParent(RewardCardsList.transform, false);
        StreakRewardUIItem rewardCard = rewardCardGO.GetComponent<StreakRewardUIItem>();
        rewardCard.Init(day);
        rewardCards.Add(rewardCard);

        return rewardCard;
    }
    
    public void Refresh()
    {
        RefreshLocalizationStrings();
        RefreshCards();
    }

    public void RefreshLocalizationStrings()
    {
        DaysRemainingText.text = DailyLoginManager.Instance.RewardDaysLeft().ToString();
    }
    public void RefreshCards()
    {
        if (rewardCards == null)
        {
            return;
        }

        for (int i = 0; i < rewardCards.Count; i++)
        {
            rewardCards[i].Refresh();
        }
        GraceDaysLeftNumber.text = DailyLoginManager.Instance.AvailableJokersCount().ToString();
    }

    public void RefreshTimer()
    {
        TimeSpan now = TimeManager.Now.TimeOfDay;
        // Seconds until the next midnight, e.g. at 18:30 this is 24h − 18.5h = 5.5h = 19800
        // seconds.
        string timeString = StringUtil.GetTimeString((float)(TimeSpan.FromHours(24) - now).TotalSeconds, true);
        NextItemInText.text = timeString;

        // Time of day only decreases when the clock crosses midnight, e.g. 23:59:59 followed by
        // 00:00:00, which marks a new day.
        if (now < oldTime)
        {
            DailyLoginManager.Instance.CheckDailyStreak();
            Refresh();
        }

        oldTime = now;
    }
    public void OnShow()
    {
        Refresh();
    }
    public void OnHide()
    {
        if (DailyLoginManager.Instance.IsRewardAvailableForClaiming)
        {
            for (int i = 0; i < rewardCards.Count; i++)
            {
                // Null cards are skipped, and the loop stops at the first card whose TryToClaim
                // succeeds, so one hide claims at most one reward.
                if (rewardCards[i] != null && rewardCards[i].TryToClaim())
                {
                    break;
                }
            }
        }
    }
    public void ToggleVisibility(bool visible)
    {
        foreach (string element in DoozyUIElements)
        {
            UIUtil.ShowHideUiElement(element, visible, false);
        }
    }
}
