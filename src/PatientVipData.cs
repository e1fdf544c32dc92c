/*
 * Tracks how well a VIP patient's visit scores and turns that score into rewards. Movement feeds
 * CellWalkedOver, which adds to the crossed, filthy and beauty totals. GetTotalScore averages the
 * health, happiness and beauty scores, and GetReceivedRewards sums every progressive reward whose
 * threshold that score reaches. The reward table is built lazily from a random dialog the first
 * time ProgressiveRewards is read.
 */
using UnityEngine;


public class PatientVipData
{
    public int CellsCrossed;
    public int TotalBeauty;
    public int FilthyCellsCrossed;
    public float BeautyBonus;

    public bool IsTutorialVip;

    PatientVipReward progressiveRewards;

    private Patient patient;

    public PatientVipData(Patient patient)
    {
        this.patient = patient;
    }

    public PatientVipReward ProgressiveRewards
    {
        get
        {
            // Generated once and then cached. Because it comes from a random dialog, calling
            // GenerateRewards again can replace it with a different table.
            if (progressiveRewards == null)
            {
                GenerateRewards();
            }

            return progressiveRewards;
        }
    }

    public void GenerateRewards()
    {
        PatientDialogBlocker randomDialog = PatientDialogBlocker.GetRandomDialog(patient);
        RewardItem rewards = randomDialog.Rewards;

        progressiveRewards = PatientVipReward.CreateProgressiveRewards(rewards, IsTutorialVip);
    }

    public RewardItem GetReceivedRewards()
    {
        return ProgressiveRewards.GetTotalRewards(GetTotalScore());
    }

    public float GetHealthScore()
    {
        if (patient == null || patient.MaxHealth == 0)
        {
            return 0;
        }

        return patient.Health / patient.MaxHealth;
    }

    public float GetHappinessScore()
    {
        if (patient == null || patient.MaxHappiness == 0)
        {
            return 0;
        }

        return patient.Happiness / patient.MaxHappiness;
    }

    public float GetBeautyScore()
    {
        float beautySum = 0;

        if (CellsCrossed != 0)
        {
            beautySum = (float)TotalBeauty / (float)CellsCrossed;
        }

        int maxLevel = 31;
        // Expected beauty rises linearly from 8 at the helicopter unlock level. Example with an
        // unlock level of 10 and player level 20: 17 / 21 ≈ 0.81 per level, giving 8 + 8.1 = 16.1,
        // then clamped to 1..25.
        float playerLevelAverage = (17.0f / ((float)maxLevel - (float)HossimSettings.HelicopterUnlockLevel));
        float maxPossibleBeauty = 8 + (playerLevelAverage) * (PlayerProfile.CurrentPlayer.Level - HossimSettings.HelicopterUnlockLevel);
        maxPossibleBeauty = Mathf.Clamp(maxPossibleBeauty, 1, 25);

        beautySum = beautySum / maxPossibleBeauty;

        // Each filthy cell crossed subtracts 0.025, so 40 filthy cells cancel a full beauty score
        // before BeautyBonus is added.
        float floorModifier = 0.025f;
        float filthyCellCount = (FilthyCellsCrossed * floorModifier);

        float beautyScore = beautySum - filthyCellCount;
        beautyScore += BeautyBonus;

        return Mathf.Clamp(beautyScore, 0, 1);
    }

    public float GetTotalScore()
    {
        float score = (GetHealthScore() + GetHappinessScore() + GetBeautyScore()) / 3.0f;
        return score;
    }

    public void CellWalkedOver(GridCell cell)
    {
        if (cell == null)
        {
            return;
        }

        this.CellsCrossed += 1; ;

        if (cell.IsReallyFilthy)
        {
            this.FilthyCellsCrossed += 1;
        }

        TotalBeauty += (cell.HappinessModifier + cell.HealthLossModifier) / 2;
    }

    public void AddBeautyBonus(float bonus)
    {
        this.BeautyBonus += bonus;
    }

    public void ApplyVipBooster()
    {
        float vipBonus = 0.1f;

        // Adds 10% of the maximum to health and to happiness, and 0.1 to the patient's VipData
        // beauty bonus.
        patient.Health += (vipBonus * patient.MaxHealth);
        patient.Happiness += (vipBonus * patient.MaxHappiness);
        patient.VipData.AddBeautyBonus(vipBonus);
    }
}
