/// <summary>
/// WeeklyDiamonds is the only member and takes the implicit value 0.
/// </summary>
public enum SubscriptionPackageType {
	WeeklyDiamonds
}
