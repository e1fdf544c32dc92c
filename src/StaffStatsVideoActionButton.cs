using UnityEngine;

public class StaffStatsVideoActionButton : RewardVideoActionButton {
    private static Staff targetedStaff;

    public float GetStatsBoost() {
        return 0.2f;
    }

    protected override string GetButtonLabelText() {
        string text = LocalizationManager.GetText("RV_STAFF_STATS_BOOST_TEXT");
        return string.Format(text, GetStatsBoost() * 100f, UIUtil.GetInlineIcon(UIUtil.IconType.HappyFace),
                           GetStatsBoost() * 100f, UIUtil.GetInlineIcon(UIUtil.IconType.Energy));
    }

    public static void SetTargetedStaff(Staff staff) {
        targetedStaff = staff;
    }

    protected override void OnVideoComplete() {
        Staff staff = targetedStaff;

        if (staff == null)
        {
            Debug.LogError("Cannot increase staff member stats if no staff member is selected!");
            return;
        }

        if (staff is Handyman)
        {
            IncreaseHandymanStats(staff as Handyman);
        }
        else if (staff is Doctor)
        {
            IncreaseDoctorStats(staff as Doctor);
        }

        AnalyticsManager.SendAlleTroRVEvent(
            "Staff",
            "StaffBoost",
            "Stats",
            GetStatsBoost().ToString());
    }

    /// <summary>
    /// Increases the Stats of the passed in Handyman
    /// </summary>
    /// <param name="handy"> The Handyman to give the stats increase to </param>
    private void IncreaseHandymanStats(Handyman handy) {
        if(handy == null) {
            return;
        }

        float modifier = this.GetStatsBoost();

        handy.Supplies += handy.GetMaxSupplies() * modifier;
        handy.Happiness += handy.MaxHappiness * modifier;
    }

    /// <summary>
    /// Increases the Stats of the passed in Doctor
    /// </summary>
    /// <param name="doctor"> The Doctor to give the stats increase to </param>
    private void IncreaseDoctorStats(Doctor doctor) {
        if(doctor == null) {
            return;
        }

        float modifier = this.GetStatsBoost();

        doctor.CurrentEnergy += doctor.GetTotalStamina() * modifier;
        doctor.Happiness += doctor.MaxHappiness * modifier;
    }
}
