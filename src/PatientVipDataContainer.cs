/*
 * JSON save form of PatientVipData. The second constructor copies the walk counters, beauty bonus
 * and tutorial flag out of a live object, and InitVipData writes them back into one after loading.
 * The progressive reward table is not stored, so a restored object builds a new one the first time
 * ProgressiveRewards is read.
 */
using Newtonsoft.Json;
using UnityEngine;


public class PatientVipDataContainer
{
    [JsonProperty("cells")]
    public int CellsCrossed;

    [JsonProperty("total_beauty")]
    public int TotalBeauty;

    [JsonProperty("filthy_cells")]
    public int FilthyCellsCrossed;

    [JsonProperty("beauty_bonus")]
    public float BeautyBonus;

    [JsonProperty("is_tutorial_vip")]
    public bool IsTutorialVip;

    [JsonConstructor]
    public PatientVipDataContainer()
    {

    }

    public PatientVipDataContainer(PatientVipData vipData)
    {
        // A null source leaves every field at its default.
        if (vipData == null)
        {
            return;
        }

        CellsCrossed = vipData.CellsCrossed;
        TotalBeauty = vipData.TotalBeauty;
        FilthyCellsCrossed = vipData.FilthyCellsCrossed;
        BeautyBonus = vipData.BeautyBonus;
        IsTutorialVip = vipData.IsTutorialVip;
    }

    public void InitVipData(PatientVipData vipData)
    {
        if (vipData == null)
        {
            return;
        }

        vipData.CellsCrossed = CellsCrossed;
        vipData.TotalBeauty = TotalBeauty;
        vipData.FilthyCellsCrossed = FilthyCellsCrossed;
        vipData.BeautyBonus = BeautyBonus;
        vipData.IsTutorialVip = IsTutorialVip;
    }
}
