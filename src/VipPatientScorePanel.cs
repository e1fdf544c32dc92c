/*
 * Fills four score bars (health, happiness, beauty, total) from the patient's VIP data, each with
 * a percentage label. Nothing is drawn when the patient or its VIP data is null, and any bar not
 * assigned in the inspector is skipped.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class VipPatientScorePanel : MonoBehaviour
{
    #region inspector
    [SerializeField]
    public LoaderBar HealthScoreBar;
    [SerializeField]
    public LoaderBar HappinessScoreBar;
    [SerializeField]
    public LoaderBar BeautyScoreBar;
    [SerializeField]
    public LoaderBar TotalScoreBar;
    #endregion


    public void Refresh(Patient patient)
    {
        if (patient == null)
        {
            return;
        }

        RefreshHealthScore(patient.VipData);
        RefreshHappinessScore(patient.VipData);
        RefreshBeautyScore(patient.VipData);
        RefreshTotalScore(patient.VipData);
    }

    private void RefreshHealthScore(PatientVipData vipData)
    {
        if (vipData == null) { return; }

        var score = vipData.GetHealthScore();

        RefreshScoreBar(score, HealthScoreBar);
    }

    private void RefreshHappinessScore(PatientVipData vipData)
    {
        if (vipData == null) { return; }

        var score = vipData.GetHappinessScore();

        RefreshScoreBar(score, HappinessScoreBar);
    }

    private void RefreshBeautyScore(PatientVipData vipData)
    {
        if (vipData == null) { return; }

        var score = vipData.GetBeautyScore();

        RefreshScoreBar(score, BeautyScoreBar);
    }

    private void RefreshTotalScore(PatientVipData vipData)
    {
        if (vipData == null) { return; }

        var score = vipData.GetTotalScore();

        RefreshScoreBar(score, TotalScoreBar);
    }

    /// <summary>
    /// Clamps the score to 0..1, then floors it to a whole percent because the percent format
    /// rounds: 0.996 would print 100%, while flooring gives 0.99 and the text 99%. The bar fill
    /// uses the clamped score without flooring, and a score of zero leaves the fill at 0.
    /// </summary>
    private void RefreshScoreBar(float score, LoaderBar bar)
    {
        if (bar == null)
        {
            return;
        }

        score = Mathf.Clamp(score, 0f, 1f);
        var floor = Mathf.Floor(score * 100.0f);
        floor /= 100.0f; // formatting rounds up if too close to 1. this is strictly for text display
        var displayValue = string.Format("{0:0%}", floor);

        var barAmount = 0f;
        if (score != 0)
        {
            barAmount = score / 1.0f;
        }
        bar.ChangeText(displayValue);
        bar.ChangeBarFill(barAmount);
    }

}
