/// <summary>
/// Outer wall paint values; Halloween_1 is 100, so Halloween_2 is 101.
/// </summary>
public enum OuterWallPaintType {
	None = 0,
	Basic = 1,
	Pink = 2,
	Blue = 3,
	Green = 4,
	Halloween_1 = 100,
	Halloween_2
}
