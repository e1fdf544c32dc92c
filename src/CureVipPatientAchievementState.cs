/// <summary>
/// Achievement state whose progress is read from the VIP-cured player stat; AddAmount ignores its
/// input.
/// </summary>
public class CureVipPatientAchievementState : AchievementState
{
  public CureVipPatientAchievementState(AchievementLevel[] achievements)
    : base(achievements)
  {
  }

  public override void AddAmount(int amount)
  {
  }

  public override int GetCurrentAmount()
  {
    return PlayerStatsManager.GetCurrentPlayerStats().VipPatientsCured;
  }
}
