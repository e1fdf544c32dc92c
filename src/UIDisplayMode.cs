/// <summary>
/// None is 0, and Alerts takes the implicit value 1.
/// </summary>
public enum UIDisplayMode {
	None = 0,
	Alerts
}
