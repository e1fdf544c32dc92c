/*
 * Shows a VIP patient's total score as a progress bar and places one reward icon per progressive
 * reward along the bar. An icon is marked received once the total reaches that reward's required
 * score. Icons come from a fixed pool of child items collected in Start, and pool items left over
 * after all rewards are placed are deactivated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// VIP Rewards panel: progress bar + gift rewards UI
/// </summary>
public class VipPatientRewardsPanel : MonoBehaviour
{
    #region inpsector
    [SerializeField]
    private GameObject ListParent;
    private List<VipRewardDisplayItem> rewardItems;

    [SerializeField]
    private LoaderBar ScoreProgressBar;
    #endregion

    /// <summary>
    /// GetComponentsInChildren without includeInactive skips children inactive at this point; until
    /// Start runs, the pool is null and RefreshVipRewards returns early.
    /// </summary>
    private void Start()
    {
        // init reward list items list
        VipRewardDisplayItem[] items = ListParent.GetComponentsInChildren<VipRewardDisplayItem>();
        rewardItems = new List<VipRewardDisplayItem>(items);
    }

    public void Refresh(PatientVipData vipData)
    {
        RefreshScore(vipData.GetTotalScore());
        RefreshVipRewards(vipData.ProgressiveRewards, vipData.GetTotalScore());
    }

    private void RefreshScore(float score)
    {
        if (ScoreProgressBar != null)
        {
            ScoreProgressBar.ChangeBarFill(score);
        }
    }

    /// <summary>
    /// Pool item i shows reward i; it counts as received when score &gt;= that reward's score, e.g.
    /// a total of 0.6 marks a 0.5 reward received and a 0.8 reward not.
    /// </summary>
    private void RefreshVipRewards(PatientVipReward vipRewards, float score)
    {
        if (rewardItems == null || rewardItems.Count == 0 || vipRewards == null)
        {
            return;
        }

        var index = 0;
        for (var i = 0; i < vipRewards.Rewards.Count; i++)
        {
            VipRewardDisplayItem item = rewardItems[index];

            // refresh rewards
            item.Init(vipRewards.Rewards[i].Reward); 

            // reflect reward progress
            bool isRewardReceived = score >= vipRewards.Rewards[i].Score;
            item.RefreshReceived(isRewardReceived);


            // set x position on parent width based on required score
            // just animated between top anchored bounds on parent
            if (i < vipRewards.Rewards.Count)
            {
                float requiredXPosition = GetItemXPosition(index, vipRewards.Rewards[i].Score);
                RectTransform itemRectTransform = item.GetComponent<RectTransform>();
                Vector2 setPosVector = new Vector2(requiredXPosition, itemRectTransform.anchoredPosition.y);
                itemRectTransform.anchoredPosition = setPosVector;
            }
            
            index++;
            item.gameObject.SetActive(true); 
        }

        // disable if we're not using it
        while (index < rewardItems.Count)
        {
            VipRewardDisplayItem item = rewardItems[index];
            item.gameObject.SetActive(false);
            index++;
        }
    }

    /// <summary>
    /// Maps a score onto the list parent's width, and Mathf.Lerp clamps the score to 0..1: with
    /// width 400, a score of 0.25 gives x = 100 and 1.5 gives 400. An index outside the pool yields
    /// 0.
    /// </summary>
    private float GetItemXPosition(int index, float score)
    {
        if (index < 0 || index >= rewardItems.Count)
        {
            return 0f;
        }

        var start = 0f;
        float valueRange = ListParent.GetComponent<RectTransform>().sizeDelta.x; // animate between bounds of rect transform width
        var end = valueRange;

        return Mathf.Lerp(start, end, score);
    }
}
