/// <summary>
/// Eleven wall kinds, numbered 0 to 10 in declaration order.
/// </summary>
public enum WallType {
	RegularLU,
	RegularRD,
	CornerLR,
	CornerUD,
	T,
	TFlip,
	TDark,
	TDarkFlip,
	Cross,
	CrossDark,
	Door
}
