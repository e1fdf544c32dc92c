/// <summary>
/// Three room categories: Utility 0, Treatment 1, Diagnostic 2.
/// </summary>
public enum ShopModeRooms {
	Utility = 0,
	Treatment = 1,
	Diagnostic = 2
}
