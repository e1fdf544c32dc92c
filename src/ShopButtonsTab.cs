/// <summary>
/// Two tab values: Shop is 0 and Rooms is 2, leaving 1 unused.
/// </summary>
public enum ShopButtonsTab {
	Shop = 0,
	Rooms = 2
}
