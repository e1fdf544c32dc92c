/// <summary>
/// Two pathway directions, Horizontal 0 and Vertical 1.
/// </summary>
public enum PathwayType {
	Horizontal,
	Vertical
}
