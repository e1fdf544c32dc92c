/// <summary>
/// Item facing: NONE is 0, and UP, RIGHT, DOWN, LEFT are 1 to 4.
/// </summary>
public enum ItemRotation {
	NONE = 0,
	UP = 1,
	RIGHT = 2,
	DOWN = 3,
	LEFT = 4
}
