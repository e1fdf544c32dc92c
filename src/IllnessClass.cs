/// <summary>
/// Illness classes pinned to 1 and 2, so 0 matches no member.
/// </summary>
public enum IllnessClass {
	Regular = 1,
	Special = 2
}
