/// <summary>
/// Two coin package sizes: CoinSmall at 0 and CoinMedium at 1.
/// </summary>
public enum CoinPackageType {
	CoinSmall = 0,
	CoinMedium
}
