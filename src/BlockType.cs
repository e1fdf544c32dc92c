/// <summary>
/// Enumeration with a single member, B8, whose underlying value is 8.
/// </summary>
public enum BlockType {
	B8 = 8
}
