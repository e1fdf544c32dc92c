/// <summary>
/// Three paint shop modes, with the fixed values 0 to 2.
/// </summary>
public enum PaintShopMode {
	InsideWalls = 0,
	OuterWalls = 1,
	InnerWalls = 2
}
