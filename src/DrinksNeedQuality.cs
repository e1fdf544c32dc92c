/// <summary>
/// Drinks need flag: None is 0 and Drinks is 1.
/// </summary>
public enum DrinksNeedQuality {
	None = 0,
	Drinks = 1
}
