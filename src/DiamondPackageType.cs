/// <summary>
/// Six diamond package sizes, DiamondSmall at 0 through DiamondXXXL at 5.
/// </summary>
public enum DiamondPackageType {
	DiamondSmall = 0,
	DiamondMedium,
	DiamondLarge,
	DiamondVeryLarge,
	DiamondXL,
	DiamondXXXL
}
