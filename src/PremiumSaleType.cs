/// <summary>
/// Kinds of premium sale: General is 0 and OneTime follows as 1.
/// </summary>
public enum PremiumSaleType {
	General = 0,
	OneTime
}
