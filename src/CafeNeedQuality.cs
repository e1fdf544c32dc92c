/// <summary>
/// Cafe need flag: None is 0 and Cafe is 1.
/// </summary>
public enum CafeNeedQuality {
	None = 0,
	Cafe = 1
}
