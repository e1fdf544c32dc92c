/// <summary>
/// Four directions for a popup, numbered from Up 0 to Left 3.
/// </summary>
public enum PopupDirection {
	Up = 0,
	Down = 1,
	Right = 2,
	Left = 3
}
