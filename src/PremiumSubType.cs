/// <summary>
/// Premium sub-types; WeeklyDiamonds is the only member, so its value is 0.
/// </summary>
public enum PremiumSubType {
	WeeklyDiamonds
}
